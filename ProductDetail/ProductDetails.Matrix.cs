/*
 * Formats the SKU matrix of a product detail page and adds matrix items to the shopping cart; the
 * matrix is a DataList whose items each hold ten fixed slots. For each bound item,
 * dtProductslist_ItemDataBound works through the ten slots, turning each raw price label into a
 * discounted currency string and hiding empty slots. HideAddToCartMatrix and ShowQtyOnHandMatrix
 * then apply their module settings to all ten slots. Adding an item either goes straight to
 * AddToCartMatrix or first opens a popup whose button reloads the item from the hidden field
 * hdMatrixItemID. AddToCartMatrix and AddToCartMatrix2 share the cart DataTable and a running line
 * number through Session["_ProductList"] and Session["CartLineItemNum"]. Related products are
 * bound separately, and dtRelatedProducts_ItemCreated sets price, VAT, SKU and quantity visibility
 * on each of their items.
 */
using System;
using DotNetNuke;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Localization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Valvilio.DNN.Modules.BuyNow;
using System.Web.UI.HtmlControls;
using WebControls = System.Web.UI.WebControls;

namespace Valvilio.DNN.Modules.ProductDetail
{
    public partial class ProductDetails : PortalModuleBase
    {
        /// <summary>
        /// Runs once for each item of the matrix list. Slots 1 and 2 behave differently from slots
        /// 3 to 10. When a slot 1 or 2 SKU is empty, only its add-to-cart container is hidden, and
        /// the HideSkuMatrix setting hides its SKU row whether or not a SKU exists. When a slot 3
        /// to 10 SKU is empty, the whole placeholder cell is hidden, so its SKU row is only hidden
        /// when a SKU is present.
        /// </summary>
        protected void dtProductslist_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            System.Web.UI.WebControls.Label MyLabel;
            System.Web.UI.HtmlControls.HtmlContainerControl MyControl;
            System.Web.UI.HtmlControls.HtmlTableRow MyTableRow;
            System.Web.UI.WebControls.PlaceHolder MyTablePlaceHolder;

            // Header, footer and separator items hold no slot controls, and FindControl would
            // return null for them, so only data items are processed.
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                // The setting is read once and reused for all ten slots.
                bool hideSkuMatrix = GetSettingsValue("HideSkuMatrix");

                // The same variable is reused for the SKU label of every slot. An empty text means
                // the slot holds no matrix item for this row.
                System.Web.UI.WebControls.Label lblSku1 = e.Item.FindControl("lblSku1") as System.Web.UI.WebControls.Label;
                if (lblSku1.Text == null || lblSku1.Text == "")
                {
                    // In slot 1 the price cell stays visible and only the button container is
                    // hidden. FindControl results are dereferenced directly, so the item template
                    // must contain every control named here.
                    MyControl = e.Item.FindControl("ibAddToCart1Container") as System.Web.UI.HtmlControls.HtmlContainerControl;
                    MyControl.Visible = false;
                }
                else
                {
                    MyLabel = e.Item.FindControl("lblPrice1") as System.Web.UI.WebControls.Label;
                    // The label still holds the bound raw value at this point, which
                    // Convert.ToDecimal parses with the current culture. For example, "12.50"
                    // becomes 12.50m. Text that is not numeric throws a FormatException and stops
                    // binding of the list.
                    decimal matrixPrice = System.Convert.ToDecimal(MyLabel.Text);
                    // The discount applies only when the hidden field holds exactly
                    // "ProductDiscountPercent". Any other value leaves the listed price unchanged.
                    if (hdValvilioDiscounts.Value == "ProductDiscountPercent")
                    {
                        // The price is replaced by the value that the discount helper returns for
                        // the page's productid. Every slot of the same product is passed the same
                        // productid.
                        matrixPrice = qtyDiscount.GetProductDiscountPercentByRoleMatrix(productid, matrixPrice);
                    }
                    // The formatted string overwrites the raw number, using the "C" format and the
                    // provider returned by GetMyCurrency.
                    MyLabel.Text = matrixPrice.ToString("C", GetMyCurrency());
                }

                // This runs after both SKU branches, so row 1 is hidden even when the slot is
                // empty.
                if (hideSkuMatrix)
                {
                    MyTableRow = e.Item.FindControl("trSku1") as System.Web.UI.HtmlControls.HtmlTableRow;
                    MyTableRow.Visible = false;
                }

                // Slot 2 repeats the slot 1 steps, except that its price can be shown through the
                // EU VAT display.
                lblSku1 = e.Item.FindControl("lblSku2") as System.Web.UI.WebControls.Label;
                if (lblSku1.Text == null || lblSku1.Text == "")
                {
                    MyControl = e.Item.FindControl("ibAddToCart2Container") as System.Web.UI.HtmlControls.HtmlContainerControl;
                    MyControl.Visible = false;
                }
                else
                {
                    MyLabel = e.Item.FindControl("lblPrice2") as System.Web.UI.WebControls.Label;
                    decimal matrixPrice = System.Convert.ToDecimal(MyLabel.Text);
                    if (hdValvilioDiscounts.Value == "ProductDiscountPercent")
                    {
                        matrixPrice = qtyDiscount.GetProductDiscountPercentByRoleMatrix(productid, matrixPrice);
                    }

                    // The null check must come before the unboxing cast, because casting a missing
                    // session value to bool would throw.
                    if (Session["EUVATEnable"] != null && (bool)Session["EUVATEnable"] == true)
                    {
                        // When EU VAT is enabled, the discounted price and the product tax rate go
                        // to GetDisplayPrice instead of plain currency formatting.
                        MyLabel.Text = GetDisplayPrice(matrixPrice, GetProductTaxRate());
                    }
                    else
                    {
                        MyLabel.Text = matrixPrice.ToString("C", GetMyCurrency());
                    }
                }

