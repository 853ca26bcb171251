/*
 * Renders a store product detail page inside a DNN portal module. On every request, Page_Init
 * checks the module setting that holds the checkout page number and resolves the product id from
 * the query string or the session. It then loads the product for the current culture, builds its
 * details, variants and variant grid, and adds the theme stylesheet. Page_Load then routes custom
 * postbacks by event target. On the first visit it copies feature switches into hidden fields, and
 * each later postback reads those fields to decide which tabs (discounts, reviews, videos,
 * articles) to bind again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;
using DotNetNuke.Common;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Services.Localization;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Modules.Actions;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Security;

using Telerik.Web.UI;
using System.IO;
using System.Linq.Expressions;
using RD = Valvilio.DNN.Modules.BuyNow;
using AjaxControlToolkit;

namespace Valvilio.DNN.Modules.ProductDetail
{
    public partial class ProductDetails : DotNetNuke.Entities.Modules.PortalModuleBase
    {
        /// <summary>
        /// The page framework fills each protected control field with the server control whose ID
        /// matches the field name. The code below reads and writes these controls directly.
        /// </summary>
        protected System.Web.UI.WebControls.Label lblProductNameTop;

        protected System.Web.UI.HtmlControls.HtmlGenericControl dvProductNameTop;

        protected System.Web.UI.WebControls.LinkButton ibAddtoCartTop;

        protected System.Web.UI.HtmlControls.HtmlGenericControl ibAddtoCartContainerTop;

        protected System.Web.UI.HtmlControls.HtmlGenericControl dvShareBar;

        protected System.Web.UI.WebControls.Image Image2;

        protected System.Web.UI.WebControls.Label lblQty;

        protected System.Web.UI.WebControls.LinkButton IbCheckout;

        protected System.Web.UI.HtmlControls.HtmlGenericControl tblMiniCart;

        protected System.Web.UI.HtmlControls.HtmlImage soldOutImage;

        protected System.Web.UI.HtmlControls.HtmlGenericControl dvStockOut;

        protected System.Web.UI.WebControls.Image Image1;

        protected System.Web.UI.HtmlControls.HtmlAnchor myMainImage;

        protected System.Web.UI.HtmlControls.HtmlTableCell tdProductImage;

        protected System.Web.UI.WebControls.Label lblCustomImageText;

        protected System.Web.UI.HtmlControls.HtmlTable tblCustomImageFull;

        protected System.Web.UI.HtmlControls.HtmlTableCell tdCustomImageFull;

        protected System.Web.UI.WebControls.Image imgTop;

        protected System.Web.UI.WebControls.Image imgIconLeft;

        protected System.Web.UI.WebControls.Label lblCustomImageTextLeft;

        protected System.Web.UI.HtmlControls.HtmlTableCell tdCustomImagePartCol1;

        protected System.Web.UI.WebControls.Image imgIconRight;

        protected System.Web.UI.WebControls.Label lblCustomImageTextRight;

        protected System.Web.UI.HtmlControls.HtmlTableCell tdCustomImagePartCol2;

        protected System.Web.UI.HtmlControls.HtmlTable tblCustomImagePart;

        protected System.Web.UI.HtmlControls.HtmlTableCell tdCustomImagePart;

        protected System.Web.UI.WebControls.Label lblModel;

        protected AjaxControlToolkit.Rating Gauge2;

        protected System.Web.UI.WebControls.Label lblAvgStars2;

        protected System.Web.UI.HtmlControls.HtmlTableRow trRating;

        protected System.Web.UI.WebControls.Label lblSoldOut;

        protected System.Web.UI.HtmlControls.HtmlTableRow trStockMessage;

        protected System.Web.UI.WebControls.Label lblSKU;

        protected System.Web.UI.WebControls.Label txtSKU;

        protected System.Web.UI.HtmlControls.HtmlTableRow trSKU;

        protected System.Web.UI.WebControls.Label lblSummary;

        protected System.Web.UI.HtmlControls.HtmlTableRow trSummary;

        protected System.Web.UI.WebControls.Label lblPriceLabel;

        protected System.Web.UI.WebControls.Label lblPrice;

        protected System.Web.UI.WebControls.Label lblEUVATIncPrice;

        protected System.Web.UI.WebControls.TextBox txtPrice;

        protected System.Web.UI.WebControls.Label lblPriceUnits;

        protected System.Web.UI.WebControls.Label lblEUVATRate;

        protected System.Web.UI.HtmlControls.HtmlTableRow trPrice;

        protected System.Web.UI.WebControls.Label lblSalePriceLabel;

        protected System.Web.UI.WebControls.Label lblSalePrice;

        protected System.Web.UI.WebControls.Label lblSalePriceEUVATIncPrice;

        protected System.Web.UI.HtmlControls.HtmlTableRow trSalePrice;

        protected System.Web.UI.WebControls.Label lblMemberPriceLabel;

        protected System.Web.UI.WebControls.Label lblMemberPrice;

        protected System.Web.UI.WebControls.Label lblMemberEUVATIncPrice;

        protected System.Web.UI.HtmlControls.HtmlTableRow trMemberPricingSingle;

        protected System.Web.UI.WebControls.ListItem optMemberPrice1;

        protected System.Web.UI.WebControls.ListItem optMemberPrice2;

        protected System.Web.UI.WebControls.RadioButtonList rblMemberPrices;

        protected System.Web.UI.HtmlControls.HtmlTableRow trMemberPricing;

        protected Telerik.Web.UI.RadCalendar RadCalendar1;

        protected System.Web.UI.WebControls.Label lblBookingMsg;

        protected Telerik.Web.UI.RadDateTimePicker RadDatePicker1;

        protected Telerik.Web.UI.RadDateTimePicker RadDatePicker2;

        protected System.Web.UI.WebControls.CheckBox chkBookingAllDay;

        protected System.Web.UI.HtmlControls.HtmlTableRow trBooking;

        protected System.Web.UI.WebControls.Label lblOrderAsIsTitle;

        protected System.Web.UI.WebControls.Label lblOrderAsIs;

        protected System.Web.UI.WebControls.Label Label2;

        protected System.Web.UI.WebControls.TextBox txtOrderAsIsQty;

        protected System.Web.UI.WebControls.LinkButton ibOrderAsIs;

        protected System.Web.UI.HtmlControls.HtmlGenericControl ibOrderAsIsContainer;

        protected System.Web.UI.WebControls.Label lblVariantsTitle;

        protected System.Web.UI.HtmlControls.HtmlTableRow trOrderAsIs;

        protected System.Web.UI.HtmlControls.HtmlTable tblVariants;

        protected System.Web.UI.HtmlControls.HtmlTableRow trVariants;

        protected System.Web.UI.WebControls.DataList dtVariantIcons;

        protected System.Web.UI.HtmlControls.HtmlTableRow trIcons;

        protected System.Web.UI.HtmlControls.HtmlTableRow trIconSpacer;

        protected System.Web.UI.WebControls.GridView grdVariantGrid;

        protected System.Web.UI.HtmlControls.HtmlTableRow trVariantGrid;

        protected System.Web.UI.WebControls.Label lblQuantity;

        protected System.Web.UI.WebControls.TextBox txtQuantity;

        protected System.Web.UI.HtmlControls.HtmlTableRow trQuantity;

        protected System.Web.UI.WebControls.Label lblMinOrderQtyMsg;

        protected System.Web.UI.HtmlControls.HtmlTableRow trMinOrderQtyMsg;

        protected System.Web.UI.WebControls.Label lblPDLBLabel;

        protected System.Web.UI.HtmlControls.HtmlTableRow trPDLBLabel;

        protected System.Web.UI.WebControls.TextBox txtPDLBText;

        protected System.Web.UI.HtmlControls.HtmlTableRow trPDLB;

        protected System.Web.UI.HtmlControls.HtmlTableRow trPDSpacer;

        protected System.Web.UI.WebControls.Label lblPDTBLabel;

        protected System.Web.UI.WebControls.TextBox txtPDTB;

        protected System.Web.UI.WebControls.RequiredFieldValidator rfvtxtPDTB;

        protected System.Web.UI.HtmlControls.HtmlTableRow trPDTB;

        protected System.Web.UI.WebControls.LinkButton ibAddtoCart;

        protected System.Web.UI.HtmlControls.HtmlGenericControl ibAddtoCartContainer;

        protected System.Web.UI.WebControls.LinkButton btnAddToRegistry;

        protected System.Web.UI.HtmlControls.HtmlGenericControl btnAddToRegistryContainer;

        protected System.Web.UI.WebControls.LinkButton btnRemoveItem;

        protected System.Web.UI.HtmlControls.HtmlGenericControl btnRemoveItemContainer;

        protected System.Web.UI.WebControls.LinkButton btnAddToWishlist;

        protected System.Web.UI.HtmlControls.HtmlGenericControl btnAddToWishlistContainer;

        protected System.Web.UI.WebControls.PlaceHolder phQtyDiscounts;

        protected System.Web.UI.HtmlControls.HtmlTableRow trQtyDiscounts;

        protected System.Web.UI.WebControls.ImageButton ibEditProduct;

        protected System.Web.UI.HtmlControls.HtmlTableRow trEditProduct;

        protected System.Web.UI.HtmlControls.HtmlTable tbMain;

        protected System.Web.UI.UpdatePanel UpdatePanel1;

        protected System.Web.UI.WebControls.ImageButton ibZoomPic1;

        protected System.Web.UI.WebControls.ImageButton ibZoomPic2;

        protected System.Web.UI.WebControls.ImageButton ibZoomPic3;

        protected System.Web.UI.WebControls.ImageButton ibZoomPic4;

        protected System.Web.UI.WebControls.ImageButton ibZoomPic5;

        protected System.Web.UI.WebControls.ImageButton ibZoomPic6;

        protected System.Web.UI.HtmlControls.HtmlTableRow trZoomGallery;

        protected System.Web.UI.HtmlControls.HtmlImage myPic1;

        protected System.Web.UI.HtmlControls.HtmlAnchor myPicURL1;

        protected System.Web.UI.HtmlControls.HtmlImage myPic2;

        protected System.Web.UI.HtmlControls.HtmlAnchor myPicURL2;

        protected System.Web.UI.HtmlControls.HtmlImage myPic3;

        protected System.Web.UI.HtmlControls.HtmlAnchor myPicURL3;

        protected System.Web.UI.HtmlControls.HtmlImage myPic4;

        protected System.Web.UI.HtmlControls.HtmlAnchor myPicURL4;

        protected System.Web.UI.HtmlControls.HtmlImage myPic5;

        protected System.Web.UI.HtmlControls.HtmlAnchor myPicURL5;

        protected System.Web.UI.HtmlControls.HtmlTableRow trLightBoxGallery;

        protected System.Web.UI.WebControls.LinkButton btnBack;

        protected System.Web.UI.WebControls.LinkButton btnViewCart;

        protected System.Web.UI.HtmlControls.HtmlGenericControl ibViewCart;

        protected System.Web.UI.WebControls.Label lblTabTitleDesc1;

        protected System.Web.UI.HtmlControls.HtmlGenericControl tabliDesc1;

        protected System.Web.UI.WebControls.Label lblTabTitleDesc2;

        protected System.Web.UI.HtmlControls.HtmlGenericControl tabliDesc2;

        protected System.Web.UI.WebControls.Label lblTabTitleDesc3;

        protected System.Web.UI.HtmlControls.HtmlGenericControl tabliDesc3;

        protected System.Web.UI.WebControls.Label lblTabTitleDesc4;

        protected System.Web.UI.HtmlControls.HtmlGenericControl tabliDesc4;

        protected System.Web.UI.WebControls.Label lblTabTitleDesc5;

        protected System.Web.UI.HtmlControls.HtmlGenericControl tabliDesc5;

        protected System.Web.UI.WebControls.Label lblTabTitleVideos;

        protected System.Web.UI.HtmlControls.HtmlGenericControl tabliVideos;

        protected System.Web.UI.WebControls.Label lblTabTitleArticles;

        protected System.Web.UI.HtmlControls.HtmlGenericControl tabliArticles;

        protected System.Web.UI.WebControls.Label TabPanel6;

        protected System.Web.UI.HtmlControls.HtmlGenericControl tabliRelatedProducts;

        protected System.Web.UI.WebControls.Label TabPanel7;

        protected System.Web.UI.HtmlControls.HtmlGenericControl tabliCustomFields;

        protected System.Web.UI.WebControls.Label TabPanel8;

        protected System.Web.UI.HtmlControls.HtmlGenericControl tabliMatrix;

        protected System.Web.UI.WebControls.Label TabPanel9;

        protected System.Web.UI.HtmlControls.HtmlGenericControl tabliReviews;

        protected System.Web.UI.WebControls.Label TabPanel10;

        protected System.Web.UI.HtmlControls.HtmlGenericControl tabliDiscounts;

        protected System.Web.UI.HtmlControls.HtmlGenericControl pdTabLabels;

        protected System.Web.UI.WebControls.Label lblTabBodyDesc1;

        protected System.Web.UI.WebControls.Label lblTabBodyDesc2;

        protected System.Web.UI.WebControls.Label lblTabBodyDesc3;

        protected System.Web.UI.WebControls.Label lblTabBodyDesc4;

        protected System.Web.UI.WebControls.Label lblTabBodyDesc5;

        protected System.Web.UI.WebControls.PlaceHolder phVideosTab;

        protected System.Web.UI.WebControls.HiddenField hdDigArticleTab;

        protected System.Web.UI.WebControls.HiddenField hdDigArticlePath;

        protected System.Web.UI.WebControls.PlaceHolder phArticlesTab;

        protected System.Web.UI.WebControls.DataList dtRelatedProducts;

        protected System.Web.UI.WebControls.Label lblCustomFields;

        protected System.Web.UI.WebControls.Label lblXOuterLabelHdr;

        protected System.Web.UI.WebControls.Label lblYOuterLabelHdr;

        protected System.Web.UI.WebControls.DataList dtMatrixHeader;

        protected System.Web.UI.WebControls.DataList dtProductslist;

        protected System.Web.UI.WebControls.Label lblMatrixFooter;

        protected System.Web.UI.WebControls.Label lblCustomerReviews;

        protected System.Web.UI.WebControls.Image Image3;

        protected System.Web.UI.WebControls.LinkButton lbWriteReview;

        protected System.Web.UI.WebControls.Label lblRateSummary;

        protected AjaxControlToolkit.Rating Gauge1;

        protected System.Web.UI.WebControls.Label lblAvgStars;

        protected System.Web.UI.WebControls.DataList dtProductReviews;

        protected System.Web.UI.HtmlControls.HtmlTableRow trReviews;

        protected System.Web.UI.WebControls.PlaceHolder phQtyDiscountsTab;

        protected System.Web.UI.HtmlControls.HtmlGenericControl pdTabControl;

        protected System.Web.UI.WebControls.Label lblDescPopup;

        protected System.Web.UI.WebControls.Image popupImage;

        protected System.Web.UI.WebControls.Label Label4;

        protected System.Web.UI.WebControls.Label lblPricePopup;

        protected System.Web.UI.WebControls.Label Label14;

        protected System.Web.UI.WebControls.Label lblQOHPopup;

        protected System.Web.UI.WebControls.Label lblUOMPopup;

        protected System.Web.UI.WebControls.Label lblNotesPopup;

        protected System.Web.UI.WebControls.TextBox txtQtyPopup;

        protected System.Web.UI.WebControls.LinkButton ibAddToCartPopup;

        /// <summary>
        /// Receives the raw PDBuyNowPage setting in Page_Init, and only when that setting parses to
        /// a positive tab number.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField hdBuyNowTabID;

        protected System.Web.UI.WebControls.HiddenField hdAddMiniCartClick;

        protected System.Web.UI.WebControls.HiddenField hdPic1;

        protected System.Web.UI.WebControls.HiddenField hdZoomPic1;

        protected System.Web.UI.WebControls.HiddenField hdPic2;

        protected System.Web.UI.WebControls.HiddenField hdZoomPic2;

        protected System.Web.UI.WebControls.HiddenField hdPic3;

        protected System.Web.UI.WebControls.HiddenField hdZoomPic3;

        protected System.Web.UI.WebControls.HiddenField hdPic4;

        protected System.Web.UI.WebControls.HiddenField hdZoomPic4;

        protected System.Web.UI.WebControls.HiddenField hdPic5;

        protected System.Web.UI.WebControls.HiddenField hdZoomPic5;

        protected System.Web.UI.WebControls.HiddenField hdPic6;

        protected System.Web.UI.WebControls.HiddenField hdZoomPic6;

        protected System.Web.UI.WebControls.HiddenField hdLeadTime;

        /// <summary>
        /// Holds the ValvilioDiscounts store setting, copied on the first, non-postback load only.
        /// Like the other hidden fields, its value travels back with each postback.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField hdValvilioDiscounts;

        /// <summary>
        /// Set to "MemberPriceByRole" only when the member pricing setting selects pricing by role.
        /// In every other case it keeps whatever value it already has.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField hdValvilioMemberPricing;

        protected System.Web.UI.WebControls.HiddenField hdVendorID;

        protected System.Web.UI.WebControls.HiddenField hdVendorProductID;

        /// <summary>
        /// The hdShow* fields below receive bool.ToString() output, "True" or "False", on the first
        /// load. That is why Page_Load compares them against the capitalised "True".
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField hdShowQtyDiscounts;

        protected System.Web.UI.WebControls.HiddenField hdShowDiscountsInTab;

        protected System.Web.UI.WebControls.HiddenField hdShowReviews;

        protected System.Web.UI.WebControls.HiddenField hdBaseCost;

        protected System.Web.UI.WebControls.HiddenField hdMatrixItemID;

        protected System.Web.UI.WebControls.HiddenField hdPortalSharing;

        protected System.Web.UI.WebControls.HiddenField hdPopupQty;

        protected System.Web.UI.WebControls.HiddenField hdFileUploaded;

        protected System.Web.UI.WebControls.HiddenField hdShowRPSku;

        protected System.Web.UI.WebControls.HiddenField hdShowRPDesc;

        protected System.Web.UI.WebControls.HiddenField hdBooking;

        protected System.Web.UI.WebControls.HiddenField hdVariantGrid;

        protected System.Web.UI.WebControls.HiddenField hdShowMemberPriceGrid;

        protected System.Web.UI.WebControls.HiddenField hdShowIconPosition;

        protected System.Web.UI.WebControls.HiddenField hdShowSalePrice;

        protected System.Web.UI.WebControls.HiddenField hdShowVideosInTab;

        protected System.Web.UI.WebControls.HiddenField hdShowArticlesInTab;

        protected System.Web.UI.WebControls.Label VATIncLabel;

        /// <summary>
        /// Public data tables and rows shared with the rest of the partial class. Nothing in this
        /// file assigns or reads them.
        /// </summary>
        public System.Data.DataTable _ProductList;

        public System.Data.DataTable _ConditionalVariants;

        protected System.Data.DataRow objDR;

        /// <summary>
        /// Product id for this request. Page_Init sets it from the ProductID query value, or from
        /// the session when the query value is absent. It stays 0 if Page_Init returns early.
        /// </summary>
        private int productid;

        /// <summary>
        /// Pricing display flags. Page_Init sets _showMemberPrice or _showMemberPriceByRole from
        /// the ValvilioMemberPricing store setting. Both start false on each request because a new
        /// page instance is created per request.
        /// </summary>
        private bool _showUserEnteredAmount;

        private bool _showMemberPrice;

        private bool _showMemberPriceByRole;

        /// <summary>
        /// Passed to LoadMiniCart on the first load. This file never assigns it, so any value comes
        /// from elsewhere in the class.
        /// </summary>
        private string myMiniCart;

        private bool _hidePrice;

        public int Quan;

        public double Total;

        protected System.Data.DataRow objDR1;

        /// <summary>
        /// Static, so one value is shared by every instance of this control and every request in
        /// the application domain, not kept per page.
        /// </summary>
        public static int count;

        private string iconHeight;

        /// <summary>
        /// Records the __EVENTTARGET value of the current request, or an empty string when there is
        /// none, so other members can see which custom postback fired.
        /// </summary>
        public string myControl;

        /// <summary>
        /// Runs before view state and posted values are applied, which is why the product, its
        /// variants and the variant grid are rebuilt here on every request, postbacks included. Any
        /// return in this method skips all later steps, including adding the theme stylesheet.
        /// Page_Load still runs afterwards and must recheck the product id.
        /// </summary>
        protected void Page_Init(object sender, System.EventArgs e)
        {
            if (this.Settings[("PDTabSetup")] != null)
            {
                string str = this.Settings[("PDTabSetup")].ToString();
            }

            // Starts at 0 so that a missing setting and an unparsable setting both fall through to
            // the configuration message. For example, "57" gives 57 and continues, while "Home"
            // fails TryParse and leaves 0.
            int tabID = 0;

            if (Settings[("PDBuyNowPage")] != null)
            {
                int.TryParse(Settings[("PDBuyNowPage")].ToString(), out tabID);
            }

            if (tabID > 0)
            {
                // Stores the setting's original text rather than tabID. After the check above, the
                // two describe the same positive number.
                hdBuyNowTabID.Value = this.Settings[("PDBuyNowPage")].ToString();
            }
            else
            {
                // Shows the message in the model label and stops before the product is loaded,
                // because the page has no checkout tab to send purchases to.
                lblModel.Text = "Please configure the Buy Now Page Name in the module settings";
                return;
            }

            // Both sources are checked because a postback may arrive without the query string
            // while the session still carries the product chosen earlier.
            if (this.Request.QueryString["ProductID"] == null && this.Session["ProductID"] == null)
            {
                lblModel.Text = "No ProductID Exists.";
                return;
            }

            // The query string wins over the session. Writing it back to Session["ProductID"]
            // keeps later requests that carry no query string on the same product. A non-numeric
            // query value makes Convert.ToInt32 throw a FormatException.
            if (this.Request.QueryString["ProductID"] != null)
            {
                productid = System.Convert.ToInt32(this.Request.QueryString["ProductID"]);
                this.Session["ProductID"] = productid;
            }
            else
            {
                productid = System.Convert.ToInt32(this.Session["ProductID"]);
            }

            // The currency format is computed once per session and reused. If the StoreCurrency
            // setting is empty, nothing is stored, so the lookup runs again on the next request.
            if (this.Session["CurrencyFormat"] == null)
            {
                string theValvilioCurrency = GetValvilioSettingString("StoreCurrency");

                if (!string.IsNullOrEmpty(theValvilioCurrency))
                {
                    // The setting must be a culture name. For example, "en-GB" yields that
                    // culture's NumberFormatInfo, with its currency symbol and separators. A name
                    // the framework does not know makes the CultureInfo constructor throw.
                    CultureInfo cultureInfo = new CultureInfo(theValvilioCurrency);
                    NumberFormatInfo numberFormatInfo = cultureInfo.NumberFormat;
                    this.Session["CurrencyFormat"] = numberFormatInfo;
                }
            }

            // Exact, case-sensitive string match. Any other value, including empty, leaves both
            // member pricing flags false and the hidden field unchanged.
            switch (GetValvilioSettingString("ValvilioMemberPricing"))
            {
                case "ShowMemberPrice":
                    _showMemberPrice = true;
                    break;

                case "ShowMemberPriceByRole":
                    _showMemberPriceByRole = true;
                    // Only the by-role mode is exposed through a hidden field, so its value posts
                    // back with the form.
                    hdValvilioMemberPricing.Value = "MemberPriceByRole";
                    break;

                default:
                    break;
            }

            // Localises the variant grid from this module's resource file before the grid is built
            // below, so the grid is already localised when it is built.
            DotNetNuke.Services.Localization.Localization.LocalizeGridView(ref this.grdVariantGrid, this.LocalResourceFile);

            RD.ProductsInfo myProduct = null;
            // Requests the product for the current UI culture name, for example "fr-FR", so the
            // language-specific product data is used.
            myProduct = objProCon.GetProductsByLanguage(productid, CultureInfo.CurrentCulture.Name);

            // The order matters: details are bound first, then the variants, then the variant
            // grid. SetHideValues then applies the product's ShowPDUDF value after all three have
            // run.
            BindDetails(myProduct);
            AddProductVariants(myProduct);
            AddVariantGrid();

            SetHideValues(myProduct.ShowPDUDF);

            // Resolves the application root, for example "/" or "/shop/", so the stylesheet path
            // works wherever the site is hosted.
            var pagePath = Page.ResolveUrl("~/");

            HtmlLink link = new System.Web.UI.HtmlControls.HtmlLink();
            link.Attributes.Add("rel", "stylesheet");
            link.Attributes.Add("type", "text/css");

            if (this.Settings[("PDTheme")] != null)
            {
                // The PDTheme value is placed between "theme" and ".css". For example, "blue"
                // yields "/DesktopModules/Valvilio.BuyNow/themeblue.css" under a root application.
                link.Href = pagePath + "DesktopModules/Valvilio.BuyNow/theme" + this.Settings[("PDTheme")].ToString() + ".css";
            }
            else
            {
                // Without a PDTheme setting, the orange theme is used.
                link.Href = pagePath + "DesktopModules/Valvilio.BuyNow/themeorange.css";
            }

            // The link goes into the page head, so the page must have a server-side head element
            // for Page.Header to be usable.
            Page.Header.Controls.Add(link);
        }

        /// <summary>
        /// Runs on every request after Page_Init. The first visit does the one-time setup inside
        /// the IsPostBack block. Every request then binds discounts, related products, the matrix,
        /// reviews, videos and articles according to the hidden switch fields.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            //Checking to see if we are at the right place

            if (this.Request.QueryString["ProductID"] == null && this.Session["ProductID"] == null)
            {
                // Page_Init returning does not stop this method, so the product id check is
                // repeated here before any binding runs.
                lblModel.Text = "No ProductID Exists.";
                return;
            }

            // Gallery effects are loaded on every request. The "LoadMyEffects" postback below
            // calls the loader a second time.
            LoadGalleryEffects();

            // Requesting a postback reference makes ASP.NET emit the __doPostBack client function,
            // which page script needs to send the custom event targets handled below.
            Page.ClientScript.GetPostBackEventReference(this, string.Empty);

            // Reads the raw form fields that __doPostBack fills. Missing fields become empty
            // strings, so the switch falls through to default on ordinary requests.
            var control = this.Request["__EVENTTARGET"] == null ? string.Empty : this.Request["__EVENTTARGET"];
            string argument = this.Request["__EVENTARGUMENT"] == null ? string.Empty : this.Request["__EVENTARGUMENT"];

            myControl = control;

            // The cases match custom target names sent from client script, not control IDs. The
            // argument string is passed as-is to the chosen handler.
            switch (control)
            {
                case ("ShowProductDetailsPage"):
                    ShowProductDetailsPage(argument);
                    break;

                case ("ShowCartPage"):
                    ShowCartPage(argument);
                    break;

                case ("AddToMiniCart"):
                    AddToMiniCartFromTab(argument);
                    control = "";
                    argument = "";
                    break;

                
                case ("LoadMyEffects"):
                    LoadGalleryEffects();
                    control = "";
                    argument = "";
                    break;

                default:
                    break;
            }

            // Setup that only needs to run once: its results either persist in control state
            // across postbacks or are stored in hidden fields read below.
            if (!Page.IsPostBack)
            {
                // The edit-product row is shown only when the permission check for adding products
                // passes. Otherwise it keeps its default visibility.
                if (scToolBox.CheckPermissions("SCAddProducts"))
                {
                    trEditProduct.Visible = true;
                }

                if ( this.GetSettingsValue("ShowAddToWishlistBtnPD") )
                {
                    btnAddToWishlistContainer.Visible = true;
                }

                EnableVendorStore();

                hdValvilioDiscounts.Value = GetValvilioSettingString("ValvilioDiscounts");

                // The session quantity defaults to "1" when absent. It is applied only if it
                // parses to a positive integer. For example, "3" sets the box to 3, while "0" or
                // "abc" leaves the box unchanged.
                int qty = 0;
                string sessionQty = "1";
                if (Session["Qty"] != null)
                {
                    sessionQty = Session["Qty"].ToString();
                }

                if (!string.IsNullOrEmpty(sessionQty) && int.TryParse(sessionQty, out qty) && qty > 0)
                {
                    this.txtQuantity.Text = qty.ToString();
                }

                SetAffiliateId();

                BindCustomFields();

                // A tbfield query value, when present, pre-fills the product text box.
                if (this.Request.QueryString["tbfield"] != null)
                {
                    txtPDTB.Text = this.Request.QueryString["tbfield"];
                }

                bool showProductVATRate;
                // bool.TryParse ignores case, so "true" and "True" both show the VAT rate. A
                // missing or unparsable setting yields false and hides it.
                bool.TryParse(GetValvilioSettingString("EUVATShowProductVATRate"), out showProductVATRate);
                if (showProductVATRate)
                {
                    lblEUVATRate.Visible = true;
                }
                else
                {
                    lblEUVATRate.Visible = false;
                }

                LoadMiniCart(myMiniCart);

                // The sold-out image is found inside its stock-out container rather than used
                // through its field.
                var imgSoldOut = (HtmlImage)dvStockOut.FindControl("soldOutImage");

                // A culture-specific image is preferred when it exists on disk. For example, under
                // "de-DE" the code checks images/SoldOutLrg-de-DE.png, relative to the current
                // request path, and falls back to images/SoldOutLrg.png.
                if ( System.IO.File.Exists( Server.MapPath("images/SoldOutLrg-" + CultureInfo.CurrentCulture.Name.ToString() + ".png") ) )
                {
                    imgSoldOut.Src = "images/SoldOutLrg-" + CultureInfo.CurrentCulture.Name.ToString() + ".png";
                }
                else
                {
                    imgSoldOut.Src = "images/SoldOutLrg.png";
                }

                // Module settings are saved into hidden fields as "True" or "False". Postbacks
                // skip this block and read the fields back from the posted form.
                hdShowDiscountsInTab.Value = GetSettingsValue("ShowDiscountsInTab").ToString();
                hdShowQtyDiscounts.Value = GetSettingsValue("ShowDiscounts").ToString();
                hdShowReviews.Value = GetSettingsValue("ShowReviews").ToString();
                hdShowVideosInTab.Value = GetSettingsValue("ShowVideoTabPD").ToString();
                hdShowArticlesInTab.Value = GetSettingsValue("ShowArticleTabPD").ToString();

                // Order-as-is data is bound only for signed-in users. Anonymous visitors skip it.
                if (Context.User.Identity.IsAuthenticated)
                {
                    BindOrderAsIs();
                }
            }

            // Discounts are bound again on every request when either the tab setting or the inline
            // discounts setting is on. Both values are passed so the binder can choose where the
            // discounts are shown.
            if (hdShowDiscountsInTab.Value == "True" || hdShowQtyDiscounts.Value == "True")
            {
                BindDiscountsInTab(hdShowDiscountsInTab.Value, hdShowQtyDiscounts.Value);
            }

            // Related products and the matrix are bound unconditionally on every request,
            // postbacks included.
            BindRelatedProducts();
            BindMatrix();

            // The reviews row and tab are made visible here on each request when the stored switch
            // is "True", before the reviews themselves are bound.
            if (hdShowReviews.Value == "True")
            {
                trReviews.Visible = true;
                tabliReviews.Visible = true;
                BindProductReviews();
            }

            if (hdShowVideosInTab.Value == "True")
            {
                BindVideosInTab();
            }

            if (hdShowArticlesInTab.Value == "True")
            {
                BindArticlesInTab();
            }
        }
    }
}
