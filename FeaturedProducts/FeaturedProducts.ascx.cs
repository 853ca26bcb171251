/*
 * Shows a list of store products in a DotNetNuke module and lets visitors open a product's detail
 * page or add the product to a cart kept in session. Page_Init adds a theme stylesheet. Page_Load
 * reads the module settings, keeps display flags in ViewState on first load, copies the EU VAT
 * settings of the BuyNow module into session, binds the list and loads customer info. ItemCreated
 * and ItemDataBound then set up each row's prices, links, buttons, thumbnail and rating. The
 * add-to-cart handler checks the quantity against limits held in each row, calls AddToCart for the
 * product and any bundle parts, and then either raises ModuleCommunication with the cart totals or
 * redirects to the BuyNow cart view.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using AjaxControlToolkit;

using DotNetNuke.Common;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Content;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Modules.Communications;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Entities.Tabs;
using DotNetNuke.Entities.Users;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Services.Localization;
using DotNetNuke.Services.Log.EventLog;
using DotNetNuke.UI.UserControls;

using Valvilio.DNN.Modules.BuyNow;

#endregion

namespace Valvilio.DNN.Modules.FeaturedProducts
{
    /// <summary>
    /// Implements IModuleCommunicator so that, when the MiniCart setting is on, it can raise
    /// ModuleCommunication with the cart's item count and total for a listening module on the same
    /// page.
    /// </summary>
    public class FeaturedProducts : PortalModuleBase, IModuleCommunicator
    {
        #region Declarations

        protected Label lblMsg;
        /// <summary>
        /// The product list; RepeatColumns comes from the ProductCatalogColumns setting, and the
        /// ItemCreated and ItemDataBound handlers fill each row.
        /// </summary>
        protected DataList dtFeaturedProducts;
        /// <summary>
        /// Keeps the BuyNow page tab ID across postbacks; it is written only on first load when
        /// member pricing was not already in session, so btnAddBasket_Click falls back to the
        /// FPBuyNowPage setting when it is empty or not positive.
        /// </summary>
        protected HiddenField hdBuyNowTabID;
        protected Label VATIncLabel;

        /// <summary>
        /// _hidePrice, _hideQuantity, _hideAddToCart and _showRating are set only on first load, so
        /// the row handlers read the copies kept in ViewState, which survive postbacks.
        /// </summary>
        private bool _hidePrice;
        private bool _hideQuantity;
        private bool _hideAddToCart;
        private bool _showRating;
        /// <summary>
        /// _showSalePrice, _showUserEnteredAmount and _showProductSKU are read from settings again
        /// on every load and are not kept in ViewState.
        /// </summary>
        private bool _showSalePrice;
        private bool _showUserEnteredAmount;
        private bool _showProductSKU;

        /// <summary>
        /// Working copy of the session cart table stored under "_ProductList"; each handler reloads
        /// it from session before use and writes it back after changes.
        /// </summary>
        public DataTable _ProductList;
        public int Quan;
        public double Total;
        protected DataRow objDR;
        public static int count;

        public EventLogController objEventLog = new EventLogController();
        private readonly RegistrationController objRegCon = new RegistrationController();
        private readonly ProductsController objProdCon = new ProductsController();
        private readonly ValvilioController objValvilioController = new ValvilioController();

        /// <summary>
        /// MakeCart is called when the session holds no cart table; SaveToCartTable is given the
        /// table after every AddToCart.
        /// </summary>
        private readonly MyCart myCart1 = new MyCart();
        private readonly MyToolBox scToolBox = new MyToolBox();
        /// <summary>
        /// Only the value "ShowMemberPrice" makes the rows show a member price; any other value,
        /// including this default, leaves member prices hidden.
        /// </summary>
        private string _valvilioMemberPricing = "NoMemberPricing";

        /// <summary>
        /// Defaults to one column; Page_Load replaces any zero, negative or unparsable setting with
        /// 1.
        /// </summary>
        private int _productCatalogColumns = 1;

        #endregion

        #region IModuleCommunicator Members

        /// -----------------------------------------------------------------------------
        /// <summary>
        ///     Event handler property for the IModuleComunicator interface.
        /// </summary>
        /// -----------------------------------------------------------------------------

        public event ModuleCommunicationEventHandler ModuleCommunication;

        #endregion

        #region Page Events

        /// -----------------------------------------------------------------------------
        /// <summary>
        ///     Page_Init runs when the control is initialized.
        /// </summary>
        /// -----------------------------------------------------------------------------

        protected void Page_Init(Object sender, EventArgs e)
        {
            // The FPTheme setting is a suffix inside the file name, so a value of "blue" gives
            // DesktopModules/Valvilio.BuyNow/themeblue.css; without the setting the orange theme
            // is used.
            var theCSS = new HtmlLink();

            theCSS.Attributes["rel"] = "stylesheet";
            theCSS.Attributes["type"] = "text/css";
            if (Settings["FPTheme"] != null)
            {
                theCSS.Href = "DesktopModules/Valvilio.BuyNow/theme" + Settings["FPTheme"] + ".css";
            }
            else
            {
                theCSS.Href = "DesktopModules/Valvilio.BuyNow/themeorange.css";
            }

            // Page.Header exists only when the page's head element runs at the server; the link is
            // added in Init so it renders on every request, postbacks included.
            Page.Header.Controls.Add(theCSS);
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        ///     Page_Load runs on every load of the control.
        ///     This is where you put the logic for loading initial data, binding data to controls, etc.
        /// </summary>
        /// -----------------------------------------------------------------------------
        protected void Page_Load(Object sender, EventArgs e)
        {
            if (Settings["ProductCatalogColumns"] != null)
            {
                // int.TryParse writes 0 when parsing fails, so a value such as "abc" becomes 0,
                // and the check below turns it into 1.
                int.TryParse(Settings["ProductCatalogColumns"].ToString(), out _productCatalogColumns);
            }

            if (_productCatalogColumns <= 0)
            {
                _productCatalogColumns = 1;
            }

            // bool.TryParse leaves false when it fails, so any text other than true or false (any
            // case) turns these options off.
            if (Settings["UserEnteredAmount"] != null)
            {
                bool.TryParse(Settings["UserEnteredAmount"].ToString(), out _showUserEnteredAmount);
            }

            if (Settings["ShowProductSKU"] != null)
            {
                bool.TryParse(Settings["ShowProductSKU"].ToString(), out _showProductSKU);
            }

            if (Settings["ShowSalePricesFP"] != null)
            {
                bool.TryParse(Settings["ShowSalePricesFP"].ToString(), out _showSalePrice);
            }

            // Work inside this block happens only on the first request; postbacks rely on the
            // ViewState and session values it stores.
            if (!Page.IsPostBack)
            {
                // A member pricing mode that another module already put in session wins. Otherwise
                // the mode is read from the Valvilio settings of the BuyNow page; when
                // FPBuyNowPage is missing or unparsable, tab ID 0 is passed.
                if (Session["ValvilioMemberPricing"] != null)
                {
                    _valvilioMemberPricing = Session["ValvilioMemberPricing"].ToString();
                }
                else
                {
                    //Get the optional BuyNowPage (Page Name)
                    var BuyNowPageTabID = 0;
                    if (Settings["FPBuyNowPage"] != null)
                    {
                        int.TryParse(Settings["FPBuyNowPage"].ToString(), out BuyNowPageTabID);
                    }

                    // The tab ID is kept in the hidden field only when it is positive, so
                    // btnAddBasket_Click can use it after a postback.
                    if (BuyNowPageTabID > 0)
                    {
                        hdBuyNowTabID.Value = BuyNowPageTabID.ToString();
                    }

                    _valvilioMemberPricing = scToolBox.GetValvilioSettingString(BuyNowPageTabID, "ValvilioMemberPricing");
                }
                // Stored in ViewState because postbacks skip this block and ItemCreated compares
                // the ViewState value with "ShowMemberPrice".
                ViewState["ValvilioMemberPricing"] = _valvilioMemberPricing;

                // Each flag is true only when its setting parses as true; see GetSettingsValue.
                _hideAddToCart = GetSettingsValue("HideAddToCart");
                ViewState["HideAddToCart"] = _hideAddToCart;

                _hidePrice = GetSettingsValue("HidePrice");
                ViewState["HidePrice"] = _hidePrice;

                _hideQuantity = GetSettingsValue("HideQuantity");
                ViewState["HideQty"] = _hideQuantity;

                _showRating = GetSettingsValue("ShowRating");
                ViewState["ShowRating"] = _showRating;

                // The currency format is computed once per session from the store's currency
                // culture name, for example "en-GB", and GetMyCurrency hands it to every "C" price
                // format. When the store settings are missing, nothing is stored and a later
                // request tries again.
                if (Session["CurrencyFormat"] == null)
                {
                    var gsInfo = objValvilioController.GetStoreSettings(PortalId);

                    if (gsInfo != null)
                    {
                        var StoreCurrency = new CultureInfo(gsInfo.StoreCurrency);
                        var dfCurrency = StoreCurrency.NumberFormat;

                        Session["CurrencyFormat"] = dfCurrency;
                    }
                }
            }

            // Order matters: the EU VAT session values must exist before DataBind, because
            // ItemCreated reads them while binding; customer info is loaded afterwards and does
            // not affect the list.
            GetEUVATSettings();
            binddtFeaturedProducts();
            SetCustomerInfo();
        }

        /// <summary>
        /// Chooses the data source by FPQueryType; a missing or unknown value falls back to
        /// featured products. For RelatedProducts the source is set by BindRelatedProducts. When
        /// neither the query string nor the session holds a ProductID, the method returns before
        /// DataBind and only the message shows.
        /// </summary>
        public void binddtFeaturedProducts()
        {
            dtFeaturedProducts.RepeatColumns = _productCatalogColumns;
            var fpType = "FeaturedProducts";
            if (Settings["FPQueryType"] != null)
            {
                fpType = Settings["FPQueryType"].ToString();
            }

            switch (fpType)
            {
                case "FeaturedProducts":
                    dtFeaturedProducts.DataSource = objProdCon.ListFeaturedProducts(PortalId);
                    break;
                case "TopSellingProducts":
                    dtFeaturedProducts.DataSource = objProdCon.ListFeaturedTopProducts(PortalId);
                    break;
                case "NewReleases":
                    dtFeaturedProducts.DataSource = objProdCon.ListFeaturedNewReleases(PortalId);
                    break;
                case "RelatedProducts":
                    if (Request.QueryString["ProductID"] == null && Session["ProductID"] == null)
                    {
                        lblMsg.Text = Localization.GetString("NoRelatedProductsExist.Text", LocalResourceFile);
                        return;
                    }
                    else
                    {
                        //catch related products request...
                        var CurrentProductID = 0;
                        // The query string ProductID takes precedence over the one the click
                        // handlers keep in session; a non-numeric value makes Convert.ToInt32
                        // throw.
                        if (Request.QueryString["ProductID"] != null)
                        {
                            CurrentProductID = Convert.ToInt32(Request.QueryString["ProductID"]);
                            BindRelatedProducts(CurrentProductID);
                        }
                        else
                        {
                            if (Session["ProductID"] != null)
                            {
                                CurrentProductID = Convert.ToInt32(Session["ProductID"]);
                                BindRelatedProducts(CurrentProductID);
                            }
                        }
                    }
                    break;
                default:
                    dtFeaturedProducts.DataSource = objProdCon.ListFeaturedProducts(PortalId);
                    break;
            }

            // DataBind raises ItemCreated and ItemDataBound once for each item and alternating row
            // of the chosen source.
            dtFeaturedProducts.DataBind();
        }


        /// <summary>
        /// Binds the related list only if at least one entry has a ModelName longer than one
        /// character; the whole list is then bound, entries with shorter names included. Otherwise
        /// the data source is left as it was and the label shows the no-related-products text.
        /// </summary>
        private void BindRelatedProducts(int pid)
        {
            var objRelatedProductInfo = new ArrayList();

            objRelatedProductInfo = objProdCon.ListRelatedProductsPD(pid);

            if (objRelatedProductInfo.Count > 0)
            {
                foreach (ProductsInfo objTempProduct in objRelatedProductInfo)
                {
                    // ModelName is read without a null check, so each related entry needs a
                    // non-null ModelName.
                    if (objTempProduct.ModelName != "" && objTempProduct.ModelName.Length > 1)
                    {
                        dtFeaturedProducts.DataSource = objRelatedProductInfo;
                        return;
                    }
                }
            }

            // show the 'no related products' message
            lblMsg.Visible = true;
            lblMsg.Text = Localization.GetString("NoRelatedProductsExist.Text", LocalResourceFile);
        }

        /// <summary>
        /// For signed-in users with the AutoPopNormal behavior, which is the default when the
        /// setting is missing, loads the customer record for the DNN user name into session once.
        /// Later requests return early while it is there. A null record leaves the session
        /// unchanged.
        /// </summary>
        private void SetCustomerInfo()
        {
            var autoPopBehavior = "AutoPopNormal";
            if (Settings["AutoPopBehavior"] != null)
            {
                autoPopBehavior = Settings["AutoPopBehavior"].ToString();
            }

            // Any other AutoPopBehavior value, or an anonymous visitor, skips the lookup.
            if (HttpContext.Current.User.Identity.IsAuthenticated && autoPopBehavior == "AutoPopNormal")
            {
                if (Session["CustomerInfo"] != null)
                {
                    return;
                }

                // lookup DNN user registration for user info
                var customerInfo = objRegCon.GetCustomer(UserInfo.Username);
                if (customerInfo != null)
                {
                    if (Session["CustomerInfo"] == null)
                    {
                        Session.Add("CustomerInfo", customerInfo);
                    }
                    else
                    {
                        Session["CustomerInfo"] = customerInfo;
                    }
                }
            }
        }

        #endregion

        #region Cart Management

        /// <summary>
        /// Merges a line into the session cart or appends one. An existing row matches when
        /// ProductID, BundleID and IsRequired all equal the arguments; every match has Quantity
        /// added and UnitCost replaced by price. Example: a matching row with quantity 2 and a call
        /// with quantity 3 and price 9.50 ends at quantity 5 and unit cost 9.50. With no match, a
        /// new row is filled from the product record.
        /// </summary>
        protected void AddToCart(int ProductID, decimal Quantity, decimal price, bool isRequired, int bundleID, bool inBundle)
        {
            //declare
            var dataAvailable = false;
            var intNewLine = 0;

            // Callers run MakeCart first when the session has no cart, because the append branch
            // below uses _ProductList without a null check.
            _ProductList = (DataTable) Session["_ProductList"];

            if (_ProductList != null && _ProductList.Rows.Count > 0)
            {
                for (var i = 0; i < _ProductList.Rows.Count; i++)
                {
                    objDR = _ProductList.Rows[i];
                    // Rows marked Deleted are skipped because reading their current values throws.
                    if (objDR.RowState != DataRowState.Deleted)
                    {
                        if (Session["CartLineItemNum"] != null)
                        {
                            var intTempLineItemNum = (int) Session["CartLineItemNum"];
                        }

                        if (Convert.ToInt32(objDR["ProductID"]) == ProductID && Convert.ToInt32(objDR["BundleID"]) == bundleID && Convert.ToBoolean(objDR["IsRequired"]) == isRequired)
                        {
                            objDR.BeginEdit();
                            objDR["Quantity"] = Convert.ToDecimal(objDR["Quantity"]) + Quantity;
                            objDR["UnitCost"] = price;
                            objDR.EndEdit();
                            // AcceptChanges commits the edit so the row goes back to the Unchanged
                            // state.
                            objDR.AcceptChanges();
                            dataAvailable = true;
                        }
                    }
                }
            }

            // Only reached for a product, bundle and required flag not yet in the cart; the rest
            // of the row comes from GetProducts, so the product ID must exist.
            if (!dataAvailable)
            {
                //add a new row since this item doesn't exist...
                objDR = _ProductList.NewRow();
                objDR["ProductID"] = ProductID;
                objDR["Quantity"] = Quantity;

                //plug in all the additional product information
                var objProduct = new ProductsInfo();
                objProduct = objProdCon.GetProducts(ProductID);

                objDR["Manufacturer"] = objProduct.Manufacturer.ToString();
                objDR["ModelName"] = objProduct.ModelName.ToString();
                objDR["UnitCost"] = price;
                objDR["MemberPrice"] = objProduct.MemberPrice;
                objDR["QuantityOnHand"] = objProduct.QuantityOnHand;
                objDR["Weight"] = objProduct.Weight;
                objDR["ProductName"] = objProduct.ModelName;
                objDR["ProductSKU"] = objProduct.ModelNumber;
                objDR["IsRequired"] = isRequired;
                objDR["BundleID"] = bundleID;
                objDR["Recurring"] = objProduct.Recurring;
                objDR["AddDnnRole"] = objProduct.AddDnnRole.ToString();
                objDR["RoleExpireDays"] = objProduct.RoleExpireDays.ToString();
                objDR["RemoveDnnRole"] = objProduct.RemoveDnnRole.ToString();
                objDR["RequireLogin"] = objProduct.RequireLogin;
                objDR["UsePriPriceWght"] = objProduct.UsePriPriceWght;
                objDR["TaxExempt"] = objProduct.TaxExempt;
                objDR["ShipCodes"] = objProduct.ShipCodes;
                objDR["ShipText"] = objProduct.ShipText;
                objDR["ShipCost"] = objProduct.ShipCost;
                objDR["PriceClass"] = objProduct.PriceClass;

                // A new line starts with no variant cost, since this list adds products without
                // choosing variants.
                objDR["VariantCost"] = 0;
                objDR["ExcludeVariantRecur"] = objProduct.ExcludeVariantRecur;
                objDR["ImageName"] = objProduct.ThumbnailImage;

                // A zero or negative product tax rate is stored as 0.
                if (objProduct.TaxRate > 0)
                {
                    objDR["TaxRate"] = objProduct.TaxRate;
                }
                else
                {
                    objDR["TaxRate"] = 0;
                }

                // CartLineItemNum in session holds the last master line number. A bundle part
                // (inBundle) takes the current number so it groups with the bundle head appended
                // just before it, while any other product takes the next one. Example: counter 4,
                // a bundle head gets 5, its two parts get 5, and a later single product gets 6.
                if (inBundle)
                {
                    var intTempLineItemNum = 0;
                    if (Session["CartLineItemNum"] != null)
                    {
                        intTempLineItemNum = (int) Session["CartLineItemNum"];
                    }

                    objDR["MasterBundleID"] = intTempLineItemNum;

                    intNewLine = intTempLineItemNum;
                }
                else
                {
                    var intTempLineItemNum = 0;
                    if (Session["CartLineItemNum"] != null)
                    {
                        intTempLineItemNum = (int) Session["CartLineItemNum"];
                    }

                    objDR["MasterBundleID"] = intTempLineItemNum + 1;

                    intNewLine = intTempLineItemNum + 1;
                }


                //increment session counter for next product
                Session["CartLineItemNum"] = intNewLine;

                //add the row
                _ProductList.Rows.Add(objDR);
            }

            // Written back so the cart survives the request and the mini cart totals below see the
            // change.
            Session["_ProductList"] = _ProductList;

            // The timeout is stored in session once: 60 by default, the setting when it parses, or
            // 0 when the setting cannot be parsed.
            if (Session["CookieTimeOut"] == null)
            {
                var intCookieTimeOut = 60;
                if (Settings["CookieTimeOut"] != null)
                {
                    int.TryParse(Settings["CookieTimeOut"].ToString(), out intCookieTimeOut);
                }

                Session["CookieTimeOut"] = intCookieTimeOut;
            }

            myCart1.SaveToCartTable(_ProductList);

            // With MiniCart on, sums Quantity and Quantity times UnitCost over every row and
            // raises ModuleCommunication: Value is the count and Target is the total formatted
            // "#0.00". Example: rows of 2 at 10.00 and 1 at 4.00 give a Target of "24.00"; an
            // empty cart gives "0.00".
            if (GetSettingsValue("MiniCart"))
            {
                // raise event to load mini cart
                var e = new ModuleCommunicationEventArgs();
                _ProductList = (DataTable) Session["_ProductList"];

                decimal cartQuantity = 0;
                decimal lineTotal = 0;
                decimal cartTotal = 0;
                foreach (DataRow dr in _ProductList.Rows)
                {
                    // add up the quantity of each line item
                    cartQuantity += Convert.ToDecimal(dr["Quantity"]);
                    lineTotal = Convert.ToInt32(dr["Quantity"]) * Convert.ToDecimal(dr["UnitCost"]);
                    cartTotal += lineTotal;
                }

                e.Sender = "ProductList";
                e.Value = cartQuantity.ToString();
                e.Target = cartTotal.ToString("#0.00");

                // An exception from the handlers, or from raising the event when nothing is
                // subscribed, is written to the event log as two host alerts, message and stack
                // trace, instead of ending the request.
                try
                {
                    ModuleCommunication(this, e);
                }
                        
                catch (Exception ex)
                {
                    objEventLog.AddLog("Error: ", ex.Message, PortalSettings, -1, EventLogController.EventLogType.HOST_ALERT);
                    objEventLog.AddLog("Stacktrace: ", ex.StackTrace, PortalSettings, -1, EventLogController.EventLogType.HOST_ALERT);
                }
            }
        }

        #endregion

        #region Datalist Methods

        /// <summary>
        /// Sets up each item and alternating row as it is created during DataBind, reading prices
        /// from the row's DataItem. The controls it looks up must exist in every item template;
        /// missing SKU, price-label, member-price and sale-price labels are not null-checked.
        /// </summary>
        protected void dtFeaturedProducts_ItemCreated(object sender, DataListItemEventArgs e)
        {
            //Display the Price on the feature products control
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                //get SKU
                Label theLabel;

                if (_showProductSKU)
                {
                    theLabel = (Label) e.Item.FindControl("lblProductSKU");
                    theLabel.Visible = true;
                    theLabel = (Label) e.Item.FindControl("lblProductSKULabel");
                    theLabel.Visible = true;
                }

                //get quantity
                Label theQty;
                TextBox theTextBox;

                // Quantity controls are shown unless HideQty was set on first load; each lookup is
                // null-checked, so templates without them still work.
                if (!Convert.ToBoolean(ViewState["HideQty"]))
                {
                    theQty = (Label) e.Item.FindControl("lblQty");

                    theTextBox = (TextBox) e.Item.FindControl("txtQuantity");

                    if (theQty != null)
                    {
                        theQty.Visible = true;
                    }

                    if (theTextBox != null)
                    {
                        theTextBox.Visible = true;
                    }
                }

                theLabel = (Label) e.Item.FindControl("lblPrice2");
                var lblEUVATIncPrice2 = (Label) e.Item.FindControl("lblEUVATIncPrice2");
                theTextBox = (TextBox) e.Item.FindControl("txtPrice2");

                // When prices are hidden, every price control in the row is hidden, including the
                // text box, which must then exist. If lblPrice2 is missing, the else branch runs
                // instead.
                if (theLabel != null && Convert.ToBoolean(ViewState["HidePrice"]))
                {
                    theLabel.Visible = false;

                    theLabel = (Label) e.Item.FindControl("lblPriceLabel2");
                    theLabel.Visible = false;

                    theLabel = (Label) e.Item.FindControl("lblEUVATIncPrice2");
                    theLabel.Visible = false;

                    theTextBox.Visible = false;
                }
                else
                {
                    // oldprice starts as UnitCost and is reassigned below, so the main price label
                    // finally shows the member price if that is shown, else the sale price if
                    // shown and positive, else UnitCost.
                    var oldprice = Convert.ToDecimal(DataBinder.Eval(e.Item.DataItem, "UnitCost"));
                    theLabel.Text = oldprice.ToString("C", GetMyCurrency());
                    theLabel.Visible = true;

                    // A non-null SalePrice above zero strikes through the regular price with the
                    // ValvilioPriceStrike class and shows lblSalePrice2; a null or zero sale price
                    // leaves the regular price as is.
                    if (_showSalePrice)
                    {
                        //show sale price
                        if (DataBinder.Eval(e.Item.DataItem, "SalePrice") != DBNull.Value)
                        {
                            if (Convert.ToDecimal(DataBinder.Eval(e.Item.DataItem, "SalePrice")) > 0)
                            {
                                theLabel.CssClass = "ValvilioPriceStrike";
                                theLabel = (Label) e.Item.FindControl("lblSalePrice2");
                                theLabel.Visible = true;
                                oldprice = Convert.ToDecimal(DataBinder.Eval(e.Item.DataItem, "SalePrice"));
                                theLabel.Text = oldprice.ToString("C", GetMyCurrency());
                            }
                        }
                    }

                    // The member price is shown only in ShowMemberPrice mode, and it replaces
                    // oldprice for the labels below.
                    if (Convert.ToString(ViewState["ValvilioMemberPricing"]) == "ShowMemberPrice")
                    {
                        theLabel = (Label) e.Item.FindControl("lblMemberPriceLabel");
                        theLabel.Visible = true;

                        theLabel = (Label) e.Item.FindControl("lblMemberPrice");
                        theLabel.Visible = true;
                        oldprice = Convert.ToDecimal(DataBinder.Eval(e.Item.DataItem, "MemberPrice"));
                        theLabel.Text = oldprice.ToString("C", GetMyCurrency());
                    }

                    var lblpricelabel2 = (Label) e.Item.FindControl("lblPriceLabel2");
                    lblpricelabel2.Visible = true;

                    // In EU VAT mode the row's TaxRate is used only when it is non-null and
                    // positive, otherwise 0. The main label gets GetDisplayPrice and the second
                    // label gets GetDisplayPriceIncVAT, which is empty unless show option 3 is
                    // set, in which case the label is hidden.
                    if (Session["EUVATEnable"] != null && (bool) Session["EUVATEnable"])
                    {
                        lblEUVATIncPrice2.Visible = true;

                        double taxRate = 0;
                        if (DataBinder.Eval(e.Item.DataItem, "TaxRate") != DBNull.Value)
                        {
                            if (Convert.ToDecimal(DataBinder.Eval(e.Item.DataItem, "TaxRate")) > 0)
                            {
                                taxRate = Convert.ToDouble(DataBinder.Eval(e.Item.DataItem, "TaxRate"));
                            }
                        }

                        lblpricelabel2.Text = GetDisplayPrice(oldprice, taxRate);
                        lblEUVATIncPrice2.Text = GetDisplayPriceIncVAT(oldprice, taxRate);

                        if (lblEUVATIncPrice2.Text == "")
                        {
                            lblEUVATIncPrice2.Visible = false;
                        }
                    }
                    else
                    {
                        // Without EU VAT the main label shows the price in the store currency
                        // format.
                        lblpricelabel2.Text = oldprice.ToString("C", GetMyCurrency());
                    }

                    // show the user entered price label
                    if (_showUserEnteredAmount)
                    {
                        theTextBox.Text = DataBinder.Eval(e.Item.DataItem, "UnitCost", "{0:F}");
                    }

                    theTextBox.Visible = _showUserEnteredAmount;
                }
            }
        }

        /// <summary>
        /// Sets each row's links, add and select buttons, thumbnail and rating. The detail tab
        /// comes from FPProductDetailPage; when that is missing, empty or "&lt;None Specified&gt;",
        /// pageId stays -1 and is passed on as is.
        /// </summary>
        protected void dtFeaturedProducts_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                var pageId = -1;

                if (Settings["FPProductDetailPage"] != null && Settings["FPProductDetailPage"].ToString() != "" &&
                    Settings["FPProductDetailPage"].ToString() != "<None Specified>")
                {
                    pageId = Convert.ToInt32(Settings["FPProductDetailPage"]);
                }

                var dataItem = e.Item.DataItem;
                // Variants are loaded once per row to decide between adding directly and opening
                // the product to choose options.
                var CatalogDS = objProdCon.GetProductVariants(Convert.ToInt32(DataBinder.Eval(dataItem, "ProductID")));

                var ibAddToCart2Container = e.Item.FindControl("ibAddToCart2Container") as HtmlContainerControl;
                var ibSelect2Container = e.Item.FindControl("ibSelect2Container") as HtmlContainerControl;

                var hylink2 = e.Item.FindControl("hylink2") as HyperLink;
                var SEOname = (HiddenField) e.Item.FindControl("hndSEOURL");
                var ProdID = (HiddenField) e.Item.FindControl("hndProductID");
                var ProductListPopImage = e.Item.FindControl("lnkImage") as HtmlAnchor;

                // Hiding the add button assumes the row has an ibAddToCart2Container control.
                if (Convert.ToBoolean(ViewState["HideAddToCart"]))
                {
                    ibAddToCart2Container.Visible = false;
                }

                // The test counts tables, not rows, so any returned table, even an empty one,
                // swaps the add button for the select button.
                if (CatalogDS.Tables.Count > 0)
                {
                    //if we have a list of product variants | options, 
                    //we need to let the user 'select' them on the product catalog page instead of allowing them to 'add direct' to the cart
                    ibAddToCart2Container.Visible = false;
                    ibSelect2Container.Visible = true;
                }

                // The link and the image both get ProductID=<id>, and the SEO name follows as an
                // extra URL segment when the hidden field holds one.
                if (SEOname.Value != null && SEOname.Value != "")
                {
                    hylink2.NavigateUrl = Globals.NavigateURL(pageId, "",
                        new[]
                        {
                            "ProductID=" + ProdID.Value, SEOname.Value
                        });

                    ProductListPopImage.HRef = Globals.NavigateURL(pageId, "",
                        new[]
                        {
                            "ProductID=" + ProdID.Value, SEOname.Value
                        });
                }
                else
                {
                    hylink2.NavigateUrl = Globals.NavigateURL(pageId, "",
                        new[]
                        {
                            "ProductID=" + ProdID.Value
                        });

                    ProductListPopImage.HRef = Globals.NavigateURL(pageId, "",
                        new[]
                        {
                            "ProductID=" + ProdID.Value
                        });
                }

                //Thumb nail image
                var img = e.Item.FindControl("img") as HtmlImage;

                // Thumbnails are looked up under the portal's home directory in
                // ValvilioCart/Thumbnails; an empty ThumbnailImage uses the module's no-picture
                // image.
                if (img != null && !string.IsNullOrEmpty(Convert.ToString(DataBinder.Eval(dataItem, "ThumbnailImage"))))
                {
                    img.Src = PortalSettings.HomeDirectory + "ValvilioCart//Thumbnails//" +
                              Convert.ToString(DataBinder.Eval(dataItem, "ThumbnailImage"));
                }
                else
                {
                    img.Src = "~//DesktopModules//Valvilio.BuyNow//images/no_picture_small.jpg";
                }

                //Show / Hide Rating
                if (Convert.ToBoolean(ViewState["ShowRating"]))
                {
                    // The Gauge2 rating control is shown only when ShowRating was set on first
                    // load.
                    var Gauge2 = (Rating) e.Item.FindControl("Gauge2");
                    Gauge2.Visible = true;

                    var ProductReviewAvgInfo =
                        objValvilioController.GetProductReviewAvg(Convert.ToInt32(ProdID.Value));
                    if (ProductReviewAvgInfo != null)
                    {
                        // The rating starts at 0, and the average of stars over reviews replaces
                        // it only when both counts are positive, avoiding division by zero; for
                        // example, 12 stars over 3 reviews gives 4. When there is no review
                        // summary, the rating keeps its markup value.
                        Gauge2.CurrentRating = 0;
                        if (ProductReviewAvgInfo.TotalReviews > 0 && ProductReviewAvgInfo.TotalStars > 0)
                        {
                            Gauge2.CurrentRating = ProductReviewAvgInfo.TotalStars / ProductReviewAvgInfo.TotalReviews;
                        }
                    }
                }
            }
        }

        #endregion

        #region Get VAT Settings

        /// <summary>
        /// Copies the tax settings of the Valvilio.BuyNow module on the FPBuyNowPage tab into
        /// session for the price helpers. EUVATEnable is reset to false on every call so a mode
        /// switched off takes effect. Only the EUVAT and EUVATBYPRODUCT modes load the
        /// VAT-inclusive flag, the show option and the rate. GetModuleIdByName throws when that tab
        /// has no such module.
        /// </summary>
        private void GetEUVATSettings()
        {
            // EUVAT Settings
            var BuyNowPageTabID = Convert.ToInt32(Settings["FPBuyNowPage"]);
            var moduleName = "Valvilio.BuyNow";
            var buynowmoduleId = GetModuleIdByName(BuyNowPageTabID, moduleName);
            var objMC = new ModuleController();
            var objMI = objMC.GetModule(buynowmoduleId);

            var ds = objValvilioController.GetMyTabModuleSetting(objMI.TabModuleID, "ValvilioTax");
            var EUVATEnable = false;
            Session["EUVATEnable"] = EUVATEnable;

            if (ValvilioController.SettingValue(ds) == "EUVAT" ||
                ValvilioController.SettingValue(ds) == "EUVATBYPRODUCT")
            {
                EUVATEnable = true;
                Session["EUVATEnable"] = EUVATEnable;


                ds = objValvilioController.GetMyTabModuleSetting(objMI.TabModuleID, "EUVATInputPricesVATInc");
                var EUVATInputPricesVATInc = false;
                // An unparsable flag means input prices exclude VAT.
                bool.TryParse(ValvilioController.SettingValue(ds),
                    out EUVATInputPricesVATInc);
                Session["EUVATInputPricesVATInc"] = EUVATInputPricesVATInc;

                ds = objValvilioController.GetMyTabModuleSetting(objMI.TabModuleID, "EUVATPriceShowOption");
                var EUVATPriceShowOption = 0;
                // An unparsable show option becomes 0, which GetDisplayPrice turns into an empty
                // price text.
                int.TryParse(ValvilioController.SettingValue(ds),
                    out EUVATPriceShowOption);
                Session["EUVATPriceShowOption"] = EUVATPriceShowOption;

                ds = objValvilioController.GetMyTabModuleSetting(objMI.TabModuleID, "EUVATRate");
                decimal EUVATRate = 0;
                // The rate is parsed with the invariant culture, so "20.5" means twenty and a half
                // whatever the visitor's culture; an unparsable rate becomes 0.
                decimal.TryParse(ValvilioController.SettingValue(ds), NumberStyles.Float,
                    CultureInfo.InvariantCulture,
                    out EUVATRate);
                Session["EUVATRate"] = EUVATRate;
            }
        }

        #endregion

        #region Image Handling

        /// -----------------------------------------------------------------------------
        /// <summary>
        ///     Image method returns the correct image to use in the product catalog view.
        ///     If there is no ThumbnailImage set, load the 'no_picture' image instead
        /// </summary>
        /// <param name="img"></param>
        /// <param name="cat"></param>
        /// <param name="man"></param>
        /// -----------------------------------------------------------------------------

        public object Image(object img, object cat, object man)
        {
            if (Convert.ToString(img) != null)
            {
                img = PortalSettings.HomeDirectory + "ValvilioCart//Thumbnails//" + Convert.ToString(img);
            }
            else
            {
                img = PortalSettings.HomeDirectory + "~//DesktopModules//Valvilio.BuyNow//images/no_picture_small.jpg";
            }

            return img;
        }

        #endregion

        /// <summary>
        /// Returns true only when the key is non-empty, the setting exists and parses as a bool
        /// ("true" in any case); missing settings and text such as "yes" give false.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            var result = false;
            if (!string.IsNullOrEmpty(key) && Settings[key] != null)
            {
                bool.TryParse(Settings[key].ToString(), out result);
            }

            return result;
        }

        #region btnSelect_Onclick

        /// <summary>
        /// For a configured detail page, puts the row's product ID and quantity text in session and
        /// redirects there, passing the SEO name as a URL parameter when it is present. Without a
        /// configured page, no redirect happens; instead an onclick alert is attached to the button
        /// when the page renders.
        /// </summary>
        protected void btnSelect_Click(object sender, EventArgs e)
        {
            var pageId = -1;

            if (Settings["FPProductDetailPage"] != null && Settings["FPProductDetailPage"].ToString() != "" &&
                Settings["FPProductDetailPage"].ToString() != "<None Specified>")
            {
                pageId = Convert.ToInt32(Settings["FPProductDetailPage"]);
                // NamingContainer of a button inside the DataList is its DataListItem, which gives
                // access to the row's hidden fields.
                var theitem = (DataListItem) ((LinkButton) sender).NamingContainer;
                var ProdID = (HiddenField) theitem.FindControl("hndProductID");
                // This session ProductID is also the fallback binddtFeaturedProducts uses for
                // RelatedProducts when the query string has none.
                Session["ProductID"] = ProdID.Value;
                Session["Qty"] = ((TextBox) theitem.FindControl("txtQuantity")).Text;
                var SEOname = (HiddenField) theitem.FindControl("hndSEOURL");

                if (SEOname.Value != null && SEOname.Value != "")
                {
                    // Response.Redirect ends the current response, so no code after it runs.
                    Response.Redirect(Globals.NavigateURL(pageId, "",
                        new[]
                        {
                            SEOname.Value
                        }));
                }
                else
                {
                    Response.Redirect(Globals.NavigateURL(pageId));
                }
            }
            else
            {
                var lb = (LinkButton) sender;
                if (lb != null)
                {
                    lb.Attributes.Add("onclick", "javascript:return alert('Please configure the Product Details Page Name in the module settings.');");
                }
            }
        }

        #endregion

        #region btnProductList_Onclick

        /// <summary>
        /// Same flow as btnSelect_Click without storing the quantity: keeps the product ID in
        /// session and redirects to the detail page, or attaches a configuration alert to the link.
        /// </summary>
        protected void btnProductLink_Click(object sender, EventArgs e)
        {
            var pageId = -1;
            if (Settings["FPProductDetailPage"] != null && Settings["FPProductDetailPage"].ToString() != "" &&
                Settings["FPProductDetailPage"].ToString() != "<None Specified>")
            {
                pageId = Convert.ToInt32(Settings["FPProductDetailPage"]);
                var theitem = (DataListItem) ((LinkButton) sender).NamingContainer;
                var ProdID = (HiddenField) theitem.FindControl("hndProductID");
                Session["ProductID"] = ProdID.Value;
                var SEOname = (HiddenField) theitem.FindControl("hndSEOURL");

                if (SEOname.Value != null && SEOname.Value != "")
                {
                    Response.Redirect(Globals.NavigateURL(pageId, "",
                        new[]
                        {
                            SEOname.Value
                        }));
                }
                else
                {
                    Response.Redirect(Globals.NavigateURL(pageId));
                }
            }
            else
            {
                var lb = (LinkButton) sender;
                if (lb != null)
                {
                    lb.Attributes.Add("onclick", "javascript:return alert('Please configure the Product Details Page Name in the module settings.');");
                }
            }
        }

        #endregion

        #region btn_Click Event

        /// <summary>
        /// Same flow for an image button; the sender is cast to Control to reach its
        /// NamingContainer, and to ImageButton to attach the alert.
        /// </summary>
        protected void btnImage_Click(object sender, EventArgs e)
        {
            var pageId = -1;
            if (Settings["FPProductDetailPage"] != null && Settings["FPProductDetailPage"].ToString() != "" &&
                Settings["FPProductDetailPage"].ToString() != "<None Specified>")
            {
                pageId = Convert.ToInt32(Settings["FPProductDetailPage"]);
                var theitem = (DataListItem) ((Control) sender).NamingContainer;
                var ProdID = (HiddenField) theitem.FindControl("hndProductID");
                Session["ProductID"] = ProdID.Value;
                var SEOname = (HiddenField) theitem.FindControl("hndSEOURL");

                if (SEOname.Value != null && SEOname.Value != "")
                {
                    Response.Redirect(Globals.NavigateURL(pageId, "",
                        new[]
                        {
                            SEOname.Value
                        }));
                }
                else
                {
                    Response.Redirect(Globals.NavigateURL(pageId));
                }
            }
            else
            {
                var lb = (ImageButton) sender;
                if (lb != null)
                {
                    lb.Attributes.Add("onclick", "javascript:return alert('Please configure the Product Details Page Name in the module settings.');");
                }
            }
        }

        #endregion

        #region Add Product To Cart

        //Add To Cart
        protected void btnAddBasket_Click(object sender, EventArgs e)
        {
            // Shipping placeholders "TBD" and "Empty" are set only when the session lacks them, so
            // values set elsewhere are kept.
            if (Session["ShippingTotal"] == null)
            {
                Session["ShippingTotal"] = "TBD";
            }

            if (Session["ShippingAddress"] == null)
            {
                Session["ShippingAddress"] = "Empty";
            }

            _ProductList = (DataTable) Session["_ProductList"];

            // MakeCart runs before AddToCart, which reloads the table from session and appends to
            // it without a null check.
            if (_ProductList == null)
            {
                myCart1.MakeCart();
            }

            var howmanyCopies = 1;
            decimal latestprice = 0;
            var theitem = (DataListItem) ((LinkButton) sender).NamingContainer;
            TextBox txtAddQty = null;
            TextBox txtAddPrice = null;

            // Quantity and price come from txtQuantity and txtPrice only in the one-column layout;
            // with more columns the quantity stays 1 and the price box is txtPrice2.
            if (_productCatalogColumns == 1)
            {
                txtAddQty = (TextBox) theitem.FindControl("txtQuantity");
                txtAddPrice = (TextBox) theitem.FindControl("txtPrice");
                int.TryParse(txtAddQty.Text, out howmanyCopies);
            }
            else
            {
                txtAddPrice = (TextBox) theitem.FindControl("txtPrice2");
            }

            // An unparsable quantity (0 after TryParse) or a non-positive one becomes 1.
            if (howmanyCopies <= 0)
            {
                howmanyCopies = 1;
            }

            // Read again from settings because the field from first load is not kept across
            // postbacks.
            _hideQuantity = GetSettingsValue("HideQuantity");
            if (!_hideQuantity)
            {
                var minOrderQty = 0;
                var hndMinOrderQty = (HiddenField) theitem.FindControl("hndMinOrderQty");

                // An unparsable minimum becomes 0, so every quantity of at least 1 passes.
                int.TryParse(hndMinOrderQty.Value, out minOrderQty);

                if (howmanyCopies < minOrderQty)
                {
                    var lbl = (HyperLink) theitem.FindControl("hylink2");

                    //alert window
                    var sb = new StringBuilder();
                    // The product name from the row's link is escaped with JavaScriptStringEncode
                    // so quotes in it cannot break the alert string; nothing is added to the cart.
                    sb.Append("<script language='javascript'>");
                    sb.Append("alert('" + HttpUtility.JavaScriptStringEncode(lbl.Text) + " " +
                              Localization.GetString("MinOrderQty_Msg.Text", LocalResourceFile) + " " + minOrderQty + " " +
                              Localization.GetString("OrderQty_TryAgain_Msg.Text", LocalResourceFile) + "')");
                    sb.Append("</script>");
                    var cs = Page.ClientScript;
                    cs.RegisterStartupScript(GetType(), "something", sb.ToString());

                    return;
                }
                else
                {
                    //check if qty property is set on the product to enforce max
                    //order quantities...
                    var maxOrderQty = 0;
                    var hndMaxOrderQty = (HiddenField) theitem.FindControl("hndMaxOrderQty");
                    // 0 and -1 both mean no maximum; for example, with a maximum of 5, a quantity
                    // of 6 raises the alert and returns.
                    int.TryParse(hndMaxOrderQty.Value, out maxOrderQty);

                    if (maxOrderQty != -1 && maxOrderQty != 0 && howmanyCopies > maxOrderQty)
                    {
                        var lbl = (HyperLink) theitem.FindControl("hylink2");

                        //alert window
                        var sb = new StringBuilder();
                        sb.Append("<script language='javascript'>");
                        sb.Append("alert('" + HttpUtility.JavaScriptStringEncode(lbl.Text) + " " +
                                  Localization.GetString("MaxOrderQty_Msg.Text", LocalResourceFile) + " " + maxOrderQty + " " +
                                  Localization.GetString("OrderQty_TryAgain_Msg.Text", LocalResourceFile) + "')");
                        sb.Append("</script>");
                        var cs = Page.ClientScript;
                        cs.RegisterStartupScript(GetType(), "something", sb.ToString());

                        return;
                    }
                }
            }

            var hdProdID = (HiddenField) theitem.FindControl("hndProductID");
            var objProduct = new ProductsInfo();
            // The product record supplies the sale and list prices used below when user-entered
            // amounts are off.
            objProduct = objProdCon.GetProducts(Convert.ToInt32(hdProdID.Value));


            // Price order: the user's amount when allowed, else a positive sale price when
            // ShowSalePricesFP is on, else UnitCost. The typed amount uses the visitor's culture
            // and allows no sign or currency symbol, so "-5" or "$5" fails to parse and gives 0.
            if (_showUserEnteredAmount)
            {
                //Get the user inputed Price
                decimal.TryParse(txtAddPrice.Text,
                    NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite |
                    NumberStyles.AllowThousands | NumberStyles.AllowDecimalPoint,
                    CultureInfo.CurrentCulture, out latestprice);
            }
            else if (GetSettingsValue("ShowSalePricesFP") && objProduct.SalePrice > 0)
            {
                latestprice = objProduct.SalePrice;
            }
            else
            {
                latestprice = objProduct.UnitCost;
            }

            var objTempProduct = objProdCon.GetProducts(Convert.ToInt32(hdProdID.Value));
            // A positive BundleID adds the product as the head line and then each bundle part with
            // the same quantity and BundleID, marked required and in-bundle. Parts keep their own
            // unit cost unless UsePriPriceWght is set, which adds them at 0. Example: head 50.00,
            // parts 10.00 and 5.00, quantity 2 gives 130.00, or 100.00 with UsePriPriceWght.
            if (objTempProduct.BundleID > 0)
            {
                var objProductBundles = new ProductsController();
                var objBundleContent = new List<ProductBundleDetails>();

                objBundleContent = objProductBundles.GetProductBundleDetails(objTempProduct.BundleID);
                if (objBundleContent != null && objBundleContent.Count > 0)
                {
                    if (!objTempProduct.UsePriPriceWght)
                    {
                        AddToCart(Convert.ToInt32(hdProdID.Value), howmanyCopies, latestprice, false, objTempProduct.BundleID, false);

                        foreach (var b in objBundleContent)
                        {
                            AddToCart(b.ProductID, howmanyCopies, b.UnitCost, true, objTempProduct.BundleID, true);
                        }
                    }
                    else
                    {
                        AddToCart(Convert.ToInt32(hdProdID.Value), howmanyCopies, latestprice, false, objTempProduct.BundleID, false);

                        foreach (var b in objBundleContent)
                        {
                            AddToCart(b.ProductID, howmanyCopies, 0, true, objTempProduct.BundleID, true);
                        }
                    }
                }
                else
                {
                    // A bundle without items is added as the product alone.
                    AddToCart(Convert.ToInt32(hdProdID.Value), howmanyCopies, latestprice, false, 0, false);
                }
            }
            else
            {
                AddToCart(Convert.ToInt32(hdProdID.Value), howmanyCopies, latestprice, false, 0, false);
            }

            // With MiniCart on, the totals are computed as in AddToCart and the event is raised
            // only if a handler is attached; otherwise the visitor is redirected to the cart.
            if (GetSettingsValue("MiniCart"))
            {
                // raise event to load mini cart
                var args = new ModuleCommunicationEventArgs();
                _ProductList = (DataTable) Session["_ProductList"];

                decimal cartQuantity = 0;
                decimal lineTotal = 0;
                decimal cartTotal = 0;
                foreach (DataRow dr in _ProductList.Rows)
                {
                    // add up the quantity of each line item
                    cartQuantity += Convert.ToDecimal(dr["Quantity"]);
                    lineTotal = Convert.ToInt32(dr["Quantity"]) * Convert.ToDecimal(dr["UnitCost"]);
                    cartTotal += lineTotal;
                }

                args.Sender = "ProductList";
                args.Value = cartQuantity.ToString();
                args.Target = cartTotal.ToString("#0.00");

                ModuleCommunication?.Invoke(this, args);
            }
            else
            {
                //Get the optional BuyNowPage (Page Name)
                //get the shopping cart tab
                var BuyNowPageTabID = 0;
                // The hidden field's tab ID is tried first, then the FPBuyNowPage setting; the
                // redirect looks up the Valvilio.BuyNow module on that tab.
                int.TryParse(hdBuyNowTabID.Value, out BuyNowPageTabID);
                if (BuyNowPageTabID <= 0)
                {
                    int.TryParse(Settings["FPBuyNowPage"].ToString(), out BuyNowPageTabID);
                }

                //Redirect to the cart...
                var moduleName = "Valvilio.BuyNow";
                var viewControlKey = "Cart";
                // The Cart control key makes NavigateToOtherTabModuleViewControl pass only the
                // module ID, not a product.
                NavigateToOtherTabModuleViewControl(this, BuyNowPageTabID, moduleName, viewControlKey);
            }
        }

        //Add To Cart
        protected void IbAddtoCart_Click(object sender, EventArgs e)
        {
            // Prepares the same session placeholders and empty cart as btnAddBasket_Click but adds
            // nothing.
            if (Session["ShippingTotal"] == null)
            {
                Session["ShippingTotal"] = "TBD";
            }

            if (Session["ShippingAddress"] == null)
            {
                Session["ShippingAddress"] = "Empty";
            }

            _ProductList = (DataTable) Session["_ProductList"];

            if (_ProductList == null)
            {
                myCart1.MakeCart();
            }

            _ProductList = (DataTable) Session["_ProductList"];

            // EditUrl("Cart") opens the Cart control key of this module, not of the BuyNow module.
            Response.Redirect(EditUrl("Cart"));
        }

        /// <summary>
        /// Returns the main price text for EU VAT mode. If prices include VAT, the gross price is
        /// the base and the net price is base divided by (100 + rate) / 100; otherwise the gross
        /// price is base times (1 + rate / 100) and the net price is the base. Example at rate 20:
        /// an inclusive 120 gives net 100, an exclusive 100 gives gross 120.
        /// </summary>
        private string GetDisplayPrice(decimal productBasePrice, double productTaxRate)
        {
            // The session casts need GetEUVATSettings to have run in an EU VAT mode; ItemCreated
            // calls this only when EUVATEnable is true, which guarantees the keys.
            var EUVATRate = (decimal) Session["EUVATRate"];
            decimal outputPrice = 0;
            decimal priceWithoutVAT = 0;

            // The BuyNow module and its tax mode are looked up again for every row, the same way
            // GetEUVATSettings does.
            var BuyNowPageTabID = Convert.ToInt32(Settings["FPBuyNowPage"]);
            var moduleName = "Valvilio.BuyNow";
            var buynowmoduleId = GetModuleIdByName(BuyNowPageTabID, moduleName);
            var objMC = new ModuleController();
            var objMI = objMC.GetModule(buynowmoduleId);
            var dsX = objValvilioController.GetMyTabModuleSetting(objMI.TabModuleID, "ValvilioTax");

            // In EUVATBYPRODUCT mode the row's own rate replaces the store rate, including 0 when
            // the product has no positive rate.
            if (dsX.Tables[0].Rows[0]["SettingValue"].ToString() == "EUVATBYPRODUCT")
            {
                EUVATRate = (decimal) productTaxRate;
            }

            if ((bool) Session["EUVATInputPricesVATInc"])
            {
                outputPrice = productBasePrice;
                priceWithoutVAT = productBasePrice / ((new decimal(100) + EUVATRate) / new decimal(100));
            }
            else
            {
                outputPrice = productBasePrice + productBasePrice * (EUVATRate / new decimal(100));
                priceWithoutVAT = productBasePrice;
            }

            // Option 1 shows the gross price, options 2 and 3 the net price, and any other value
            // an empty string.
            switch ((int) Session["EUVATPriceShowOption"])
            {
                case 1:
                    return outputPrice.ToString("C", GetMyCurrency());
                case 2:
                    return priceWithoutVAT.ToString("C", GetMyCurrency());
                case 3:
                    return priceWithoutVAT.ToString("C", GetMyCurrency());
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns the VAT-inclusive line used only with show option 3, inserting the gross price
        /// into the localized VATIncLabel.Text pattern; any other option gives an empty string,
        /// which ItemCreated hides. Example at rate 20: an exclusive base of 50 inserts 60 in
        /// currency format.
        /// </summary>
        private string GetDisplayPriceIncVAT(decimal productBasePrice, double productTaxRate)
        {
            var EUVATRate = (decimal) Session["EUVATRate"];
            decimal outputPrice = 0;

            if ((int) Session["EUVATPriceShowOption"] != 3)
            {
                return "";
            }

            var BuyNowPageTabID = Convert.ToInt32(Settings["FPBuyNowPage"]);
            var moduleName = "Valvilio.BuyNow";
            var buynowmoduleId = GetModuleIdByName(BuyNowPageTabID, moduleName);
            var objMC = new ModuleController();
            var objMI = objMC.GetModule(buynowmoduleId);
            var dsX = objValvilioController.GetMyTabModuleSetting(objMI.TabModuleID, "ValvilioTax");

            if (dsX.Tables[0].Rows[0]["SettingValue"].ToString() == "EUVATBYPRODUCT")
            {
                EUVATRate = (decimal) productTaxRate;
            }

            // When input prices already include VAT, the base price is the gross price unchanged.
            if ((bool) Session["EUVATInputPricesVATInc"])
            {
                outputPrice = productBasePrice;
            }
            else
            {
                outputPrice = productBasePrice + productBasePrice * (EUVATRate / new decimal(100));
            }

            return string.Format(
                Localization.GetString("VATIncLabel.Text", LocalResourceFile),
                outputPrice.ToString("C", GetMyCurrency()));
        }

        #endregion

        /// <summary>
        /// Redirects to a control key of the named module on another tab, adding mid=&lt;module
        /// id&gt;. For "Cart" only that parameter is passed; for any other key the session
        /// FProductID is added as ProductID, so that key must be set. GetModuleIdByName throws when
        /// the tab lacks the module.
        /// </summary>
        public void NavigateToOtherTabModuleViewControl(PortalModuleBase currentModuleInstance, int tabId, string moduleName,
            string controlKey)
        {
            var desModuleId = GetModuleIdByName(tabId, moduleName);
            var param = string.Format("mid={0}", desModuleId);
            if (controlKey == "Cart") //if we're navigating to the cart, just open the cart...
            {
                currentModuleInstance.Page.Response.Redirect(Globals.NavigateURL(tabId, controlKey, param));
            }
            else //otherwise pass the current product along...
            {
                var ProdID = Session["FProductID"].ToString();
                currentModuleInstance.Page.Response.Redirect(Globals.NavigateURL(tabId, controlKey, param, "ProductID", ProdID));
            }
        }

        /// <summary>
        /// Returns the ID of the first module on the tab whose name matches regardless of case and
        /// is not deleted. When none matches, it throws ApplicationException, so callers fail the
        /// request rather than using a default.
        /// </summary>
        public int GetModuleIdByName(int tabId, string moduleName)
        {
            var controller = new ModuleController();
            var allTabModules = controller.GetTabModules(tabId);
            var tabModuleValues = allTabModules.Values;
            foreach (var tabModule in tabModuleValues)
            {
                if (string.Compare(tabModule.ModuleName, moduleName, true) == 0 && !tabModule.IsDeleted)
                {
                    return tabModule.ModuleID;
                }
            }

            throw new ApplicationException(
                string.Format("Can't get ModuleId for given module name '{0}'", moduleName));
        }

        /// <summary>
        /// Looks up a tab by name within the portal and throws ApplicationException when no tab has
        /// that name.
        /// </summary>
        public int GetTabIdByTabName(int portalId, string tabName)
        {
            var tabContentController = new TabController();
            var tabContent = tabContentController.GetTabByName(tabName, portalId);
            if (tabContent != null)
            {
                return tabContent.TabID;
            }

            throw new ApplicationException(
                string.Format("Can't get TabId for given Portalid={0} and TabName='{1}'", portalId, tabName));
        }

        public void NavigateToCurrentModuleViewControl(PortalModuleBase currentModuleInstance, string controlKey)
        {
            var tabId = currentModuleInstance.TabId;
            // The tab comes from the given module instance, but mid is this control's ModuleId.
            var param = string.Format("mid={0}", ModuleId); // extra parameter if need
            currentModuleInstance.Page.Response.Redirect(Globals.NavigateURL(tabId, controlKey, param));
        }

        /// <summary>
        /// Returns the format cached in session by Page_Load; when no store settings were found it
        /// is null, and ToString("C", null) then uses the current culture.
        /// </summary>
        public NumberFormatInfo GetMyCurrency()
        {
            return (NumberFormatInfo) Session["CurrencyFormat"];
        }
    }
}