                // As in slot 1, the SKU row is hidden whether or not the slot has a SKU.
                if (hideSkuMatrix)
                {
                    MyTableRow = e.Item.FindControl("trSku2") as System.Web.UI.HtmlControls.HtmlTableRow;
                    MyTableRow.Visible = false;
                }

                // From slot 3 onward, an empty SKU hides the whole placeholder cell, including
                // price and button, instead of only the add-to-cart container.
                lblSku1 = e.Item.FindControl("lblSku3") as System.Web.UI.WebControls.Label;
                if (lblSku1.Text == null || lblSku1.Text == "")
                {
                    MyTablePlaceHolder = e.Item.FindControl("phCell3") as System.Web.UI.WebControls.PlaceHolder;
                    MyTablePlaceHolder.Visible = false;
                }
                else
                {
                    // This is reached only for a filled slot. An empty slot is already hidden
                    // through its placeholder, so its row needs no separate hiding.
                    if (hideSkuMatrix)
                    {
                        MyTableRow = e.Item.FindControl("trSku3") as System.Web.UI.HtmlControls.HtmlTableRow;
                        MyTableRow.Visible = false;
                    }

                    // The price is parsed, discounted and formatted exactly as in slot 1.
                    MyLabel = e.Item.FindControl("lblPrice3") as System.Web.UI.WebControls.Label;
                    decimal matrixPrice = System.Convert.ToDecimal(MyLabel.Text);
                    if (hdValvilioDiscounts.Value == "ProductDiscountPercent")
                    {
                        matrixPrice = qtyDiscount.GetProductDiscountPercentByRoleMatrix(productid, matrixPrice);
                    }
                    MyLabel.Text = matrixPrice.ToString("C", GetMyCurrency());
                }

                // Slot 4 follows the same pattern as slot 3.
                lblSku1 = e.Item.FindControl("lblSku4") as System.Web.UI.WebControls.Label;
                if (lblSku1.Text == null || lblSku1.Text == "")
                {
                    MyTablePlaceHolder = e.Item.FindControl("phCell4") as System.Web.UI.WebControls.PlaceHolder;
                    MyTablePlaceHolder.Visible = false;
                }
                else
                {
                    if (hideSkuMatrix)
                    {
                        MyTableRow = e.Item.FindControl("trSku4") as System.Web.UI.HtmlControls.HtmlTableRow;
                        MyTableRow.Visible = false;
                    }
                    MyLabel = e.Item.FindControl("lblPrice4") as System.Web.UI.WebControls.Label;
                    decimal matrixPrice = System.Convert.ToDecimal(MyLabel.Text);
                    if (hdValvilioDiscounts.Value == "ProductDiscountPercent")
                    {
                        matrixPrice = qtyDiscount.GetProductDiscountPercentByRoleMatrix(productid, matrixPrice);
                    }
                    MyLabel.Text = matrixPrice.ToString("C", GetMyCurrency());
                }

                // Slot 5 follows the same pattern as slot 3.
                lblSku1 = e.Item.FindControl("lblSku5") as System.Web.UI.WebControls.Label;
                if (lblSku1.Text == null || lblSku1.Text == "")
                {
                    MyTablePlaceHolder = e.Item.FindControl("phCell5") as System.Web.UI.WebControls.PlaceHolder;
                    MyTablePlaceHolder.Visible = false;
                }
                else
                {
                    if (hideSkuMatrix)
                    {
                        MyTableRow = e.Item.FindControl("trSku5") as System.Web.UI.HtmlControls.HtmlTableRow;
                        MyTableRow.Visible = false;
                    }

                    MyLabel = e.Item.FindControl("lblPrice5") as System.Web.UI.WebControls.Label;
                    decimal matrixPrice = System.Convert.ToDecimal(MyLabel.Text);
                    if (hdValvilioDiscounts.Value == "ProductDiscountPercent")
                    {
                        matrixPrice = qtyDiscount.GetProductDiscountPercentByRoleMatrix(productid, matrixPrice);
                    }
                    MyLabel.Text = matrixPrice.ToString("C", GetMyCurrency());
                }

                // Slot 6 follows the same pattern as slot 3.
                lblSku1 = e.Item.FindControl("lblSku6") as System.Web.UI.WebControls.Label;
                if (lblSku1.Text == null || lblSku1.Text == "")
                {
                    MyTablePlaceHolder = e.Item.FindControl("phCell6") as System.Web.UI.WebControls.PlaceHolder;
                    MyTablePlaceHolder.Visible = false;
                }
                else
                {
                    if (hideSkuMatrix)
                    {
                        MyTableRow = e.Item.FindControl("trSku6") as System.Web.UI.HtmlControls.HtmlTableRow;
                        MyTableRow.Visible = false;
                    }

                    MyLabel = e.Item.FindControl("lblPrice6") as System.Web.UI.WebControls.Label;
                    decimal matrixPrice = System.Convert.ToDecimal(MyLabel.Text);
                    if (hdValvilioDiscounts.Value == "ProductDiscountPercent")
                    {
                        matrixPrice = qtyDiscount.GetProductDiscountPercentByRoleMatrix(productid, matrixPrice);
                    }
                    MyLabel.Text = matrixPrice.ToString("C", GetMyCurrency());
                }

