namespace Valvilio.DNN.Modules.BuyNow
{
    public partial class ManageSalesRep
    {
        protected global::System.Web.UI.WebControls.MultiView mvMain;

        protected global::System.Web.UI.WebControls.View viewSalesOrganization;

        protected global::System.Web.UI.WebControls.View viewCommissions;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ButtonRow;

        protected global::System.Web.UI.WebControls.Button btnAddSalesRep;

        protected global::System.Web.UI.WebControls.Button btnAddCommission;

        protected global::System.Web.UI.WebControls.DropDownList ddlCountry;

        protected global::System.Web.UI.WebControls.DropDownList ddlState;

        protected global::System.Web.UI.WebControls.DropDownList ddlSalesRep;

        protected global::System.Web.UI.WebControls.GridView grdSalesRep;

        protected global::System.Web.UI.WebControls.GridView grdCommission;

        protected global::System.Web.UI.WebControls.HiddenField hdSalesRepID;

        protected global::System.Web.UI.WebControls.HiddenField hdRepCommissionID;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.WebControls.Label lblMsg2;

        protected global::System.Web.UI.WebControls.TextBox txtOrgName;

        protected global::System.Web.UI.WebControls.TextBox txtFirstName;

        protected global::System.Web.UI.WebControls.TextBox txtLastName;

        protected global::System.Web.UI.WebControls.TextBox txtAddress1;

        protected global::System.Web.UI.WebControls.TextBox txtAddress2;

        protected global::System.Web.UI.WebControls.TextBox txtCity;

        protected global::System.Web.UI.WebControls.TextBox txtState;

        protected global::System.Web.UI.WebControls.TextBox txtZip;

        protected global::System.Web.UI.WebControls.TextBox txtEmail;

        protected global::System.Web.UI.WebControls.TextBox txtPhone;

        protected global::System.Web.UI.WebControls.TextBox txtFax;

        protected global::System.Web.UI.WebControls.TextBox txtNotes;

        protected global::System.Web.UI.WebControls.TextBox txtIDNumber;

        protected global::System.Web.UI.WebControls.TextBox txtQtyFrom;

        protected global::System.Web.UI.WebControls.TextBox txtQtyTo;

        protected global::System.Web.UI.WebControls.TextBox txtCommissionPercent;
    }
}
