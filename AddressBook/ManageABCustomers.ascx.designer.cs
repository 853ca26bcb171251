namespace Valvilio.DNN.Modules.AddressBook
{
    public partial class ManageABCustomers
    {
        protected global::System.Web.UI.WebControls.GridView grdShipTo;

        protected global::System.Web.UI.WebControls.MultiView mvMain;

        protected global::System.Web.UI.WebControls.View viewEditCustomer;

        protected global::System.Web.UI.WebControls.View viewAddCustomer;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ButtonRow;

        protected global::System.Web.UI.WebControls.Button btnAddShipTo;

        protected global::System.Web.UI.WebControls.DropDownList ddlBuyerRole;

        protected global::System.Web.UI.WebControls.DropDownList ddlCountry;

        protected global::System.Web.UI.WebControls.DropDownList ddlState;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvState;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvZip;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow trPassword;

        protected global::System.Web.UI.HtmlControls.HtmlTableRow trConfirmPassword;

        protected global::System.Web.UI.WebControls.Label lblMsg;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.WebControls.Label lblEditorTitle;

        protected global::System.Web.UI.WebControls.TextBox txtCompanyName;

        protected global::System.Web.UI.WebControls.TextBox txtFirstName;

        protected global::System.Web.UI.WebControls.TextBox txtLastName;

        protected global::System.Web.UI.WebControls.TextBox txtAddress;

        protected global::System.Web.UI.WebControls.TextBox txtAddress2;

        protected global::System.Web.UI.WebControls.TextBox txtCity;

        protected global::System.Web.UI.WebControls.TextBox txtState;

        protected global::System.Web.UI.WebControls.TextBox txtZip;

        protected global::System.Web.UI.WebControls.TextBox txtPriPhone;

        protected global::System.Web.UI.WebControls.TextBox txtSecPhone;

        protected global::System.Web.UI.WebControls.TextBox txtEmail;

        protected global::System.Web.UI.WebControls.TextBox txtDNNLogin;

        protected global::System.Web.UI.WebControls.TextBox txtNewPassword;
    }
}