                // Slot 7 follows the same pattern as slot 3.
                lblSku1 = e.Item.FindControl("lblSku7") as System.Web.UI.WebControls.Label;
                if (lblSku1.Text == null || lblSku1.Text == "")
                {
                    MyTablePlaceHolder = e.Item.FindControl("phCell7") as System.Web.UI.WebControls.PlaceHolder;
                    MyTablePlaceHolder.Visible = false;
                }
                else
                {
                    if (hideSkuMatrix)
                    {
                        MyTableRow = e.Item.FindControl("trSku7") as System.Web.UI.HtmlControls.HtmlTableRow;
                        MyTableRow.Visible = false;
                    }

                    MyLabel = e.Item.FindControl("lblPrice7") as System.Web.UI.WebControls.Label;
                    decimal matrixPrice = System.Convert.ToDecimal(MyLabel.Text);
                    if (hdValvilioDiscounts.Value == "ProductDiscountPercent")
                    {
                        matrixPrice = qtyDiscount.GetProductDiscountPercentByRoleMatrix(productid, matrixPrice);
                    }
                    MyLabel.Text = matrixPrice.ToString("C", GetMyCurrency());
                }

                // Slot 8 follows the same pattern as slot 3.
                lblSku1 = e.Item.FindControl("lblSku8") as System.Web.UI.WebControls.Label;
                if (lblSku1.Text == null || lblSku1.Text == "")
                {
                    MyTablePlaceHolder = e.Item.FindControl("phCell8") as System.Web.UI.WebControls.PlaceHolder;
                    MyTablePlaceHolder.Visible = false;
                }
                else
                {
                    if (hideSkuMatrix)
                    {
                        MyTableRow = e.Item.FindControl("trSku8") as System.Web.UI.HtmlControls.HtmlTableRow;
                        MyTableRow.Visible = false;
                    }

                    MyLabel = e.Item.FindControl("lblPrice8") as System.Web.UI.WebControls.Label;
                    decimal matrixPrice = System.Convert.ToDecimal(MyLabel.Text);
                    if (hdValvilioDiscounts.Value == "ProductDiscountPercent")
                    {
                        matrixPrice = qtyDiscount.GetProductDiscountPercentByRoleMatrix(productid, matrixPrice);
                    }
                    MyLabel.Text = matrixPrice.ToString("C", GetMyCurrency());
                }

                // Slot 9 follows the same pattern as slot 3.
                lblSku1 = e.Item.FindControl("lblSku9") as System.Web.UI.WebControls.Label;
                if (lblSku1.Text == null || lblSku1.Text == "")
                {
                    MyTablePlaceHolder = e.Item.FindControl("phCell9") as System.Web.UI.WebControls.PlaceHolder;
                    MyTablePlaceHolder.Visible = false;
                }
                else
                {
                    if (hideSkuMatrix)
                    {
                        MyTableRow = e.Item.FindControl("trSku9") as System.Web.UI.HtmlControls.HtmlTableRow;
                        MyTableRow.Visible = false;
                    }

                    MyLabel = e.Item.FindControl("lblPrice9") as System.Web.UI.WebControls.Label;
                    decimal matrixPrice = System.Convert.ToDecimal(MyLabel.Text);
                    if (hdValvilioDiscounts.Value == "ProductDiscountPercent")
                    {
                        matrixPrice = qtyDiscount.GetProductDiscountPercentByRoleMatrix(productid, matrixPrice);
                    }
                    MyLabel.Text = matrixPrice.ToString("C", GetMyCurrency());
                }

                // Slot 10 is the last slot. The template therefore provides at most ten matrix
                // entries per list item.
                lblSku1 = e.Item.FindControl("lblSku10") as System.Web.UI.WebControls.Label;
                if (lblSku1.Text == null || lblSku1.Text == "")
                {
                    MyTablePlaceHolder = e.Item.FindControl("phCell10") as System.Web.UI.WebControls.PlaceHolder;
                    MyTablePlaceHolder.Visible = false;
                }
                else
                {
                    if (hideSkuMatrix)
                    {
                        MyTableRow = e.Item.FindControl("trSku10") as System.Web.UI.HtmlControls.HtmlTableRow;
                        MyTableRow.Visible = false;
                    }

                    MyLabel = e.Item.FindControl("lblPrice10") as System.Web.UI.WebControls.Label;
                    decimal matrixPrice = System.Convert.ToDecimal(MyLabel.Text);
                    if (hdValvilioDiscounts.Value == "ProductDiscountPercent")
                    {
                        matrixPrice = qtyDiscount.GetProductDiscountPercentByRoleMatrix(productid, matrixPrice);
                    }
                    MyLabel.Text = matrixPrice.ToString("C", GetMyCurrency());
                }


