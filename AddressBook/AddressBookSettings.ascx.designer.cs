namespace Valvilio.DNN.Modules.AddressBook
{
    public partial class AddressBookSettings
    {
        protected global::System.Web.UI.WebControls.Label Label8;

        protected global::System.Web.UI.WebControls.DropDownList ddlBuyNowPage;

        protected global::System.Web.UI.WebControls.DropDownList ddlAddressBookTheme;

        protected global::System.Web.UI.WebControls.Button btnCancel;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.Label lblMsg;
    }
}
