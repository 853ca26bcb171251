namespace Valvilio.DNN.Modules.FeaturedProducts
{
    public partial class FeaturedSettings
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlBuyNowPage;

        protected global::System.Web.UI.WebControls.DropDownList ddlProductDetailPage;

        protected global::System.Web.UI.WebControls.RadioButtonList rblQueryType;

        protected global::System.Web.UI.WebControls.DropDownList ddlFPTheme;

        protected global::System.Web.UI.WebControls.DropDownList ddlProductCatalogColumns;

        protected global::System.Web.UI.WebControls.CheckBox chkQuantityOnHand;

        protected global::System.Web.UI.WebControls.CheckBox chkMiniCart;

        protected global::System.Web.UI.WebControls.CheckBox chkHideAddToCart;

        protected global::System.Web.UI.WebControls.CheckBox chkHidePrice;

        protected global::System.Web.UI.WebControls.CheckBox chkHideQuantity;

        protected global::System.Web.UI.WebControls.CheckBox chkShowSalePrices;

        protected global::System.Web.UI.WebControls.CheckBox chkShowProductSKU;

        protected global::System.Web.UI.WebControls.CheckBox chkShowRating;
    }
}
