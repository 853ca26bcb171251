/*
 * Partial ProductDetails module code for the cart and vendor features: it adds products, variants
 * and bundle parts to the session cart, and it drives the registry, booking and reservation
 * screens. AddToCart is the shared path for the order-as-is button and the variant grid. It keeps
 * the cart DataTable in Session["_ProductList"] and copies it to myCart1 on every change.
 * EnableVendorStore puts the vendor and vendor-product IDs into hidden fields, and later postback
 * handlers read them back from there. The file also binds product reviews and the variant matrix.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DotNetNuke.Common;
using DotNetNuke.Entities.Tabs;
using DotNetNuke.Entities.Modules;
using Valvilio.DNN.Modules.BuyNow;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Services.Localization;
using System.Data;
using Telerik.Web.UI;
using AjaxControlToolkit;
using DotNetNuke.Security;
using System.Text;

namespace Valvilio.DNN.Modules.ProductDetail
{
    public partial class ProductDetails : PortalModuleBase
    {
        // adds a new product to the shopping cart if the product isn't in the shopping cart
        // if the product is already there, it will get the quantity that is currently in the shopping cart
        // and increase the current quantity by the value in "Quantity"

        protected void AddToCart(int ProductID, decimal Quantity, decimal price, bool isRequired, int bundleID, bool inBundle, decimal myWeight, int catID, string myProductName)
        {

            bool foundProduct = false;
            int newLineItemNum = 0;

            // look for product in cart
            _ProductList = (DataTable)Session["_ProductList"];

            // A null or empty cart skips the search, so foundProduct stays false and a new row is
            // built.
            if (_ProductList != null && _ProductList.Rows.Count > 0)
            {

                for (int i = 0; i < _ProductList.Rows.Count; i++)
                {
                    objDR = _ProductList.Rows[i];

                    if (objDR.RowState != DataRowState.Deleted)
                    {
                        int myLineItem = 0;
                        if (Session["CartLineItemNum"] != null)
                        {
                            myLineItem = (int)Session["CartLineItemNum"];
                        }

                        String newProductName = "";
                        // The match name is worked out again on every row; an empty myProductName
                        // falls back to the catalog name from GetProductName.
                        if (myProductName == "")
                        {
                            newProductName = GetProductName(ProductID);
                        }
                        else
                        {
                            newProductName = myProductName;
                        }

                        // All four columns must match, so the same product in a different bundle,
                        // with a different variant name or with a different required flag gets its
                        // own line.
                        if (Convert.ToInt32(objDR["ProductID"]) == ProductID && objDR["ProductName"].ToString() == newProductName && Convert.ToInt32(objDR["BundleID"]) == bundleID && Convert.ToBoolean(objDR["IsRequired"]) == isRequired)
                        {
                            objDR.BeginEdit();
                            // Quantities add up, for example 2 in the cart plus 3 requested gives
                            // 5. Weight is reset to the bundle weight or to GetWeight().
                            objDR["Quantity"] = Convert.ToDecimal(objDR["Quantity"]) + Quantity;
                            objDR["Weight"] = inBundle ? myWeight : GetWeight();
                            // Variant names look like "Model, Group=Name", as built in
                            // ProcessGridAddToCart. Removing everything up to and including the
                            // first ", " leaves the variant part: "Shirt, Color=Red" has its comma
                            // at index 5, so Remove(0, 7) gives "Color=Red". That text is then
                            // used to look up the variant's SKU.
                            if (newProductName.Contains("="))
                            {
                                int startingIndex = newProductName.IndexOf(",");
                                newProductName = newProductName.Remove(0, startingIndex + 2);

                                VariantInventoryInfo vpinfo = new VariantInventoryInfo();
                                vpinfo = objProdCon.GetVariantInventoryByName(ProductID, newProductName);
                                // The row's SKU is replaced only when a variant record with a SKU
                                // exists; otherwise the row keeps its earlier SKU.
                                if (vpinfo != null && vpinfo.Sku != null)
                                {
                                    objDR["ProductSKU"] = vpinfo.Sku;
                                }
                            }

                           // Under product quantity discounts the unit cost is worked out again
                           // from the new total quantity, not just the added amount, so moving to
                           // a higher tier reprices the whole line.
                           if (hdValvilioDiscounts.Value == "ProductDiscounts")
                            {
                                MyQtyDiscount qtyDiscount = new MyQtyDiscount();
                                objDR["UnitCost"] = qtyDiscount.GetProductQtyDiscount(ProductID, Convert.ToDecimal(objDR["Quantity"]), myProductName == "" && !inBundle ? GetPrice() : price);
                            }

                            objDR.EndEdit();
                            // AcceptChanges commits the edit so the row is Unchanged again before
                            // the table goes back to the session and the cart table.
                            objDR.AcceptChanges();

                            foundProduct = true;

                        }
                    }
                }
            }

            if (!foundProduct)
            {

                // create a new row 
                objDR = _ProductList.NewRow();

                String newProductName = "";
                if (myProductName == "")
                {
                    newProductName = GetProductName(ProductID);
                }
                else
                {
                    newProductName = myProductName;
                }

                objDR["ProductID"] = ProductID;
                objDR["Quantity"] = Quantity;

                ProductsInfo pinfo = new ProductsInfo();
                pinfo = objProdCon.GetProducts(ProductID);

                // Booking products carry the picked start and end dates in their name, so the same
                // product booked for different date ranges gets separate cart lines.
                if (pinfo.Booking)
                {
                    String startdate = "", enddate = "";

                    startdate = RadDatePicker1.SelectedDate.ToString();
                    enddate = RadDatePicker2.SelectedDate.ToString();

                    newProductName = newProductName + " (" + startdate + " - " + enddate + ")";
                }

                objDR["Manufacturer"] = pinfo.Manufacturer.ToString();

                // The lead time is added to ModelName only when hdLeadTime holds a value;
                // ProductName is left without it.
                if (String.IsNullOrEmpty(hdLeadTime.Value))
                    objDR["ModelName"] = newProductName;
                else
                    objDR["ModelName"] = newProductName + ", " + pinfo.LeadTime;

                // only want the weight from products that are not in a bundle -- 
                if (!inBundle)
                {
                    objDR["Weight"] = GetWeight();

                   // When the member-pricing row is shown, the selected member price beats every
                   // other price source, including the discount step below.
                   if (trMemberPricing.Visible)
                    {
                        objDR["UnitCost"] = rblMemberPrices.SelectedValue;
                    }
                    else
                    {
                        if (myProductName == "")
                        {
                            objDR["UnitCost"] = GetPrice();
                        }
                        else
                        {
                            objDR["UnitCost"] = price;
                        }


                        // For a new line the discount is applied to the unit cost just set, using
                        // the quantity requested.
                        if (hdValvilioDiscounts.Value == "ProductDiscounts")
                        {
                            MyQtyDiscount qtyDiscount = new MyQtyDiscount();
                            objDR["UnitCost"] = qtyDiscount.GetProductQtyDiscount(ProductID, Convert.ToDecimal(objDR["Quantity"]), Convert.ToDecimal(objDR["UnitCost"]));
                        }

                    }
                }
                else
                {
                    // Bundle parts take the weight passed in by the caller rather than
                    // GetWeight(), so a bundle's weight is not counted again for each part.
                    if (trMemberPricing.Visible)
                    {
                        objDR["UnitCost"] = rblMemberPrices.SelectedValue;
                    }
                    else
                    {
                        objDR["UnitCost"] = price;
                    }

                    objDR["Weight"] = myWeight;
                }

                objDR["MemberPrice"] = pinfo.MemberPrice;
                objDR["QuantityOnHand"] = pinfo.QuantityOnHand;
                objDR["ProductName"] = newProductName;
                // The model number is the default SKU; a variant name containing "=" replaces it
                // with the variant's SKU, parsed as described above.
                objDR["ProductSKU"] = pinfo.ModelNumber;
                if (newProductName.Contains("="))
                {
                    int startingIndex = newProductName.IndexOf(",");
                    newProductName = newProductName.Remove(0, startingIndex + 2);

                    VariantInventoryInfo vpinfo = new VariantInventoryInfo();
                    vpinfo = objProdCon.GetVariantInventoryByName(ProductID, newProductName);
                    if (vpinfo != null && vpinfo.Sku != null)
                    {
                        objDR["ProductSKU"] = vpinfo.Sku;
                    }
                }
                objDR["IsRequired"] = isRequired;
                objDR["BundleID"] = bundleID;
                objDR["Recurring"] = pinfo.Recurring;
                objDR["AddDnnRole"] = pinfo.AddDnnRole;
                objDR["RoleExpireDays"] = pinfo.RoleExpireDays.ToString();
                objDR["RemoveDnnRole"] = pinfo.RemoveDnnRole;

                objDR["RequireLogin"] = pinfo.RequireLogin;
                objDR["UsePriPriceWght"] = pinfo.UsePriPriceWght;
                objDR["TaxExempt"] = pinfo.TaxExempt;
                objDR["ShipCodes"] = pinfo.ShipCodes;
                objDR["ShipText"] = pinfo.ShipText;
                objDR["ShipCost"] = pinfo.ShipCost;
                objDR["PriceClass"] = pinfo.PriceClass;
                // VariantCost is the unit cost above the base cost in hdBaseCost, for example
                // 12.50 − 10.00 = 2.50. Convert.ToDecimal needs hdBaseCost to hold a number.
                objDR["VariantCost"] = Convert.ToDecimal(objDR["UnitCost"]) - Convert.ToDecimal(hdBaseCost.Value);
                objDR["ExcludeVariantRecur"] = pinfo.ExcludeVariantRecur;
                objDR["ImageName"] = pinfo.ThumbnailImage;
                

                // A zero or negative product tax rate is stored as 0.
                if (pinfo.TaxRate > 0)
                {
                    objDR["TaxRate"] = pinfo.TaxRate;
                }
                else
                {
                    objDR["TaxRate"] = 0;
                }


                // Session["CartLineItemNum"] is a running line counter. A standalone item moves it
                // on by one and takes the new value; bundle parts take the current value
                // unchanged. For example, with the counter at 4 a bundle's main item gets 5, and
                // the parts added after it also get 5, which links them through MasterBundleID.
                if (inBundle)
                {
                    int myLineItem = 0;
                    if (Session["CartLineItemNum"] != null)
                    {
                        myLineItem = (int)Session["CartLineItemNum"];
                    }

                    objDR["MasterBundleID"] = myLineItem;
                    newLineItemNum = myLineItem;
                }
                else
                {
                    int myLineItem = 0;
                    if (Session["CartLineItemNum"] != null)
                    {
                        myLineItem = (int)Session["CartLineItemNum"];
                    }

                    objDR["MasterBundleID"] = myLineItem + 1;
                    newLineItemNum = myLineItem + 1;
                }

                Session["CartLineItemNum"] = newLineItemNum;

                // Custom text from txtPDTB is kept in the session and added to both ModelName and
                // ProductName, after the match name was chosen.
                if (txtPDTB.Text != string.Empty && txtPDTB.Text != "" && txtPDTB.Text != null)
                {
                    Session["PDTextbox"] = this.txtPDTB.Text;
                    objDR["ModelName"] += ", " + this.txtPDTB.Text;
                    objDR["ProductName"] += ", " + this.txtPDTB.Text;
                }

                // add row to data table
                _ProductList.Rows.Add(objDR);

            }

            // Category and price-class discounts are worked out over the whole cart table and
            // return a replaced table. Price-class discounts are skipped when member prices are
            // shown by role.
            switch (hdValvilioDiscounts.Value)
            {
                case "CategoryDiscounts":
                    {
                        _ProductList = qtyDiscount.GetCategoryQtyDiscount(ProductID, Convert.ToDecimal(objDR["Quantity"]), price, _ProductList);
                        break;
                    }
                case "PriceClassDiscounts":
                    {
                        if (!_showMemberPriceByRole)
                        {
                            _ProductList = qtyDiscount.GetPriceClassDiscount(_ProductList);
                        }
                      
                        break;
                    }
            }

            // The session copy and myCart1's cart table are both updated, so later reads of
            // Session["_ProductList"] see this change.
            Session["_ProductList"] = _ProductList;
            myCart1.SaveToCartTable(_ProductList);

            // With the setting turned on, an anonymous user is sent to the BuyNow tab with the
            // "RegistrationCart" action after the item has already been saved to the cart.
            if (GetSettingsValue("AddCartRequiresLoginPD"))
            {
                if (!HttpContext.Current.User.Identity.IsAuthenticated)
                {
                    string strSCAction = "RegistrationCart";

                    int myBuyNowTabID = Convert.ToInt32(hdBuyNowTabID.Value);
                    string myModuleFriendlyName = "Valvilio.BuyNow";
                    scToolBox.NavigateToPage(this, myBuyNowTabID, myModuleFriendlyName, strSCAction);
                }
            }
        }


        /// <summary>
        /// Order-as-is buys the base product at its catalog UnitCost and weight. The name comes
        /// from Session["OrderAsIsProdName"] when set, otherwise from lblModel. The user is then
        /// sent to the cart page.
        /// </summary>
        protected void ibOrderAsIs_Click(object sender, EventArgs e)
        {
            _ProductList = (DataTable)Session["_ProductList"];

            // When no cart table exists in the session yet, myCart1.MakeCart() is called before
            // AddToCart reads it.
            if (_ProductList == null)
            {
                myCart1.MakeCart();
            }

            if (productid > 0)
            {
                ProductsInfo pinfo = objProCon.GetProducts(productid);
                String pdname = lblModel.Text;
                if (Session["OrderAsIsProdName"] != null)
                {
                    pdname = Session["OrderAsIsProdName"].ToString();
                }
               
                decimal price = new decimal();
                price = pinfo.UnitCost;

                decimal quantity = new decimal();
                // A quantity that does not parse leaves quantity at 0, and that 0 is still passed
                // to AddToCart.
                decimal.TryParse(this.txtOrderAsIsQty.Text, out quantity);

                decimal productWeight = pinfo.Weight;

                // Passing a non-empty name makes AddToCart use this price rather than GetPrice(),
                // unless member pricing is shown.
                AddToCart(productid, quantity, price, false, 0, false, productWeight, pinfo.CategoryID, pdname);
                RedirectToCartPage();
            }
        }

        /// <summary>
        /// Walks the variant grid and calls AddToCart once for every data row whose quantity parses
        /// to more than zero; rows with blank or invalid quantities are skipped.
        /// </summary>
        protected void ProcessGridAddToCart()
        {
            _ProductList = (DataTable)Session["_ProductList"];

            if (_ProductList == null)
            {
                myCart1.MakeCart();
            }

            if (productid > 0)
            {
                foreach (GridViewRow gr in this.grdVariantGrid.Rows)
                {
                    if (gr.RowType == DataControlRowType.DataRow)
                    {
                         string qty = ((TextBox)(gr.FindControl("txtQty"))).Text;
                         decimal decQty = new decimal();
                         decimal.TryParse(qty, out decQty);

                        if (decQty > 0)
                        {
                            int variantID = Convert.ToInt32(((Label)(gr.FindControl("lblVariantID"))).Text);
                            ProductsInfo pinfo = objProCon.GetProducts(productid);
                            ProductVariantInfo vinfo = objProCon.GetProductVariant(variantID);

                            String pdname = this.lblModel.Text;

                            // Builds "Model, Group=Name", the form AddToCart later splits on ", "
                            // to find the variant's SKU.
                            pdname += string.Format(", {0}={1}", vinfo.VariantGroup, vinfo.VariantName);

                            decimal price = new decimal();

                            // When the grid shows member prices, the price is read from the row's
                            // lblMemberPrice1 text; otherwise the variant's PriceAdjustment is
                            // used as the price.
                            if (hdShowMemberPriceGrid.Value == "True")
                            {
                                price = Convert.ToDecimal(((Label)(gr.FindControl("lblMemberPrice1"))).Text);
                            }
                            else
                            {
                                price = Convert.ToDecimal(vinfo.PriceAdjustment);
                            }

                            decimal productWeight = pinfo.Weight;

                            AddToCart(productid, decQty, price, false, 0, false, productWeight, pinfo.CategoryID, pdname);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs StartAddingToCart, marks the session action as "SaveCart" and navigates to the
        /// BuyNow tab with the "SavedCart" action.
        /// </summary>
        protected void btnAddToWishlist_Click(object sender, EventArgs e)
        {
            this.StartAddingToCart();
            Session["SCAction"] = "SaveCart";

            int myBuyNowTabID = Convert.ToInt32(hdBuyNowTabID.Value);
            string myModuleFriendlyName = "Valvilio.BuyNow";
            string strSCAction = "SavedCart";
            scToolBox.NavigateToPage(this, myBuyNowTabID, myModuleFriendlyName, strSCAction);
        }

        /// <summary>
        /// Chooses vendor behaviour from the VendorStoreType setting and records the vendor and
        /// vendor-product IDs in hidden fields for later postbacks. Each mode finds the vendor in
        /// its own way: the logged-in user's vendor record for the registry, the product's vendor
        /// product for bookings, and Session["SearchVID"] for reservations.
        /// </summary>
        private void EnableVendorStore()
        {
            int vendorID = 0;
            VendorProductInfo vpinfo = null;

            bool isBooking = ValvilioTools.ConvertToBoolean(hdBooking.Value);

            bool isVendor = DotNetNuke.Security.PortalSecurity.IsInRole("SCRegistrant");

            string vStoreType = GetValvilioSettingString("VendorStoreType");

            switch (vStoreType)
            {
                case "EnableRegistry":
                    // A user with no vendor record gets vendorID 0, and the vendor-product lookup
                    // then runs with 0.
                    vendorID = objValvilioController.GetVendorByDNNLogin(this.UserInfo.Username)?.VendorID ?? 0;
                    vpinfo = objValvilioController.GetVendorProductByVIDPID(vendorID, productid, PortalId);

                    // Only members of the SCRegistrant role see the registry add and remove
                    // buttons.
                    if (!DotNetNuke.Security.PortalSecurity.IsInRole("SCRegistrant"))
                        break;

                    EnableVendorRegistry(vpinfo);
                    break;

                case "EnableBookings":
                    // Bookings look up the vendor product by product alone and take the vendor
                    // from it; when there is none, vendorID stays 0.
                    vpinfo = objValvilioController.GetVendorProductByPID(productid, PortalId);

                    if (vpinfo != null)
                        vendorID = vpinfo.VendorID;

                    // Booking controls are turned on only for products flagged as bookings
                    // (hdBooking).
                    if (!isBooking)
                        break;

                    EnableVendorBooking(vendorID);
                    break;

                case "EnableReservations":
                    vendorID = ValvilioTools.ConvertToInteger(Session["SearchVID"]);

                    vpinfo = objValvilioController.GetVendorProductByVIDPID(vendorID, productid, PortalId);

                    if (!isBooking)
                        break;

                    // Reservation controls need both a booking product and SCRegistrant
                    // membership.
                    if (isVendor)
                        EnableVendorReserve(vendorID);

                    break;
            }

            // The hidden fields are set only for a real vendor or vendor product; otherwise they
            // keep their earlier values.
            if (vendorID > 0)
                hdVendorID.Value = vendorID.ToString();

            if (vpinfo != null)
                hdVendorProductID.Value = vpinfo.VendorProductID.ToString();
        }

        /// <summary>
        /// Moves the calendar to the vendor's start date. With AutoPopulateEventDate on, it also
        /// fills both date pickers with the vendor's start and end dates. Nothing changes when the
        /// vendor is not found.
        /// </summary>
        private void SetEventCalendar(int vid)
        {
            var vinfo = objValvilioController.GetVendorByID(vid);

            if (vinfo != null)
            {
                RadCalendar1.FocusedDate = vinfo.StartDate;

                if(GetSettingsValue("AutoPopulateEventDate"))
                {
                    RadDatePicker1.SelectedDate = vinfo.StartDate;
                    RadDatePicker2.SelectedDate = vinfo.EndDate;
                }

            }
        }

        /// <summary>
        /// A product already in the registry (vpinfo found) shows the remove button; otherwise the
        /// localized add button is shown.
        /// </summary>
        private void EnableVendorRegistry(VendorProductInfo vpinfo)
        {
            if (vpinfo != null)
            {
                btnRemoveItemContainer.Visible = true;
            }
            else
            {
                btnAddToRegistryContainer.Visible = true;
                btnAddToRegistry.Text = Localization.GetString("btnAddToRegistry.Text", this.LocalResourceFile);
            }
        }

        /// <summary>
        /// Booking mode shows the booking row and the add-to-cart button with a booking label, and
        /// hides the wishlist.
        /// </summary>
        private void EnableVendorBooking(int vid)
        {
            SetEventCalendar(vid);
            ibAddtoCartContainer.Visible = true;
            btnAddToWishlistContainer.Visible = false;
            trBooking.Visible = true;
            ibAddtoCart.Text = Localization.GetString("ibAddToCart11.Text", this.LocalResourceFile);
            btnAddToWishlistContainer.Visible = false;
        }

        /// <summary>
        /// Reservation mode hides the cart and wishlist buttons and reuses the registry button,
        /// relabelled, as the reserve action.
        /// </summary>
        private void EnableVendorReserve(int vid)
        {
            SetEventCalendar(vid);
            ibAddtoCartContainer.Visible = false;
            btnAddToWishlistContainer.Visible = false;
            trBooking.Visible = true;
            btnAddToRegistryContainer.Visible = true;
            btnAddToRegistry.Text = Localization.GetString("btnReserveItem.Text", this.LocalResourceFile);
        }

        /// <summary>
        /// Builds a booking from the pickers and the quantity box. The whole quantity counts as
        /// reserved and the purchased count starts at 0. An unset picker gives DateTime.MinValue,
        /// so callers check the dates first.
        /// </summary>
        private VendorBookingInfo GetBookingInfo(int vid, int vpid)
        {
            VendorBookingInfo binfo = new VendorBookingInfo();

            DateTime sd = RadDatePicker1.SelectedDate.GetValueOrDefault();
            DateTime ed = RadDatePicker2.SelectedDate.GetValueOrDefault();
            int qty = ValvilioTools.ConvertToInteger(txtQuantity.Text, 1);
            bool allDay = chkBookingAllDay.Checked;

            binfo.VendorID = vid;
            binfo.VendorProductID = vpid;

            binfo.StartDate = sd;
            binfo.EndDate = ed;
            binfo.BookQtyReserved = qty;
            binfo.BookQtyPurchased = 0;
            binfo.AllDay = chkBookingAllDay.Checked;

            return binfo;
        }

        /// <summary>
        /// Adds the product to the vendor's registry only when hdVendorProductID is below 1,
        /// meaning it is not there yet. After adding, it redirects to VendorSuccessRedirectURL when
        /// that setting is non-empty.
        /// </summary>
        private void AddRegistryProduct()
        {
            int vid = ValvilioTools.ConvertToInteger(hdVendorID.Value);
            int vpid = ValvilioTools.ConvertToInteger(hdVendorProductID.Value);

            if (vpid < 1)
            {
                ProductsInfo pinfo = objProdCon.GetProducts(productid);

                string pname = GetProductName(pinfo.ProductID);
                int qty = ValvilioTools.ConvertToInteger(txtQuantity.Text, 1);
                string successUrl = GetValvilioSettingString("VendorSuccessRedirectURL");

                objValvilioController.AddVendorProduct(vid, pinfo.ProductID, pname, qty, PortalId);

                if (!string.IsNullOrEmpty(successUrl))
                    Response.Redirect(successUrl);
            }
            else
            {
                // When the product is already registered, the message row shows that instead of
                // adding a duplicate.
                trMinOrderQtyMsg.Visible = true;
                lblMinOrderQtyMsg.Text = Localization.GetString("ProductAlreadyInRegistry_Msg.Text", this.LocalResourceFile);
            }
        }

        /// <summary>
        /// Checks that a vendor is set and that the start date is not after the end date, creating
        /// the vendor product if needed. Instead of saving the booking, it stores it and the
        /// product ID in the session; HttpSessionState.Add overwrites any existing values under
        /// those keys.
        /// </summary>
        private bool PurchaseBookingProduct()
        {
            int vid = ValvilioTools.ConvertToInteger(hdVendorID.Value);
            int vpid = ValvilioTools.ConvertToInteger(hdVendorProductID.Value);

            if (vid < 1)
            {
                lblBookingMsg.Visible = true;
                lblBookingMsg.Text = Localization.GetString("lblBookingMsg3.Text", this.LocalResourceFile);
                return false;
            }

            // Both dates must be chosen and the start must not be after the end; a single-day
            // range where start equals end is accepted.
            if (RadDatePicker1.SelectedDate == null || RadDatePicker2.SelectedDate == null || RadDatePicker1.SelectedDate > RadDatePicker2.SelectedDate)
            {
                lblBookingMsg.Visible = true;
                lblBookingMsg.Text = Localization.GetString("lblBookingMsg1.Text", this.LocalResourceFile);
                return false;
            }

            // A vendor product is created the first time and its returned ID is used as vpid for
            // the booking.
            if (vpid < 1)
                vpid = AddBookingProduct(vid, productid);

            VendorBookingInfo binfo = GetBookingInfo(vid, vpid);
            Session.Add("ProductID", productid);
            Session.Add("_VendorBooking", binfo);

            return true;
        }

        /// <summary>
        /// Runs the same checks as PurchaseBookingProduct, but inserts the booking straight away as
        /// a reservation and shows a confirmation message.
        /// </summary>
        private bool ReserveBookingProduct()
        {
            int vid = ValvilioTools.ConvertToInteger(hdVendorID.Value);
            int vpid = ValvilioTools.ConvertToInteger(hdVendorProductID.Value);

            if (vid < 1)
            {
                lblBookingMsg.Visible = true;
                lblBookingMsg.Text = Localization.GetString("lblBookingMsg3.Text", this.LocalResourceFile);
                return false;
            }

            if (RadDatePicker1.SelectedDate == null || RadDatePicker2.SelectedDate == null || RadDatePicker1.SelectedDate > RadDatePicker2.SelectedDate)
            {
                lblBookingMsg.Visible = true;
                lblBookingMsg.Text = Localization.GetString("lblBookingMsg1.Text", this.LocalResourceFile);
                return false;
            }

            if (vpid < 1)
                vpid = AddBookingProduct(vid, productid);

            VendorBookingInfo binfo = GetBookingInfo(vid, vpid);

            objValvilioController.InsertVendorBooking(binfo);

            lblBookingMsg.Visible = true;
            lblBookingMsg.Text = Localization.GetString("lblBookingMsg2.Text", this.LocalResourceFile);
            return true;
        }

        /// <summary>
        /// Add item to a vendor's store.
        /// </summary>
        /// <param name="vid">Vendor ID</param>
        /// <param name="pid">DNN Product ID</param>
        private int AddBookingProduct(int vid, int pid)
        {
            // The returned value becomes the caller's vpid. The vendor product's quantity is the
            // product's QuantityOnHand, not the quantity the user typed.
            ProductsInfo pinfo = objProdCon.GetProducts(pid);

            string pname = GetProductName(pinfo.ProductID);
            return objValvilioController.AddVendorProduct(vid, pinfo.ProductID, pname, pinfo.QuantityOnHand, PortalId);
        }

        /// <summary>
        /// The shared registry button adds to the registry in registry mode and reserves in both
        /// booking modes.
        /// </summary>
        protected void btnAddToRegistry_Click(object sender, EventArgs e)
        {
            string vStoreType = GetValvilioSettingString("VendorStoreType");

            switch (vStoreType)
            {
                case "EnableRegistry":
                    AddRegistryProduct();
                    break;

                case "EnableBookings":
                case "EnableReservations":
                    ReserveBookingProduct();
                    break;

            }
        }

        /// <summary>
        /// Deletes this product from the current vendor's registry and clears hdVendorProductID, so
        /// the next add passes the vpid &lt; 1 check in AddRegistryProduct. It then swaps the
        /// buttons back to the add state.
        /// </summary>
        protected void btnRemoveItem_Click(object sender, EventArgs e)
        {
            int vid = ValvilioTools.ConvertToInteger(hdVendorID.Value);

            objValvilioController.DeleteVendorProduct1(vid, productid);
            hdVendorProductID.Value = "";

            btnAddToRegistryContainer.Visible = true;
            btnRemoveItemContainer.Visible = false;

            trMinOrderQtyMsg.Visible = true;
            lblMinOrderQtyMsg.Text = Localization.GetString("RemovedFromRegistry_Msg.Text", this.LocalResourceFile);
        }

        /// <summary>
        /// Colours each calendar day inside the vendor's date range by availability. It sums
        /// purchased and reserved quantities from every booking of this product that covers that
        /// day, and compares them with the product's QuantityOnHand.
        /// </summary>
        protected void RadCalendar1_DayRender(object sender, Telerik.Web.UI.Calendar.DayRenderEventArgs e)
        {
            System.DateTime dtDate = e.Day.Date;

            int vid = ValvilioTools.ConvertToInteger(hdVendorID.Value);
            VendorInfo vinfo = objValvilioController.GetVendorByID(vid);

            if (vinfo != null)
            {
                // Days outside the vendor's start–end range, or with no vendor found, keep their
                // default style.
                if (dtDate >= vinfo.StartDate && dtDate <= vinfo.EndDate)
                {
                    DataSet myDataSet = objValvilioController.GetVendorBookingByPID(productid, PortalId);

                    int totalQty = objProdCon.GetProducts(productid).QuantityOnHand;
                    int qtyBooked = 0;
                    int qtyReserved = 0;

                    foreach (DataRow dr in myDataSet.Tables[0].Rows)
                    {
                        DateTime sd = ValvilioTools.ConvertToDateTime(dr["StartDate"]);
                        DateTime ed = ValvilioTools.ConvertToDateTime(dr["EndDate"]);

                        if (dtDate >= sd && dtDate <= ed)
                        {
                            qtyBooked += ValvilioTools.ConvertToInteger(dr["BookQtyPurchased"]);
                            qtyReserved += ValvilioTools.ConvertToInteger(dr["BookQtyReserved"]);
                        }
                    }

                    // With 5 in stock: 5 purchased gives "scBookingPurchased"; 3 purchased and 2
                    // reserved gives "scBookingReserved"; 3 purchased and 1 reserved gives
                    // "scBookingAvailable".
                    if (qtyBooked >= totalQty)
                        e.Cell.CssClass = "scBookingPurchased";
                    else if ((qtyBooked + qtyReserved) >= totalQty)
                        e.Cell.CssClass = "scBookingReserved";
                    else
                        e.Cell.CssClass = "scBookingAvailable";
                }
            }
        }

        /// <summary>
        /// Binds the review list and sets both rating gauges and the summary labels from the
        /// product's review totals. The labels read Gauge1 only.
        /// </summary>
        private void BindProductReviews()
        {
            if (productid > 0)
            {
                dtProductReviews.DataSource = objValvilioController.ListProductReview(productid);
                dtProductReviews.DataBind();

                /** Rating summery label **/

                ProductReviewInfo rinfo = objValvilioController.GetProductReviewAvg(productid);

                Gauge1.CurrentRating = 0;
                Gauge2.CurrentRating = 0;

                // Both gauges stay at 0 when there are no reviews or no stars, so the average is
                // only worked out when TotalReviews is above zero.
                if (rinfo.TotalReviews > 0 && rinfo.TotalStars > 0)
                {
                    Gauge1.CurrentRating = rinfo.TotalStars / rinfo.TotalReviews;
                    Gauge2.CurrentRating = rinfo.TotalStars / rinfo.TotalReviews;
                }

                lblRateSummary.Text = Localization.GetString("Customer_Review.Text", this.LocalResourceFile) +
                    " " + rinfo.TotalReviews + " " + Localization.GetString("reviews.Text", this.LocalResourceFile);

                lblAvgStars.Text = Localization.GetString("Average.Text", this.LocalResourceFile) + " " +
                    Convert.ToString(Gauge1.CurrentRating) + " " + Localization.GetString("Stars.Text", this.LocalResourceFile);

                lblAvgStars2.Text = Localization.GetString("Average.Text", this.LocalResourceFile) + " " +
                    Convert.ToString(Gauge1.CurrentRating) + " " + Localization.GetString("Stars.Text", this.LocalResourceFile);
            }
        }

        protected void Rating1_Changed(object sender, AjaxControlToolkit.RatingEventArgs e)
        {
            System.Threading.Thread.Sleep(500);

            int score = Convert.ToInt16(e.Value);

            String str = String.Empty;

            switch (score)
            {
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
            }
        }


        /// <summary>
        /// A signed-in user has the model name put in the session and is sent to the WriteReviews
        /// control. Anyone else goes to the login page with the current URL encoded as ReturnUrl,
        /// so they come back here afterwards.
        /// </summary>
        protected void lbWriteReview_Click(object sender, EventArgs e)
        {
            if (HttpContext.Current.User.Identity.IsAuthenticated)
            {
                String[] prod = { lblModel.Text, Session["ImageName"].ToString() };
                Session["ModelName"] = lblModel.Text;

                productid = Convert.ToInt32(Session["ProductID"]);

                Response.Redirect(EditUrl("WriteReviews"));
            }
            else
            {
                Response.Redirect(DotNetNuke.Common.Globals.NavigateURL("Login") + "?ReturnUrl=" + Server.UrlEncode(Request.RawUrl), true);
            }
        }

        /// <summary>
        /// Binds the variant matrix header, its detail rows and its footer for the product in
        /// Session["ProductID"]. The local productid hides the member, and a value that does not
        /// parse gives 0.
        /// </summary>
        private void BindMatrix()
        {
            if (Session["ProductID"] != null)
            {
                int productid = 0;

                int.TryParse(Session["ProductID"].ToString(), out productid);

                dtMatrixHeader.DataSource = objProdCon.ListVMatrix(productid);
                dtMatrixHeader.DataBind();

                dtProductslist.DataSource = objProdCon.ListVMatrixDetailPD(productid);
                dtProductslist.DataBind();

                VMatrixFooterInfo vinfo = objProdCon.GetVMatrixFooter(productid);

                if (vinfo != null)
                {
                    lblMatrixFooter.Text = vinfo.Footer;
                }

                // The matrix tab is shown only when the detail list has rows, so a product without
                // matrix data keeps it hidden.
                if (dtProductslist.Items.Count > 0)
                {
                    tabliMatrix.Visible = true;
                }
            }
        }

        /// <summary>
        /// For each header item, non-empty outer axis labels are copied into the page header
        /// labels, so the last non-empty one wins. Columns 5 to 10 have their header placeholders
        /// hidden when their title is empty; columns 1 to 4 are always shown.
        /// </summary>
        protected void dtMatrixHeader_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Label lb = (e.Item.FindControl("lblYOuterLabel") as Label);

                if (lb.Text != null && lb.Text != "")
                {
                    this.lblYOuterLabelHdr.Text = lb.Text;
                }

                lb = (e.Item.FindControl("lblXOuterLabel") as Label);

                if (lb.Text != null && lb.Text != "")
                {
                    this.lblXOuterLabelHdr.Text = lb.Text;
                }

                lb = (e.Item.FindControl("lblxAxisTitle5") as Label);

                if (lb.Text == null || lb.Text == "")
                {
                    PlaceHolder ph = (e.Item.FindControl("phHdr5") as PlaceHolder);
                    ph.Visible = false;
                }

                lb = (e.Item.FindControl("lblxAxisTitle6") as Label);

                if (lb.Text == null || lb.Text == "")
                {
                    PlaceHolder ph = (e.Item.FindControl("phHdr6") as PlaceHolder);
                    ph.Visible = false;
                }

                lb = (e.Item.FindControl("lblxAxisTitle7") as Label);

                if (lb.Text == null || lb.Text == "")
                {
                    PlaceHolder ph = (e.Item.FindControl("phHdr7") as PlaceHolder);
                    ph.Visible = false;
                }

                lb = (e.Item.FindControl("lblxAxisTitle8") as Label);

                if (lb.Text == null || lb.Text == "")
                {
                    PlaceHolder ph = (e.Item.FindControl("phHdr8") as PlaceHolder);
                    ph.Visible = false;
                }

                lb = (e.Item.FindControl("lblxAxisTitle9") as Label);

                if (lb.Text == null || lb.Text == "")
                {
                    PlaceHolder ph = (e.Item.FindControl("phHdr9") as PlaceHolder);
                    ph.Visible = false;
                }

                lb = (e.Item.FindControl("lblxAxisTitle10") as Label);

                if (lb.Text == null || lb.Text == "")
                {
                    PlaceHolder ph = (e.Item.FindControl("phHdr10") as PlaceHolder);
                    ph.Visible = false;
                }

            }
        }

        protected void dtProductslist_ItemCreated(object sender, DataListItemEventArgs e)
        {

        }
    }
}
