namespace Valvilio.DNN.Modules.AddressBook
{
    public partial class ManageBuyers
    {
        protected global::System.Web.UI.WebControls.Button btnBack;

        protected global::System.Web.UI.WebControls.GridView grdBuyers;

        protected global::System.Web.UI.WebControls.Label lblFname;

        protected global::System.Web.UI.WebControls.TextBox txtFirstName;

        protected global::System.Web.UI.WebControls.Label lblLname;

        protected global::System.Web.UI.WebControls.TextBox txtLastName;

        protected global::System.Web.UI.WebControls.Label lblDNNLogin;

        protected global::System.Web.UI.WebControls.TextBox txtDNNLogin;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDNNLogin;

        protected global::System.Web.UI.WebControls.Label lblCompanyName;

        protected global::System.Web.UI.WebControls.TextBox txtCompanyName;

        protected global::System.Web.UI.WebControls.Label lblEmail;

        protected global::System.Web.UI.WebControls.TextBox txtEmail;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revEmail;

        protected global::System.Web.UI.WebControls.Label lblPhone;

        protected global::System.Web.UI.WebControls.TextBox txtPhone;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revtxtPhone;

        protected global::System.Web.UI.WebControls.Label lblFax;

        protected global::System.Web.UI.WebControls.TextBox txtFax;

        protected global::System.Web.UI.WebControls.Button btnAddBuyer;

        protected global::System.Web.UI.WebControls.Label lblMessage;

        protected global::System.Web.UI.WebControls.HiddenField hdBuyerID;
    }
}
