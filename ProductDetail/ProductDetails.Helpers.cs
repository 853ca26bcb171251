/*
 * Renders and handles the product detail view and adds products to the session cart.
 * Related-product rows get their thumbnail and either an add-to-cart or a select button.
 * ShowCartPage and AddToCartRelated add a product, and for a bundle its items, to the cart
 * DataTable kept in Session["_ProductList"], then persist it through myCart1. VAT display prices
 * are built from values that GetEUVATSettings stores in session. The remaining helpers resolve
 * image paths, register gallery and popup scripts, read module settings, and navigate to the cart
 * module's pages on the tab held in hdBuyNowTabID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using DotNetNuke;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Users;
using DotNetNuke.Services.Log.EventLog;
using System.Collections.Generic;
using System.Globalization;
using Valvilio.DNN.Modules.BuyNow;

using System.Data.SqlTypes;
using System.Reflection;

namespace Valvilio.DNN.Modules.ProductDetail
{
    public partial class ProductDetails : DotNetNuke.Entities.Modules.PortalModuleBase
    {

        // Class Variables
        EventLogController objEventLog = new EventLogController();
        /// <summary>
        /// Two ProductsController instances are kept. The variant and price code uses this one,
        /// while the cart-adding and related-product code uses objProdCon.
        /// </summary>
        ProductsController objProCon = new ProductsController();
        private ProductsController objProdCon = new ProductsController();
        private ValvilioController objValvilioController = new ValvilioController();
        private RegistrationController rc = new RegistrationController();
        /// <summary>
        /// Used by GetPrice to apply a role-based percentage discount when the discount mode is
        /// ProductDiscountPercent.
        /// </summary>
        private MyQtyDiscount qtyDiscount = new MyQtyDiscount();
        /// <summary>
        /// Creates the session cart table (MakeCart) and the cart attributes table
        /// (MakeCartAttributes), and persists cart rows through SaveToCartTable.
        /// </summary>
        MyCart myCart1 = new MyCart();
        /// <summary>
        /// Reads settings stored against the cart module's tab and performs navigation to that
        /// module's named pages.
        /// </summary>
        MyToolBox scToolBox = new MyToolBox();
        //

        protected void dtRelatedProducts_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            // Only real data rows carry a product. Header, footer and separator items are skipped,
            // because DataItem would not hold product fields there.
            if ((e.Item.ItemType == ListItemType.AlternatingItem) || (e.Item.ItemType == ListItemType.Item))
            {
                object obj = e.Item.DataItem;

                // GetProductVariants returns one table per variant group, so any table at all
                // means the product has options the shopper must choose.
                DataSet ds = objProdCon.GetProductVariants(Convert.ToInt32(DataBinder.Eval(obj, "ProductID")));

                HtmlContainerControl _ibAddToCart2Container = e.Item.FindControl("ibAddToCart2Container") as HtmlContainerControl;
                HtmlContainerControl _ibSelect2Container = e.Item.FindControl("ibSelect2Container") as HtmlContainerControl;
                LinkButton _lbSelect2 = e.Item.FindControl("hylink2") as LinkButton;

                bool HasVariants = false;
                if (ds.Tables.Count > 0)
                {
                    HasVariants = true;
                }
                // A product with variants shows the select link instead of direct add-to-cart, so
                // its options can be picked on the detail page first.
                _ibAddToCart2Container.Visible = !HasVariants;
                _ibSelect2Container.Visible = HasVariants;

                // HideAddToCart in ViewState hides add-to-cart for every row regardless of
                // variants. The select container keeps the visibility set just above.
                if (Convert.ToBoolean(ViewState["HideAddToCart"]) == true)
                {
                    _ibAddToCart2Container.Visible = false;
                }
 
                ImageButton image1 = e.Item.FindControl("img") as ImageButton;
                // A non-empty ThumbnailImage is loaded from the portal's thumbnails folder under
                // the home directory. Otherwise the small placeholder picture is shown.
                if (image1 != null && !string.IsNullOrEmpty(Convert.ToString(DataBinder.Eval(obj, "ThumbnailImage"))))
                {
                    image1.ImageUrl = PortalSettings.HomeDirectory + "ValvilioCart//Thumbnails//" +
                        Convert.ToString(DataBinder.Eval(obj, "ThumbnailImage"));
                }
                else
                    image1.ImageUrl = "~//DesktopModules//Valvilio.BuyNow//images/no_picture_small.jpg";

            }
        }

        private void ShowProductDetailsPage(string myPID)
        {
                // The product ID goes into session so that, after the redirect back to this same
                // tab, the module knows which product to display. Response.Redirect ends the
                // current request here.
                Session["ProductID"] = myPID;
                Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
        }

        private void ShowCartPage(string myPID)
        {

            // The shipping total and address markers are set only when absent, so values already
            // in the session are kept.
            if (Session["ShippingTotal"] == null)
            {
                Session["ShippingTotal"] = "TBD";
            }

            if (Session["ShippingAddress"] == null)
            {
                Session["ShippingAddress"] = "Empty";
            }

            // If the session holds no cart table yet, MakeCart creates one before any line is
            // added.
            _ProductList = (DataTable)Session["_ProductList"];
            if (_ProductList == null)
            {
                //create the cart
                myCart1.MakeCart();
            }


            // This path always adds a quantity of one. No quantity control is read here.
            int Quantity = 1;
            decimal price = 0;

            if (Quantity <= 0)
            {
                Quantity = 1;
            }

            ProductsInfo pi = new ProductsInfo();
            pi = objProdCon.GetProducts(Convert.ToInt32(myPID));
            // In user-entered-amount mode, the price comes from txtPrice. Unparseable text leaves
            // 0, and a negative entry is clamped to 0. Otherwise the product's UnitCost is used.
            if (_showUserEnteredAmount)
            {
                decimal.TryParse(txtPrice.Text, out price);
                if (price < 0)
                {
                    price = 0;
                }
            }
            else
            {
                price = pi.UnitCost;
            }

            ProductsInfo product = objProdCon.GetProducts(Convert.ToInt32(myPID));
            // A product with a BundleID adds itself plus every bundle item, all tagged with that
            // BundleID. The items are marked required and inBundle, so they share the main line's
            // MasterBundleID.
            if (product.BundleID > 0)
            {
                ProductsController objProdbundle = new ProductsController();
                List<ProductBundleDetails> pbd = new List<ProductBundleDetails>();
                pbd = objProdbundle.GetProductBundleDetails(product.BundleID);
                if (pbd != null && pbd.Count > 0)
                {
                    // When UsePriPriceWght is false, the package total is the main price plus each
                    // item's own UnitCost. For example, 10 plus items at 3 and 4 gives 17. When
                    // true, the items go in at 0, so the main price alone is the total.
                    if (product.UsePriPriceWght == false)
                    {
                        //package total = sum of bundle items possibly with user input
                        AddToCartRelated(Convert.ToInt32(myPID), Quantity, price, false, product.BundleID, false, "", "");
                        foreach (ProductBundleDetails p in pbd)
                        {
                            AddToCartRelated(p.ProductID, Quantity, p.UnitCost, true, product.BundleID, true, "", "");
                        }
                    }
                    else
                    {
                        //package total = main item user input/ main item standard price
                        AddToCartRelated(Convert.ToInt32(myPID), Quantity, price, false, product.BundleID, false, "", "");
                        foreach (ProductBundleDetails p in pbd)
                        {
                            //add up the bundleiotems exluding main product.
                            AddToCartRelated(p.ProductID, Quantity, 0, true, product.BundleID, true, "", "");
                        }
                    }
                }
                else
                {
                    //a bundle without items is added as the product alone
                    AddToCartRelated(Convert.ToInt32(myPID), Quantity, price, false, 0, false, "", "");
                }
            }
            else
            {
                AddToCartRelated(Convert.ToInt32(myPID), Quantity, price, false, 0, false, "", "");
            }

            // hdBuyNowTabID must hold integer text for the cart module's tab, otherwise
            // Convert.ToInt32 throws before navigation.
            int myTabID = Convert.ToInt32(hdBuyNowTabID.Value);
            string myBuyNowModule = "Valvilio.BuyNow";
            string myPage = "Cart";

            scToolBox.NavigateToPage(this, myTabID, myBuyNowModule, myPage);

        }

        /// <summary>
        /// Adds one cart line to the session cart table, or merges into an existing line. The table
        /// is re-read from session here rather than passed in. After the change it is stored back
        /// in session and persisted with SaveToCartTable. matrixDesc and matrixSku, when non-empty,
        /// override the displayed name suffix and the SKU.
        /// </summary>
        protected void AddToCartRelated(int ProductID, decimal Quantity, decimal price, bool isRequired, int bundleID, bool inBundle, string matrixDesc, string matrixSku)
        {

            bool ProductFound = false;
            int MasterBundleID = 0;

            //Read Cart Items from either session or database
            _ProductList = (DataTable)Session["_ProductList"];

            //Change quantity if product found
            //Add product to the datatable if item does not exist
            if (_ProductList != null)
            {
                // Every row is checked with no early exit, so if several rows match, each one is
                // updated.
                if (_ProductList.Rows.Count > 0)
                {
                    //loop through the items in the cart to see if product already exists
                    for (int i = 0; i < _ProductList.Rows.Count; i++)
                    {
                        objDR = _ProductList.Rows[i];

                        // Rows marked Deleted are skipped, because reading their fields throws
                        // DeletedRowInaccessibleException.
                        if (objDR.RowState != DataRowState.Deleted)
                        {
                            int TempCartLineItemNum = 0;
                            if (Session["CartLineItemNum"] != null)
                            {
                                TempCartLineItemNum = (int)Session["CartLineItemNum"];
                            }
                            // A line is the same item only when ProductID, BundleID and IsRequired
                            // all match. The same product standalone and inside a bundle therefore
                            // stays on separate lines.
                            if (Convert.ToInt32(objDR["ProductID"]) == ProductID && Convert.ToInt32(objDR["BundleID"]) == bundleID && Convert.ToBoolean(objDR["IsRequired"]) == isRequired)
                            {
                                objDR.BeginEdit();
                                // Quantity accumulates and unit cost is replaced by the latest
                                // price. For example, 2 in the cart plus 1 added at 9.50 gives 3
                                // at 9.50. AcceptChanges then commits the edit.
                                objDR["Quantity"] = Convert.ToDecimal(objDR["Quantity"]) + Quantity;
                                objDR["UnitCost"] = price;
                                objDR.EndEdit();
                                objDR.AcceptChanges();
                                ProductFound = true;
                            }
                        }
                    }
                }
            }

            // When no line matched, a new row is built with product data looked up fresh by
            // ProductID, while the unit cost is the price passed in.
            if (ProductFound == false)
            {
                //create a new datarow
                objDR = _ProductList.NewRow();

                //add data to the new datarow
                objDR["ProductID"] = ProductID;
                objDR["Quantity"] = Quantity;

                ProductsInfo pi = new ProductsInfo();
                pi = objProdCon.GetProducts(ProductID);

                objDR["Manufacturer"] = pi.Manufacturer.ToString();
                objDR["ModelName"] = pi.ModelName.ToString();
                objDR["UnitCost"] = price;
                objDR["MemberPrice"] = pi.MemberPrice;
                objDR["QuantityOnHand"] = pi.QuantityOnHand;
                objDR["Weight"] = pi.Weight;                
                // An empty matrixDesc keeps the plain model name. Otherwise the name becomes
                // "Model - desc". An empty matrixSku falls back to ModelNumber.
                if (matrixDesc == "")
                {
                    objDR["ProductName"] = pi.ModelName;
                }
                else
                {
                    objDR["ProductName"] = pi.ModelName + " - " + matrixDesc;
                }
                if (matrixSku == "")
                {
                    objDR["ProductSKU"] = pi.ModelNumber;
                }
                else
                {
                    objDR["ProductSKU"] = matrixSku;
                }
                objDR["IsRequired"] = isRequired;
                objDR["BundleID"] = bundleID;
                objDR["Recurring"] = pi.Recurring;
                objDR["AddDnnRole"] = pi.AddDnnRole.ToString();
                objDR["RoleExpireDays"] = pi.RoleExpireDays.ToString();
                objDR["RemoveDnnRole"] = pi.RemoveDnnRole.ToString();
                objDR["RequireLogin"] = pi.RequireLogin;
                objDR["UsePriPriceWght"] = pi.UsePriPriceWght;               
                objDR["TaxExempt"] = pi.TaxExempt;
                objDR["ShipCodes"] = pi.ShipCodes;
                objDR["ShipText"] = pi.ShipText;
                objDR["ShipCost"] = pi.ShipCost;
                objDR["PriceClass"] = pi.PriceClass;
                objDR["VariantCost"] = 0;
                objDR["ExcludeVariantRecur"] = false;
                objDR["ImageName"] = pi.ThumbnailImage;

                // A tax rate of zero or below is stored as 0.
                if (pi.TaxRate > 0)
                {
                    objDR["TaxRate"] = pi.TaxRate;
                }
                else
                {
                    objDR["TaxRate"] = 0;
                }

                // MasterBundleID links bundle items to their main line through the session counter
                // CartLineItemNum. A main line takes counter+1, and bundle items reuse the current
                // counter. For example, with the counter at 3, a bundle's main product gets 4 and
                // its two items both get 4.
                if (inBundle)
                {
                    //bundle for similar products colour,sizes, sets etc
                    //allow  user to add to cart but do not ask for input
                    //we need to also make unit cost 0 for 'related' products and user enters all value on the main product
                    //we need to set unit costs like recurring cost .

                    int TempCartLineItemNum = 0;
                    if (Session["CartLineItemNum"] != null)
                    {
                        TempCartLineItemNum = (int)Session["CartLineItemNum"];
                    }
                    objDR["MasterBundleID"] = TempCartLineItemNum;
                    MasterBundleID = TempCartLineItemNum;
                }
                else
                {
                    int TempCartLineItemNum = 0;
                    if (Session["CartLineItemNum"] != null)
                    {
                        TempCartLineItemNum = (int)Session["CartLineItemNum"];
                    }
                    objDR["MasterBundleID"] = TempCartLineItemNum + 1;
                    MasterBundleID = TempCartLineItemNum + 1;
                    //if bundle - it will hold the masterbundleid

                }

                // The counter is written back after each new line, so the next main product gets
                // the next number. Bundle items write back the same value.
                Session["CartLineItemNum"] = MasterBundleID;

                _ProductList.Rows.Add(objDR);
            }

            Session["_ProductList"] = _ProductList;
            // The updated table goes back into session and is then persisted. Both happen even
            // when only a quantity changed.
            myCart1.SaveToCartTable(_ProductList);

        }

        /// <summary>
        /// Returns the price string shown in lblPrice under VAT rules. It needs the session values
        /// from GetEUVATSettings; a missing EUVATRate, EUVATInputPricesVATInc or
        /// EUVATPriceShowOption makes the unboxing cast throw. It returns an empty string for any
        /// unknown show option.
        /// </summary>
        private string GetDisplayPrice(decimal productBasePrice, double productTaxRate)
        {
            decimal VATRate = (decimal)Session["EUVATRate"];
            decimal basevprice = 0;
            decimal VATExcPrice = 0;
            int myTabID = Convert.ToInt32(hdBuyNowTabID.Value);
            string EUVATcon = scToolBox.GetValvilioSettingString(myTabID, "ValvilioTax");
            // In per-product mode, the product's own rate replaces the global rate, and a negative
            // product rate becomes 0.
            if (EUVATcon == "EUVATBYPRODUCT")
            {
                if (productTaxRate >= 0)
                {
                    VATRate = (decimal)productTaxRate;
                }
                else
                {
                    VATRate = 0;
                }
            }
            // When entered prices already include VAT, the exclusive price is derived by division.
            // For example, 120 at 20% gives 120 / 1.2 = 100. Otherwise VAT is added: 100 + 100 ×
            // 0.20 = 120.
            if ((bool)Session["EUVATInputPricesVATInc"])
            {
                basevprice = productBasePrice;
                VATExcPrice = productBasePrice / (((100 + VATRate) / 100));
            }
            else
            {
                basevprice = productBasePrice + (productBasePrice * (VATRate / 100));
                VATExcPrice = productBasePrice;
            }
            // Both ShowPriceVATExc and ShowPriceVATIncLabel show the exclusive price here. In the
            // label option, GetDisplayPriceIncVAT supplies the inclusive figure separately.
            switch ((int)Session["EUVATPriceShowOption"])
            {
                case (int)VATPriceShowOption.ShowPriceVATInc:
                       return basevprice.ToString("C", GetMyCurrency());
                case (int)VATPriceShowOption.ShowPriceVATExc:
                case (int)VATPriceShowOption.ShowPriceVATIncLabel:                  
                    return VATExcPrice.ToString("C", GetMyCurrency());
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns the localized VAT-inclusive label text. It only does so in the
        /// ShowPriceVATIncLabel option; every other option gets an empty string, which callers use
        /// to keep lblEUVATIncPrice hidden.
        /// </summary>
        private string GetDisplayPriceIncVAT(decimal productBasePrice, double productTaxRate)
        {
            decimal VATRate = (decimal)Session["EUVATRate"];
            decimal basevprice = 0;
            if ((int)Session["EUVATPriceShowOption"] != (int)VATPriceShowOption.ShowPriceVATIncLabel)
            {
                return "";
            }
            int myTabID = Convert.ToInt32(hdBuyNowTabID.Value);
            string EUVATcon = scToolBox.GetValvilioSettingString(myTabID, "ValvilioTax");
            if (EUVATcon == "EUVATBYPRODUCT")
            {
                VATRate = (decimal)productTaxRate;
            }
            if ((bool)Session["EUVATInputPricesVATInc"])
            {
                basevprice = productBasePrice;
                decimal VATExcPrice = productBasePrice / (((100 + VATRate) / 100));
            }
            else
            {
                basevprice = productBasePrice + (productBasePrice * (VATRate / 100));
            }

            // The VATIncLabel.Text resource is used as a format string, with the inclusive price
            // formatted by the session currency as its first argument.
            return string.Format(DotNetNuke.Services.Localization.Localization.GetString("VATIncLabel.Text", LocalResourceFile),basevprice.ToString("C", GetMyCurrency()));

        }
        /// <summary>
        /// Stores the VAT settings of the cart module's tab in session, for the display-price
        /// methods to read.
        /// </summary>
        private void GetEUVATSettings()
        {
            bool EUVATEnable = false;
            // EUVATEnable is reset to false first, so a previous request's true value never
            // survives when VAT is off. The other VAT keys are written only when VAT is on.
            Session["EUVATEnable"] = EUVATEnable;
            int myTabID = Convert.ToInt32(hdBuyNowTabID.Value);
            string EUVATcon = scToolBox.GetValvilioSettingString(myTabID, "ValvilioTax");
            if ((EUVATcon == "EUVAT") || (EUVATcon == "EUVATBYPRODUCT"))
            {
                EUVATEnable = true;
                Session["EUVATEnable"] = EUVATEnable;
                Session["EUVATInputPricesVATInc"] = scToolBox.GetSCSettingBool(myTabID, "EUVATInputPricesVATInc");
                int thisval = 0;
                int.TryParse(scToolBox.GetValvilioSettingString(myTabID, "EUVATPriceShowOption"), out thisval);
                Session["EUVATPriceShowOption"] = thisval;
                decimal thisdecval = 0;
                // The rate is parsed with the invariant culture, so "20.5" reads the same in any
                // site locale. Unparseable text stores 0, just as an unparseable show option
                // stores 0.
                decimal.TryParse(scToolBox.GetValvilioSettingString(myTabID, "EUVATRate"),
                    NumberStyles.Float, CultureInfo.InvariantCulture, out thisdecval);
                Session["EUVATRate"] = thisdecval;
            }
        }

        /// <summary>
        /// Returns to the product matrix page when a matrix category was last browsed. Otherwise it
        /// goes to the cart module's tab.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {

            if (Session["sLastMatrixCatID"] != null)
            {
                string myBuyNowModule = "Valvilio.BuyNow";
                string myPage = "ProductMatrix";
                scToolBox.NavigateToPage(this, Convert.ToInt32(hdBuyNowTabID.Value), myBuyNowModule, myPage);
            }
            else
            {
                Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(Convert.ToInt32(hdBuyNowTabID.Value)));
            }
        }

        protected void btnViewCart_Click(object sender, EventArgs e)
        {
            // Here the shipping total is always reset to the TBD marker, unlike ShowCartPage,
            // which keeps an existing value.
            Session["ShippingTotal"] = "TBD";
            if (Session["ShippingAddress"] == null)
            {
                Session["ShippingAddress"] = "Empty";
            }

            _ProductList = (DataTable)Session["_ProductList"];
            if (_ProductList == null)
            {
                //create the cart
                myCart1.MakeCart();
            }
     
            _ProductList = (DataTable)Session["_ProductList"];

            string myBuyNowModule = "Valvilio.BuyNow";
            string myPage = "Cart";

            scToolBox.NavigateToPage(this, Convert.ToInt32(hdBuyNowTabID.Value), myBuyNowModule, myPage);
  
        }

        /// <summary>
        /// we want to add thumbnail hovers and header section links before the page is rendered
        /// </summary>

        private void LoadGalleryEffects()
        {
            // Adds the stylesheet and scripts for the chosen PDImageGallery setting. Any value
            // other than Zoom or LightBox adds nothing, and the link created before the switch is
            // never added to the header.
            string path = Page.ResolveUrl("~/");

            HtmlLink _cssLink = new HtmlLink();
            _cssLink.Attributes["rel"] = "stylesheet";
            _cssLink.Attributes["type"] = "text/css";

            string ProductGallery = "";
            if (Settings["PDImageGallery"] != null)
            {
                ProductGallery = Settings["PDImageGallery"].ToString();
            }
            switch (ProductGallery)
            {
                case "Zoom":
                    _cssLink = new HtmlLink();
                    _cssLink.Href = path + "DesktopModules/Valvilio.BuyNow/css/jqzoom.css";
                    _cssLink.Attributes["rel"] = "stylesheet";
                    _cssLink.Attributes["type"] = "text/css";
                    Page.Header.Controls.Add(_cssLink);
                    DotNetNuke.Framework.jQuery.RequestRegistration();
                    // Each plugin script include is registered under its file name only once per
                    // page, even if this runs again. jQuery itself is requested through the
                    // platform.
                    if (!Page.ClientScript.IsClientScriptIncludeRegistered("jqzoom.pack.1.0.1.js"))
                    {
                        Page.ClientScript.RegisterClientScriptInclude("jqzoom.pack.1.0.1.js", ResolveClientUrl(path + "DesktopModules/Valvilio.BuyNow/js/jqzoom.pack.1.0.1.js"));
                    }
                    break;
                case "LightBox":
                    _cssLink = new HtmlLink();
                    _cssLink.Href = path + "DesktopModules/Valvilio.BuyNow/css/jquery.fancybox-1.3.4.css";
                    _cssLink.Attributes["rel"] = "stylesheet";
                    _cssLink.Attributes["type"] = "text/css";
                    _cssLink.Attributes["media"] = "screen";
                    Page.Header.Controls.Add(_cssLink);
                    DotNetNuke.Framework.jQuery.RequestRegistration();
                    if (!Page.ClientScript.IsClientScriptIncludeRegistered("jquery.fancybox-1.3.4.pack.js"))
                    {
                        Page.ClientScript.RegisterClientScriptInclude("jquery.fancybox-1.3.4.pack.js", ResolveClientUrl(path + "DesktopModules/Valvilio.BuyNow/js/jquery.fancybox-1.3.4.pack.js"));
                    }
                    break;
            }

        }

        /// <summary>
        /// Resolves a product image URL. Null or empty names fall back to the large placeholder.
        /// When the cart module's tab is set to ChildPortal sharing, the image is read from the
        /// master portal's folder.
        /// </summary>
        public string Image(string img, string masterPortalID)
        {
            if ((img != null) && (img != "") && (img != string.Empty))
            {
                int mybuynowTabID = 0;
                if (Settings["PDBuyNowPage"] != null)
                {
                    int.TryParse(Settings["PDBuyNowPage"].ToString(), out mybuynowTabID);
                }

                if (scToolBox.GetValvilioSettingString(mybuynowTabID, "PortalSharing") == "ChildPortal")
                {
                    string path = PortalSettings.HomeDirectory;
                    // Cuts the home directory just after the last "/{PortalId}/" occurrence's
                    // leading slash. For example, "/Portals/5/" with PortalId 5 becomes
                    // "/Portals/", and masterPortalID "0" then gives "/Portals/0/...".
                    int startIndex = path.LastIndexOf("/" + this.PortalId.ToString() + "/") + 1;
                    path = path.Remove(startIndex, path.Length - startIndex);
                    return path + masterPortalID + "/ValvilioCart//Images//" + img;
                }
                else
                {
                    return PortalSettings.HomeDirectory + "ValvilioCart/Images/" + img;
                }
            }
            // Null or empty names reach this line and return the large placeholder picture.
            img = "~//DesktopModules/Valvilio.BuyNow/images/no_picture_large.jpg";
            return img;

        }

        /// <summary>
        /// Convert.ToString on a string returns it unchanged, so a null name is returned as null.
        /// Any other name, even an empty one, is prefixed with the variants folder.
        /// </summary>
        public string ImageVariant(string img, int cat, string man)
        {
            if (Convert.ToString(img) != null)
            {
                img = PortalSettings.HomeDirectory + "ValvilioCart//Variants//" + img;

            }
            return img;
        }

        protected override void OnInit(EventArgs e)
        {
            // get a reference to the current script manager instance
            ScriptManager scriptManager = ScriptManager.GetCurrent(Page);

            // if an AJAX enabled page then set the child update panel to always update
            // otherwise set the child update panel to conditional update

            if (scriptManager != null)
            {
                // Only AJAX pages with a ScriptManager are changed. Below major version 6 the
                // panel always updates; from 6 on it updates conditionally.
                int major;
                SafeDNNVersion(out major);
                if (major < 6)
                {
                    UpdatePanel1.UpdateMode = UpdatePanelUpdateMode.Always;
                }
                else
                {
                    UpdatePanel1.UpdateMode = UpdatePanelUpdateMode.Conditional;
                }
            }

            // The panel mode is set before base.OnInit runs.
            base.OnInit(e);
        }

        /// <summary>
        /// Reads the major version from the assembly that defines DotNetNuke.Common.Globals. It
        /// returns false with major set to 0 when no version is available; OnInit ignores the
        /// result, so 0 selects Always mode.
        /// </summary>
        internal static bool SafeDNNVersion(out int major)
        {
            var globalsAssembly = Assembly.GetAssembly(typeof(DotNetNuke.Common.Globals));
            Version version = globalsAssembly.GetName().Version;

            if (version != null)
            {
                major = version.Major;
                return true;
            }

            major = 0;

            return false;
        }

        private string GetValvilioSettingString(string key)
        {
            // Reads a cart module setting for the tab in hdBuyNowTabID, converted with
            // ValvilioTools.ConvertToInteger rather than Convert.ToInt32.
            return scToolBox.GetValvilioSettingString(ValvilioTools.ConvertToInteger(hdBuyNowTabID.Value), key);
        }

        protected Control GetControlThatCausedPostBack(Page page)
        {
            Control control = null;


            // __EVENTTARGET is filled by client-side __doPostBack, as used by link buttons and
            // auto-postback controls. Submit buttons leave it empty and post their own name
            // instead, hence the form scan.
            string ctrlname = page.Request.Params.Get("__EVENTTARGET");
            if (ctrlname != null && ctrlname != String.Empty)
            {
                control = page.FindControl(ctrlname);
            }
            else
            {
                // if __EVENTTARGET is null, the control is a button type and we need to
                // iterate over the form collection to find it

                foreach (string ctl in page.Request.Form)
                {
                    Control c;
                    c = page.FindControl(ctl);

                    // The first form key that resolves to a Button or ImageButton wins. When
                    // nothing matches, null is returned.
                    if (c is System.Web.UI.WebControls.Button || c is System.Web.UI.WebControls.ImageButton)
                    {
                        control = c;
                        break;
                    }
                }
            }
            return control;

        }

        protected void txtQuantity_TextChanged(object src, EventArgs e)
        {
            // The quantity discount is only recalculated in ProductDiscounts mode. A non-numeric
            // quantity is passed as 0.
            if (hdValvilioDiscounts.Value == "ProductDiscounts")
            {
                MyQtyDiscount qtyDiscount = new MyQtyDiscount();
                decimal currentPrice = GetPrice();
                decimal quantity;
                decimal.TryParse(txtQuantity.Text, out quantity);
                // The discount is applied to the full variant-adjusted price from GetPrice, not to
                // the product's base cost.
                decimal discountedPrice = qtyDiscount.GetProductQtyDiscount(productid, quantity, System.Convert.ToDecimal(currentPrice));
                if ((Session["EUVATEnable"] != null) && (bool)Session["EUVATEnable"])
                {
                    lblPrice.Text = GetDisplayPrice(discountedPrice, GetProductTaxRate());
                    lblEUVATIncPrice.Text = GetDisplayPriceIncVAT(discountedPrice, GetProductTaxRate());
                    if (lblEUVATIncPrice.Text != "")
                    {
                        lblEUVATIncPrice.Visible = true;
                    }
                }
                else
                {
                    lblPrice.Text = discountedPrice.ToString("C", GetMyCurrency());
                }
            }
        }

        public DotNetNuke.Framework.CDefault BasePage
        {
            get
            {
                // A direct cast, so this throws InvalidCastException when the hosting page is not
                // a CDefault.
                return (DotNetNuke.Framework.CDefault)base.Page;
            }
        }

        public void bPopupLoadJQuery()
        {
            DotNetNuke.Framework.jQuery.RequestRegistration();
            string path = Page.ResolveUrl("~/");

            // Load jQuery bPopup js if not loaded
            if (!Page.ClientScript.IsClientScriptIncludeRegistered("jquery.bpopup-0.5.1.min.js"))
            {
                // The bPopup include is registered once. A script tag for the same file is also
                // added to the header on every call.
                Page.ClientScript.RegisterClientScriptInclude("jquery.bpopup-0.5.1.min.js", ResolveClientUrl(path + "DesktopModules/Valvilio.BuyNow/js/jquery.bpopup-0.5.1.min.js"));
            }
            HtmlGenericControl _jsLink5 = new HtmlGenericControl("script");
            _jsLink5.Attributes.Add("type", "text/javascript");
            _jsLink5.Attributes.Add("src", path + "DesktopModules/Valvilio.BuyNow/js/jquery.bpopup-0.5.1.min.js");
            Page.Header.Controls.Add(_jsLink5);
            // Scroll position is kept across postbacks for the whole page.
            Parent.Page.MaintainScrollPositionOnPostBack = true;

        }

        /// <summary>
        /// A missing key, an empty key or a value that bool.TryParse rejects all give false. "True"
        /// and "true" give true.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            bool retValue = false;
            if ((!string.IsNullOrEmpty(key)) && (Settings[key] != null))
            {
                bool.TryParse(Settings[key].ToString(), out retValue);
            }
            return retValue;
        }

        public NumberFormatInfo GetMyCurrency()
        {
            // Returns the currency format stored in session, or null if none was stored.
            // ToString("C", null) then formats with the current culture.
            return (NumberFormatInfo)Session["CurrencyFormat"];
        }

        private void SetAffiliateId()
        {
            string AffiliateId = string.Empty;
            // The AffiliateId query value is copied into session only when present, so an earlier
            // value is kept on pages without it.
            if (Request.QueryString["AffiliateId"] != null)
            {
                Session.Add("AffiliateId", Request.QueryString["AffiliateId"]);
            }
        }


        /// <summary>
        /// function to find occurences of a string inside another string
        /// useful for parsing data from a page
        /// </summary>
        private int FindOccurence(string substr)
        {
            // Counts non-overlapping occurrences in the form collection's string form by removing
            // them and dividing the length lost. For example, "a=1&b=1&c=2" with "=1" loses 4
            // characters, so 4 / 2 = 2. substr must be non-empty, since its length is the divisor.
            string remainder = Request.Form.ToString();
            return (remainder.Length - remainder.Replace(substr, "").Length) / substr.Length;

        }

        protected void ibEditProduct_Click(object sender, EventArgs e)
        {
            // Opens the cart module's AddProducts page on its tab.
            int myTabID = Convert.ToInt32(hdBuyNowTabID.Value);
            string myBuyNowModule = "Valvilio.BuyNow";
            string myPage = "AddProducts";
            scToolBox.NavigateToPage(this, myTabID, myBuyNowModule, myPage);
        }

        protected void lkMan_Click(object sender, EventArgs e)
        {

        }

    }
}
