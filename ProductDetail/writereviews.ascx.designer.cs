namespace Valvilio.DNN.Modules.ProductDetail
{
    public partial class WriteReviews
    {
        protected global::System.Web.UI.WebControls.Label lblModel;

        protected global::System.Web.UI.WebControls.Image Image1;

        protected global::System.Web.UI.WebControls.TextBox txtNickName;

        protected global::System.Web.UI.WebControls.TextBox txtComments;

        protected global::AjaxControlToolkit.Rating Rating1;
    }
}