                // These calls run after the slot loop, so the HideAddToCartMatrix setting can hide
                // containers that the SKU checks left visible. Quantity rows are handled last.
                HideAddToCartMatrix(e);
                ShowQtyOnHandMatrix(e);
            }
        }

        /// <summary>
        /// When the ShowQOHMatrix setting is on, every one of the ten quantity-on-hand rows is made
        /// visible and given the same localized caption. When the setting is off, the rows keep
        /// whatever visibility the template gives them. All twenty controls are dereferenced
        /// without null checks.
        /// </summary>
        private void ShowQtyOnHandMatrix(DataListItemEventArgs e)
        {
            if (GetSettingsValue("ShowQOHMatrix"))
            {
                // The caption is looked up once in the control's local resource file and reused
                // for all ten labels.
                string myQtyAvailString = DotNetNuke.Services.Localization.Localization.GetString("QtyAvailMatrix.Text", this.LocalResourceFile);

                // The row is made visible even for slots whose placeholder cell was hidden, but it
                // stays unseen inside the hidden placeholder.
                System.Web.UI.HtmlControls.HtmlTableRow MyTableRow = e.Item.FindControl("trQOH1") as System.Web.UI.HtmlControls.HtmlTableRow;
                MyTableRow.Visible = true;
                Label MyLabel = e.Item.FindControl("lblQOH1") as Label;
                MyLabel.Text = myQtyAvailString;

                MyTableRow = e.Item.FindControl("trQOH2") as System.Web.UI.HtmlControls.HtmlTableRow;
                MyTableRow.Visible = true;
                MyLabel = e.Item.FindControl("lblQOH2") as Label;
                MyLabel.Text = myQtyAvailString;

                MyTableRow = e.Item.FindControl("trQOH3") as System.Web.UI.HtmlControls.HtmlTableRow;
                MyTableRow.Visible = true;
                MyLabel = e.Item.FindControl("lblQOH3") as Label;
                MyLabel.Text = myQtyAvailString;

                MyTableRow = e.Item.FindControl("trQOH4") as System.Web.UI.HtmlControls.HtmlTableRow;
                MyTableRow.Visible = true;
                MyLabel = e.Item.FindControl("lblQOH4") as Label;
                MyLabel.Text = myQtyAvailString;

                MyTableRow = e.Item.FindControl("trQOH5") as System.Web.UI.HtmlControls.HtmlTableRow;
                MyTableRow.Visible = true;
                MyLabel = e.Item.FindControl("lblQOH5") as Label;
                MyLabel.Text = myQtyAvailString;

                MyTableRow = e.Item.FindControl("trQOH6") as System.Web.UI.HtmlControls.HtmlTableRow;
                MyTableRow.Visible = true;
                MyLabel = e.Item.FindControl("lblQOH6") as Label;
                MyLabel.Text = myQtyAvailString;

                MyTableRow = e.Item.FindControl("trQOH7") as System.Web.UI.HtmlControls.HtmlTableRow;
                MyTableRow.Visible = true;
                MyLabel = e.Item.FindControl("lblQOH7") as Label;
                MyLabel.Text = myQtyAvailString;

                MyTableRow = e.Item.FindControl("trQOH8") as System.Web.UI.HtmlControls.HtmlTableRow;
                MyTableRow.Visible = true;
                MyLabel = e.Item.FindControl("lblQOH8") as Label;
                MyLabel.Text = myQtyAvailString;

                MyTableRow = e.Item.FindControl("trQOH9") as System.Web.UI.HtmlControls.HtmlTableRow;
                MyTableRow.Visible = true;
                MyLabel = e.Item.FindControl("lblQOH9") as Label;
                MyLabel.Text = myQtyAvailString;

                MyTableRow = e.Item.FindControl("trQOH10") as System.Web.UI.HtmlControls.HtmlTableRow;
                MyTableRow.Visible = true;
                MyLabel = e.Item.FindControl("lblQOH10") as Label;
                MyLabel.Text = myQtyAvailString;
            }
        }

        /// <summary>
        /// Runs for each matrix item after the price formatting. Containers that are already hidden
        /// stay hidden, so applying this to every slot is harmless.
        /// </summary>
        private void HideAddToCartMatrix(DataListItemEventArgs e)
        {
            // This hides the "ADD TO CART" string in each row of the data grid
            if (GetSettingsValue("HideAddToCartMatrix"))
            {
                // All ten containers are hidden when the setting is on. Nothing here makes a
                // container visible again.
                System.Web.UI.HtmlControls.HtmlContainerControl MyControl = e.Item.FindControl("ibAddToCart1Container") as System.Web.UI.HtmlControls.HtmlContainerControl;
                MyControl.Visible = false;

                MyControl = e.Item.FindControl("ibAddToCart2Container") as System.Web.UI.HtmlControls.HtmlContainerControl;
                MyControl.Visible = false;

                MyControl = e.Item.FindControl("ibAddToCart3Container") as System.Web.UI.HtmlControls.HtmlContainerControl;
                MyControl.Visible = false;

                MyControl = e.Item.FindControl("ibAddToCart4Container") as System.Web.UI.HtmlControls.HtmlContainerControl;
                MyControl.Visible = false;

                MyControl = e.Item.FindControl("ibAddToCart5Container") as System.Web.UI.HtmlControls.HtmlContainerControl;
                MyControl.Visible = false;

                MyControl = e.Item.FindControl("ibAddToCart6Container") as System.Web.UI.HtmlControls.HtmlContainerControl;
                MyControl.Visible = false;

                MyControl = e.Item.FindControl("ibAddToCart7Container") as System.Web.UI.HtmlControls.HtmlContainerControl;
                MyControl.Visible = false;

                MyControl = e.Item.FindControl("ibAddToCart8Container") as System.Web.UI.HtmlControls.HtmlContainerControl;
                MyControl.Visible = false;

                MyControl = e.Item.FindControl("ibAddToCart9Container") as System.Web.UI.HtmlControls.HtmlContainerControl;
                MyControl.Visible = false;

                MyControl = e.Item.FindControl("ibAddToCart10Container") as System.Web.UI.HtmlControls.HtmlContainerControl;
                MyControl.Visible = false;
            }
        }

        /// <summary>
        /// Loads the matrix item whose id is passed as text, applies the role discount, and then
        /// either fills the popup or adds one unit to the cart. Convert.ToInt32 throws if the id is
        /// not numeric.
        /// </summary>
        private void AddToMiniCartFromTab(string myMatrixItemID)
        {
            // bPopupLoadJQuery is called before either branch, so it runs whether or not the popup
            // is enabled.
            bPopupLoadJQuery();
            // The new instance is replaced at once by the item that GetVMatrixItem returns.
            VMatrixItemInfo objInfo = new VMatrixItemInfo();
            objInfo = objProdCon.GetVMatrixItem(System.Convert.ToInt32(myMatrixItemID));

            if (hdValvilioDiscounts.Value == "ProductDiscountPercent")
            {
                objInfo.Price = qtyDiscount.GetProductDiscountPercentByRoleMatrix(productid, objInfo.Price);
                // The discounted price is written with plain ToString, without currency
                // formatting, unlike the popup price below.
                lblMemberPrice.Text = objInfo.Price.ToString();
            }

            if (GetSettingsValue("EnablePopup"))
            {
                System.Web.UI.ClientScriptManager cs = this.Page.ClientScript;
                // The startup script is keyed by this control's type and the key "load", so it is
                // registered at most once per page render and opens the popup when the page loads.
                cs.RegisterStartupScript(GetType(), "load", "<script type=\"text/javascript\">\nshowPayPopup();\n</script>");
                popupImage.ImageUrl = Image1.ImageUrl;
                // The DefaultCountry setting must be a valid region name, or the RegionInfo
                // constructor throws an ArgumentException. For "US", ISOCurrencySymbol is "USD"
                // and is appended after the formatted price.
                System.Globalization.RegionInfo myRegion = new System.Globalization.RegionInfo(GetValvilioSettingString("DefaultCountry"));
                lblPricePopup.Text = objInfo.Price.ToString("C", GetMyCurrency()) + " " + myRegion.ISOCurrencySymbol;
                lblUOMPopup.Text = objInfo.UOM;
                lblQOHPopup.Text = objInfo.QtyOnHand.ToString();
                lblDescPopup.Text = objInfo.Description;
                lblNotesPopup.Text = objInfo.Notes;
                // The matrix item id is kept in a hidden field because the popup's add button
                // posts back as a separate request. ibAddToCartPopup_Click reads the id from this
                // field.
                hdMatrixItemID.Value = objInfo.MatrixItemID.ToString();
            }
            else
            {
                // Without the popup, the quantity is always 1.
                AddToCartMatrix(objInfo, 1);
            }
        }

        /// <summary>
        /// Handles the popup's add button. TryParse leaves PopupQty at 0 when the text is empty or
        /// not numeric, so those inputs, and any quantity of zero or less, add nothing.
        /// </summary>
        protected void ibAddToCartPopup_Click(object sender, EventArgs e)
        {
            int PopupQty = 0;
            Int32.TryParse(hdPopupQty.Value, out PopupQty);

            if (PopupQty > 0)
            {
                VMatrixItemInfo objInfo = new VMatrixItemInfo();
                // The item and its price are reloaded from the database by id instead of being
                // taken from the popup labels. The discount is then applied again in the same way
                // as on the first click.
                objInfo = objProdCon.GetVMatrixItem(System.Convert.ToInt32(hdMatrixItemID.Value));

                if (hdValvilioDiscounts.Value == "ProductDiscountPercent")
                {
                    objInfo.Price = qtyDiscount.GetProductDiscountPercentByRoleMatrix(productid, objInfo.Price);
                }
                AddToCartMatrix(objInfo, PopupQty);
            }
        }

        /// <summary>
        /// Adds a matrix item to the session cart and then shows the cart. Missing shipping values
        /// get default placeholder strings first. The cart row itself is written only when the
        /// mini-cart click flag is set.
        /// </summary>
        private void AddToCartMatrix(VMatrixItemInfo info, int qtyPopup)
        {
            if (Session["ShippingTotal"] == null)
            {
                Session["ShippingTotal"] = "TBD";
            }
            if (Session["ShippingAddress"] == null)
            {
                Session["ShippingAddress"] = "Empty";
            }

            // The cart DataTable lives in session. If it is absent, MakeCart is asked to create
            // one before rows are added.
            _ProductList = (DataTable)Session["_ProductList"];

            // Make a new cart if there isn't one
            if (_ProductList == null)
            {
                myCart1.MakeCart();
            }

            decimal price = 0;
            price = info.Price;

            // The string comparison is case-sensitive, so only the exact value "True" adds a row.
            // Any other value goes straight to the cart display without changing the cart.
            // Session["ProductID"] is converted with Convert.ToInt32, which yields 0 for a null
            // session value.
            if (hdAddMiniCartClick.Value == "True")
            {
                // ProductID, Quantity, Price, IsRequired, BundleID, InBundle
                AddToCartMatrix2(System.Convert.ToInt32(Session["ProductID"]), qtyPopup, price, false, 0, false, info.Description, info.Sku);
            }

            // Check if we should use the mini cart or the main module
            string myMiniCart = "";
            // A missing PDMiniCart setting leaves the string empty, which selects the redirect
            // branch below.
            if (Settings["PDMiniCart"] != null)
            {
                myMiniCart = Settings["PDMiniCart"].ToString();
            }

            // Load the MiniCart if that's what we are using
            if (myMiniCart == "ShowBuiltinMiniCart" || myMiniCart == "UseMiniCartModule")
            {
                // Both mini-cart modes are passed to LoadMiniCart, which receives the chosen mode
                // text.
                LoadMiniCart(myMiniCart);
            }
            else
            {
                // Add to the buy now module/cart here
                int myCartTab = System.Convert.ToInt32(hdBuyNowTabID.Value);
                string myParent = "Valvilio.BuyNow";
                string myChild = "Cart";
                // Redirects to the Valvilio.BuyNow Cart control on the tab held in the hidden
                // field. Convert.ToInt32 throws if that field is not numeric.
                scToolBox.NavigateToPage(this, myCartTab, myParent, myChild);
            }
        }

        /// <summary>
        /// Adds a quantity of a matrix SKU to the session cart table, or merges it into a row that
        /// already has that SKU. The table is re-read from session, so it must already exist. The
        /// method ends by writing the table back to session and saving it through myCart1, whether
        /// a row was updated or added.
        /// </summary>
        protected void AddToCartMatrix2(int ProductID, decimal Quantity, decimal price, bool isRequired, int bundleID, bool inBundle, string matrixDesc, string matrixSku)
        {
            bool updated = false;
            int myLineNum = 0;

            _ProductList = (DataTable)Session["_ProductList"];

            // Check to see if there are any items in the table.  If so, add them.
            if (_ProductList != null)
            {
                // check to see if we are adding a product that we already have and just need to update the quantity
                if (_ProductList.Rows.Count > 0)
                {
                    // The loop does not stop at the first match, so every non-deleted row with the
                    // same SKU gets the added quantity and the new price.
                    for (int i = 0; i < _ProductList.Rows.Count; i++)
                    {
                        objDR = _ProductList.Rows[i];
                        // Rows marked as deleted are still in the Rows collection, and reading
                        // their values would throw, so they are skipped.
                        if (objDR.RowState != DataRowState.Deleted)
                        {
                            if (Session["CartLineItemNum"] != null)
                            {
                                int mBundleID = (int)Session["CartLineItemNum"];
                            }
                            // This is an exact, case-sensitive string comparison. An empty
                            // matrixSku matches only rows whose stored SKU is also empty.
                            if (objDR["ProductSku"].ToString() == matrixSku)
                            {
                                objDR.BeginEdit();
                                // For example, a row with quantity 2 and an added quantity of 3
                                // ends with quantity 5. UnitCost is replaced by the latest price
                                // rather than averaged.
                                objDR["Quantity"] = Convert.ToDecimal(objDR["Quantity"]) + Quantity;

                                // need to update the price
                                objDR["UnitCost"] = price;

                                objDR.EndEdit();
                                // AcceptChanges commits the edit at once, so the row's RowState
                                // returns to Unchanged.
                                objDR.AcceptChanges();
                                updated = true;
                            }
                        }
                    }
                }
            }

            if (!updated)
            {
                // A new row is created from the table's own schema, so every column assigned below
                // must exist in that table.
                objDR = _ProductList.NewRow();
                objDR["ProductID"] = ProductID;
                objDR["Quantity"] = Quantity;

                ProductsInfo objInfo = new ProductsInfo();
                // The base product supplies the shared fields such as manufacturer, weight,
                // shipping and role settings. The price comes from the matrix item.
                objInfo = objProdCon.GetProducts(ProductID);

                objDR["Manufacturer"] = objInfo.Manufacturer.ToString();
                objDR["ModelName"] = objInfo.ModelName.ToString();
                objDR["UnitCost"] = price;
                objDR["MemberPrice"] = objInfo.MemberPrice;
                objDR["QuantityOnHand"] = objInfo.QuantityOnHand;
                objDR["Weight"] = objInfo.Weight;

                // Sets the product name to the model name unless "optional product description" is specified then it's the ModelName + - + Optional Product Description
                if (matrixDesc == "")
                {
                    objDR["ProductName"] = objInfo.ModelName;
                }
                else
                {
                    objDR["ProductName"] = objInfo.ModelName + " - " + matrixDesc;
                }

                // Sets the productskun to the productnnumber unless "optional product code" is specified
                if (matrixSku == "")
                {
                    objDR["ProductSKU"] = objInfo.ModelNumber;
                }
                else
                {
                    objDR["ProductSKU"] = matrixSku;
                }

                objDR["IsRequired"] = isRequired;
                objDR["BundleID"] = bundleID;
                objDR["Recurring"] = objInfo.Recurring;
                objDR["AddDnnRole"] = objInfo.AddDnnRole.ToString();
                objDR["RoleExpireDays"] = objInfo.RoleExpireDays.ToString();
                objDR["RemoveDnnRole"] = objInfo.RemoveDnnRole.ToString();
                objDR["RequireLogin"] = objInfo.RequireLogin;
                objDR["UsePriPriceWght"] = objInfo.UsePriPriceWght;
                objDR["TaxExempt"] = objInfo.TaxExempt;
                objDR["ShipCodes"] = objInfo.ShipCodes;
                objDR["ShipText"] = objInfo.ShipText;
                objDR["ShipCost"] = objInfo.ShipCost;
                objDR["PriceClass"] = objInfo.PriceClass;

                // Matrix lines carry no variant surcharge, and the variant recurring exclusion is
                // turned off.
                objDR["VariantCost"] = 0;
                objDR["ExcludeVariantRecur"] = false;

                objDR["ImageName"] = objInfo.ThumbnailImage;

                // Zero and negative tax rates are both stored as 0.
                if (objInfo.TaxRate > 0)
                {
                    objDR["TaxRate"] = objInfo.TaxRate;
                }
                else
                {
                    objDR["TaxRate"] = 0;
                }

                // Because bundles let users add more than one of the same item we have to find a unique lineitem number
                // to group the bundled items by.  I'm storing it in the MasterBundleID of the CartInfo table/object.
                if (inBundle)
                {
                    // This is the first item in a bundle so we are basing the rest of the bundle off this number
                    int newLineItemNum = 0;
                    if (Session["CartLineItemNum"] != null)
                    {
                        newLineItemNum = (int)Session["CartLineItemNum"];
                    }
                    objDR["MasterBundleID"] = newLineItemNum;
                    myLineNum = newLineItemNum;
                }
                else
                {
                    // Find the last line item number and add to it
                    int newLineItemNum = 0;
                    if (Session["CartLineItemNum"] != null)
                    {
                        newLineItemNum = (int)Session["CartLineItemNum"];
                    }
                    objDR["MasterBundleID"] = newLineItemNum + 1;
                    myLineNum = newLineItemNum + 1;
                }
                // Save the current linenum to session
                Session["CartLineItemNum"] = myLineNum;

                _ProductList.Rows.Add(objDR);
            }

            // This line runs on both the merge path and the new-row path, so the session and the
            // saved cart table always reflect the latest change.
            Session["_ProductList"] = _ProductList;
            myCart1.SaveToCartTable(_ProductList);

        }

        /// <summary>
        /// Binds the related products of the current product. The tab is only made visible when at
        /// least one item was bound. Nothing happens when productid is 0 or negative, and nothing
        /// here hides the tab again.
        /// </summary>
        private void BindRelatedProducts()
        {
            if (productid > 0)
            {
                dtRelatedProducts.DataSource = objProdCon.ListRelatedProductsPD(productid);
                dtRelatedProducts.DataBind();

                if (dtRelatedProducts.Items.Count > 0)
                {
                    tabliRelatedProducts.Visible = true;
                }
            }
        }

        /// <summary>
        /// Sets up each related-product item as it is created, reading UnitCost and TaxRate from
        /// the bound data item. The hidden fields and ViewState flags are converted with
        /// Convert.ToBoolean. A missing ViewState entry is null, which converts to false, while a
        /// hidden field must hold "True" or "False". Several groups of price controls are handled,
        /// and the later steps force the quantity and most price controls hidden.
        /// </summary>
        protected void dtRelatedProducts_ItemCreated(object sender, DataListItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // Show the SKU in the Related Products text area
                System.Web.UI.HtmlControls.HtmlTableRow objTR = e.Item.FindControl("trRPSku") as System.Web.UI.HtmlControls.HtmlTableRow;
                // The SKU row is only made visible here, never hidden, so it otherwise keeps the
                // template's visibility.
                if (System.Convert.ToBoolean(this.hdShowRPSku.Value) == true)
                {
                    objTR.Visible = true;
                }

                // This is for the "Summary" there
                WebControls.Label lblSummary2 = e.Item.FindControl("lblSummary2") as WebControls.Label;
                // The summary label uses the same hdShowRPSku flag as the SKU row, so both appear
                // together.
                if (System.Convert.ToBoolean(this.hdShowRPSku.Value) == true)
                {
                    lblSummary2.Visible = true;
                }

                WebControls.Label lblPrice = e.Item.FindControl("lblPrice2") as WebControls.Label;
                WebControls.Label lblEUVATIncPrice = e.Item.FindControl("lblEUVATIncPrice2") as WebControls.Label;
                if (lblPrice != null)
                {
                    // UnitCost is read from the bound data item and converted to decimal for
                    // formatting.
                    decimal myPrice = System.Convert.ToDecimal(DataBinder.Eval(e.Item.DataItem, "UnitCost"));
                    lblPrice.Text = myPrice.ToString("C", GetMyCurrency());
                    lblPrice.Visible = true;

                    // When EU VAT is enabled, GetDisplayPrice with the page product's tax rate
                    // replaces the plain currency text set just above.
                    if (Session["EUVATEnable"] != null && (bool)Session["EUVATEnable"] == true)
                    {
                        lblPrice.Text = GetDisplayPrice(myPrice, GetProductTaxRate());
                    }
                    else
                    {
                        lblPrice.Text = myPrice.ToString("C", GetMyCurrency());
                    }

                    // HidePrice in ViewState overrides the visibility set a few lines earlier.
                    if (System.Convert.ToBoolean(this.ViewState["HidePrice"]) == true)
                    {
                        lblPrice.Visible = false;
                    }
                }

                if (lblEUVATIncPrice != null)
                {
                    decimal myPrice = System.Convert.ToDecimal(DataBinder.Eval(e.Item.DataItem, "UnitCost"));
                    // The VAT-inclusive label starts hidden. It is shown only when EU VAT is
                    // enabled and GetDisplayPriceIncVAT returns a non-empty string.
                    lblEUVATIncPrice.Visible = false;

                    if (Session["EUVATEnable"] != null && (bool)Session["EUVATEnable"] == true)
                    {
                        // The tax rate for this label comes from the related item's own TaxRate
                        // column, converted to double, not from GetProductTaxRate.
                        lblEUVATIncPrice.Text = GetDisplayPriceIncVAT(myPrice, Convert.ToDouble(DataBinder.Eval(e.Item.DataItem, "TaxRate")));
                        if (lblEUVATIncPrice.Text != "")
                        {
                            lblEUVATIncPrice.Visible = true;
                        }
                    }
                    else
                    {
                        lblEUVATIncPrice.Text = myPrice.ToString("C", GetMyCurrency());
                    }

                    if (System.Convert.ToBoolean(this.ViewState["HidePrice"]) == true)
                    {
                        lblEUVATIncPrice.Visible = false;
                    }
                }

                // These are the controls without the "2" suffix. They get the same price and VAT
                // treatment as the suffixed pair above.
                lblPrice = e.Item.FindControl("lblPrice") as WebControls.Label;
                lblEUVATIncPrice = e.Item.FindControl("lblEUVATIncPrice") as WebControls.Label;
                WebControls.TextBox txtPrice = e.Item.FindControl("txtPrice") as WebControls.TextBox;
                if (lblPrice != null)
                {
                    decimal myPrice = System.Convert.ToDecimal(DataBinder.Eval(e.Item.DataItem, "UnitCost"));

                    if (Session["EUVATEnable"] != null && (bool)Session["EUVATEnable"] == true)
                    {
                        lblPrice.Text = GetDisplayPrice(myPrice, GetProductTaxRate());
                    }
                    else
                    {
                        lblPrice.Text = myPrice.ToString("C", GetMyCurrency());
                    }

                    if (System.Convert.ToBoolean(this.ViewState["HidePrice"]) == true)
                    {
                        lblPrice.Visible = false;
                    }
                }

                if (lblEUVATIncPrice != null)
                {
                    decimal myPrice = System.Convert.ToDecimal(DataBinder.Eval(e.Item.DataItem, "UnitCost"));

                    if (Session["EUVATEnable"] != null && (bool)Session["EUVATEnable"] == true)
                    {
                        lblEUVATIncPrice.Text = GetDisplayPriceIncVAT(myPrice, Convert.ToDouble(DataBinder.Eval(e.Item.DataItem, "TaxRate")));
                        if (lblEUVATIncPrice.Text != "")
                        {
                            lblEUVATIncPrice.Visible = true;
                        }
                    }
                    else
                    {
                        lblEUVATIncPrice.Text = myPrice.ToString("C", GetMyCurrency());
                    }

                    if (System.Convert.ToBoolean(this.ViewState["HidePrice"]) == true)
                    {
                        lblEUVATIncPrice.Visible = false;
                    }
                }

                if (txtPrice != null)
                {
                    // The "{0:F}" format gives fixed-point text with the culture's default number
                    // of decimal digits, so 12.5 becomes "12.50" when that default is two.
                    txtPrice.Text = DataBinder.Eval(e.Item.DataItem, "UnitCost", "{0:F}");
                    // The user-entered amount box follows _showUserEnteredAmount, and _hidePrice
                    // overrides it to hidden.
                    txtPrice.Visible = _showUserEnteredAmount;
                    if (_hidePrice)
                    {
                        txtPrice.Visible = false;
                    }
                }

                // These assignments run unconditionally, so any visibility set above for lblPrice
                // and txtPrice is discarded. Both controls are dereferenced directly and must
                // exist in the template.
                lblPrice.Visible = false;
                txtPrice.Visible = false;

                // Make sure the price isn't showing
                lblPrice = e.Item.FindControl("lblPriceLabel") as WebControls.Label;
                lblEUVATIncPrice = e.Item.FindControl("lblEUVATIncPrice") as WebControls.Label;
                txtPrice = e.Item.FindControl("txtPrice") as WebControls.TextBox;
                // The starting-price label, the VAT-inclusive label and the price box are all
                // forced hidden, whatever the HidePrice flag says.
                lblPrice.Visible = false;
                lblEUVATIncPrice.Visible = false;
                txtPrice.Visible = false;

                // Make sure the quantity isn't showing
                WebControls.Label lblQty = e.Item.FindControl("lblQty") as WebControls.Label;
                WebControls.TextBox txtQty = e.Item.FindControl("txtQuantity") as WebControls.TextBox;
                // The quantity label and the quantity box are hidden unconditionally for every
                // related-product item.
                lblQty.Visible = false;
                txtQty.Visible = false;

                // this hides the "Starting at $x.xx"
                lblPrice = e.Item.FindControl("lblPriceLabel") as WebControls.Label; ;
                // This step and the following HidePrice and HideQty checks can only hide controls,
                // never show them. The null checks let templates without these controls pass.
                if (lblPrice != null && System.Convert.ToBoolean(this.ViewState["HidePrice"]) == true)
                {
                    lblPrice.Visible = false;
                }

                lblEUVATIncPrice = e.Item.FindControl("lblEUVATIncPrice") as WebControls.Label;
                if (lblEUVATIncPrice != null && System.Convert.ToBoolean(this.ViewState["HidePrice"]) == true)
                {
                    lblEUVATIncPrice.Visible = false;
                }

                //this hides the price that user entered
                txtPrice = e.Item.FindControl("txtPrice") as WebControls.TextBox;
                if (txtPrice != null && System.Convert.ToBoolean(this.ViewState["HidePrice"]) == true)
                {
                    txtPrice.Visible = false;
                }

                // This hides the quantity, quantity label, and the quantity text area
                lblQty = e.Item.FindControl("lblQty") as WebControls.Label;
                txtQty = e.Item.FindControl("txtQuantity") as WebControls.TextBox;
                // Both quantity controls are checked separately, so a template may contain either
                // one alone.
                if (lblQty != null && System.Convert.ToBoolean(this.ViewState["HideQty"]) == true)
                {
                    lblQty.Visible = false;
                }
                if (txtQty != null && System.Convert.ToBoolean(this.ViewState["HideQty"]) == true)
                {
                    txtQty.Visible = false;
                }

                // This hides the price
                lblPrice = e.Item.FindControl("lblPrice2") as WebControls.Label;
                // txtPrice2 is hidden unconditionally and must exist in the template.
                // lblPriceLabel2 is hidden only when the HidePrice flag is set.
                WebControls.TextBox txtPrice2 = e.Item.FindControl("txtPrice2") as WebControls.TextBox;
                txtPrice2.Visible = false;
                // this hides the "Starting at $x.xx"
                lblPrice = e.Item.FindControl("lblPriceLabel2") as WebControls.Label;
                if (lblPrice != null && System.Convert.ToBoolean(this.ViewState["HidePrice"]) == true)
                {
                    lblPrice.Visible = false;
                }


            }
        }

        // RELATED PRODUCTS END
    }
}
