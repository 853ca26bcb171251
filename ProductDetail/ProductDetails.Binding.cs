/*
 * Fills a product detail page from one product record, the module settings, the session and the
 * current user's roles. BindDetails is the main pass. It sets labels, prices, images, gallery
 * thumbnails, description tabs and page metadata, then calls CheckMemberPricing and
 * CheckTabPermissions, which can override what it has just set. The other private methods each
 * bind one optional area: custom fields, quantity discounts, videos, articles, the mini cart,
 * settings-driven visibility, the previous order and a posted variant value. Values shared with
 * later requests or client script go through Session, ViewState and hidden fields rather than
 * return values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using DotNetNuke.Entities.Modules;
using Valvilio.DNN.Modules.BuyNow;
using System.Data;
using DotNetNuke.Services.Localization;
using DotNetNuke.Entities.Users;
using DotNetNuke.Security;
using Telerik.Web.UI;
using DotNetNuke.Framework.JavaScriptLibraries;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Tabs;
using System.Collections;
using DotNetNuke.Framework;

namespace Valvilio.DNN.Modules.ProductDetail 
{
    public partial class ProductDetails : PortalModuleBase
    {
        /// <summary>
        /// Order matters here: the base price is written before CheckMemberPricing, because that
        /// call may hide the base price row, and the sale price block runs last so that it can
        /// strike through whichever price label is showing. The price shown can come from the
        /// module setting or from the product's own flag, since either one turns on the
        /// user-entered amount.
        /// </summary>
        public void BindDetails(ProductsInfo pinfo)
        {
            //Side Bar Controls
            if (GetSettingsValue("ShowShareBarPD"))
            {
                // The share bar is loaded as a child user control on every call, not only on the
                // first request, so it is rebuilt on postbacks as well.
                Control sharebar = LoadControl("sharebar.ascx");
                dvShareBar.Controls.Add(sharebar);
                dvShareBar.Visible = true;
            }

            if (GetSettingsValue("ShowAddToCartTopPD"))
            {
                ibAddtoCartContainerTop.Visible = true;
            }


            //Hide-Show Qte
            if (GetSettingsValue("UserEnteredAmountPD") || pinfo.UserEnteredAmount)
            {
                _showUserEnteredAmount = true;
            }

            //Show Product Image
            string productImageName = Convert.ToString(pinfo.ProductImage);



            // Images and the session image name are set only on the first request; on postbacks
            // the controls keep the values restored from view state.
            if (!Page.IsPostBack)
            {
                Session["ImageName"] = productImageName;
                Image1.ImageUrl = Image(productImageName, pinfo.PortalID.ToString());
                imgTop.ImageUrl = Image(productImageName, pinfo.PortalID.ToString());

                // The top image becomes the company logo only for an authenticated user on a
                // product flagged to use it. If the logo query returns several rows, each one
                // overwrites the URL and the last row wins. With no rows, it falls back to the
                // product image.
                if (HttpContext.Current.User.Identity.IsAuthenticated && pinfo.UseCompanyLogo)
                {
                    DataSet logoDs = objProdCon.GetCompanyLogo(UserInfo.Username, PortalId);
                    if (logoDs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in logoDs.Tables[0].Rows)
                        {

                            imgTop.ImageUrl = this.PortalSettings.HomeDirectory + @"ValvilioRegPro//Uploads//" + dr["FileUpload"].ToString();
                        }
                    }
                    else
                    {
                        imgTop.ImageUrl = Image(productImageName, pinfo.PortalID.ToString());
                    }
                }
                else
                {
                    imgTop.ImageUrl = Image(productImageName, pinfo.PortalID.ToString());
                }
            }
                            
            lblModel.Text = pinfo.ModelName;

            if (GetSettingsValue("ShowProductNameTopPD"))
            {
                dvProductNameTop.Visible = true;
                lblProductNameTop.Text = pinfo.ModelName;
            }

            txtSKU.Text = Convert.ToString(pinfo.ModelNumber);
            lblSummary.Text = pinfo.Summary;


            if (pinfo.HideQuantity)
            {
                trQuantity.Visible = false;
            }

            // A hidden price wins over a user-entered amount. Otherwise, in user-entered mode, the
            // fixed price labels are swapped for an editable box holding the unit cost with two
            // decimals, for example 12.5 becomes "12.50".
            if (pinfo.HidePrice)
            {
                trPrice.Visible = false;
            }
            else if (_showUserEnteredAmount)
            {
                lblPrice.Visible = false;
                lblEUVATIncPrice.Visible = false;
                txtPrice.Visible = true;
                txtPrice.Text = string.Format("{0:0.00}", pinfo.UnitCost);
            }

            // The raw unit cost goes into a hidden field, unformatted, so the client side can read
            // the base price separately from the culture-formatted label.
            hdBaseCost.Value = pinfo.UnitCost.ToString();
            lblPriceUnits.Text = pinfo.PriceUnits;

            GetEUVATSettings();

            // The EUVATEnable session flag is read only after GetEUVATSettings has run. The
            // VAT-inclusive label is shown only when the formatter returns a non-empty string.
            if (Session["EUVATEnable"] != null && (bool)Session["EUVATEnable"])
            {
                lblPrice.Text = GetDisplayPrice(pinfo.UnitCost, GetProductTaxRate());
                lblEUVATIncPrice.Text = GetDisplayPriceIncVAT(pinfo.UnitCost, GetProductTaxRate());
                if (lblEUVATIncPrice.Text != "")
                    lblEUVATIncPrice.Visible = true;
            }
            else
                lblPrice.Text = pinfo.UnitCost.ToString("C", GetMyCurrency());

            //Check Sale Price info
            CheckMemberPricing(pinfo);

            // A sale price shows only when the module setting is the exact string "True" and the
            // sale price is above zero. The regular price label is then given the strike-through
            // CSS class, and the VAT-inclusive regular price is hidden.
            if (GetValvilioSettingString("EnableSalePrices") == "True" && pinfo.SalePrice > 0)
            {
                hdShowSalePrice.Value = "True";
                lblPrice.CssClass = @"ValvilioPriceStrike";
                trSalePrice.Visible = true;
                lblSalePrice.Text = pinfo.SalePrice.ToString("C", GetMyCurrency());
                if (Session["EUVATEnable"] != null && (bool)Session["EUVATEnable"])
                {
                    lblSalePriceEUVATIncPrice.Text = GetDisplayPriceIncVAT(pinfo.SalePrice, pinfo.TaxRate);
                    lblSalePriceEUVATIncPrice.Visible = true;
                }
                lblEUVATIncPrice.Visible = false;
            }

            // The order quantity limits are kept in ViewState so they are still available on
            // postbacks, when this binding code may not run again.
            ViewState["MinOrderQty"] = pinfo.MinOrderQty;
            ViewState["MaxOrderQty"] = pinfo.MaxOrderQty;

            hdLeadTime.Value = pinfo.LeadTime;

            //Display SoldOut message
            if (GetSettingsValue("ShowSoldOutPD"))
            {
                // The sold-out message needs both the setting and a stock level of zero or less,
                // so negative stock also counts as sold out.
                if ((pinfo.QuantityOnHand) <= 0)
                {
                    trStockMessage.Visible = true;
                    dvStockOut.Visible = true;
                }
            }

            //Display Rating system
            if (GetSettingsValue("ShowPDRating"))
            {
                trRating.Visible = true;
            }

            // Page title, description and keywords come from the product's SEO fields on every
            // call, and the tag values pass through Convert.ToString.
            BasePage.Title = Convert.ToString(pinfo.TitleTag);
            BasePage.Description = Convert.ToString(pinfo.DescriptionTag);
            BasePage.KeyWords = Convert.ToString(pinfo.KeywordTag);
            Image1.AlternateText = pinfo.AltTag1;

            //Display additional images with zoom
            string ImageGallery = "";

            if (Settings["PDImageGallery"] != null)
            {
                ImageGallery = Settings["PDImageGallery"].ToString();
            }

            // The zoom image record is fetched only in Zoom mode. In any other mode md stays a
            // fresh, empty instance and is not read by the LightBox branches.
            ZoomImageInfo md = new ZoomImageInfo();

            if (ImageGallery == "Zoom")
            {
                md = objProdCon.GetZoomImages(pinfo.ProductID);

                if (md != null)
                {
                    myMainImage.HRef = this.PortalSettings.HomeDirectory + "ValvilioCart//ZoomImages//" + md.ZoomImage1;
                    myMainImage.Title = pinfo.ModelName;
                }
            }

            // An extra image is used only when its name is longer than one character. With any
            // gallery setting other than "Zoom" or "LightBox", including an empty one, no case
            // matches and nothing is shown.
            if (pinfo.ProductImage2 != null && pinfo.ProductImage2.Length > 1)
            {
                switch (ImageGallery)
                {
                    // The zoom gallery row is made visible only here, so it appears only when a
                    // second image exists. Slot 1 then shows the main product image and slot 2
                    // shows image 2; thumbnails, full images and zoom images come from three
                    // sibling folders under the portal home directory.
                    case "Zoom":
                        trZoomGallery.Visible = true;
                        ibZoomPic1.ImageUrl = this.PortalSettings.HomeDirectory + "ValvilioCart/Thumbnails/" + pinfo.ProductImage;
                        ibZoomPic1.Visible = true;
                        ibZoomPic1.AlternateText = pinfo.AltTag1;
                        hdPic1.Value = this.PortalSettings.HomeDirectory + "ValvilioCart/Images/" + pinfo.ProductImage;
                        if (md != null)
                            hdZoomPic1.Value = this.PortalSettings.HomeDirectory + "ValvilioCart/ZoomImages/" + md.ZoomImage1;
                        ibZoomPic2.ImageUrl = this.PortalSettings.HomeDirectory + "ValvilioCart/Thumbnails/" + pinfo.ProductImage2;
                        ibZoomPic2.Visible = true;
                        ibZoomPic2.AlternateText = pinfo.AltTag2;
                        hdPic2.Value = this.PortalSettings.HomeDirectory + "ValvilioCart/Images/" + pinfo.ProductImage2;
                        if (md != null)
                            hdZoomPic2.Value = this.PortalSettings.HomeDirectory + "ValvilioCart/ZoomImages/" + md.ZoomImage2;
                        break;
                    // LightBox numbering is shifted by one from the zoom slots: myPic1 holds
                    // product image 2, myPic2 holds image 3, and so on. The main image is not
                    // repeated in the LightBox list.
                    case "LightBox":
                        trLightBoxGallery.Visible = true;
                        myPicURL1.HRef = this.PortalSettings.HomeDirectory + "ValvilioCart/Images/" + Convert.ToString(pinfo.ProductImage2);
                        myPic1.Src = this.PortalSettings.HomeDirectory + "ValvilioCart/Thumbnails/" + Convert.ToString(pinfo.ProductImage2);
                        myPicURL1.Visible = true;
                        myPic1.Visible = true;
                        myPic1.Alt = pinfo.AltTag2;
                        break;
                }
            }

            // Slots 3 to 6 follow the same pattern as slot 2 but do not touch the gallery row's
            // visibility, which only the image 2 block sets.
            if (pinfo.ProductImage3 != null && pinfo.ProductImage3.Length > 1)
            {
                switch (ImageGallery)
                {
                    case "Zoom":
                        ibZoomPic3.ImageUrl = this.PortalSettings.HomeDirectory + "ValvilioCart/Thumbnails/" + pinfo.ProductImage3;
                        ibZoomPic3.Visible = true;
                        ibZoomPic3.AlternateText = pinfo.AltTag3;
                        hdPic3.Value = this.PortalSettings.HomeDirectory + "ValvilioCart/Images/" + pinfo.ProductImage3;
                        if (md != null)
                            hdZoomPic3.Value = this.PortalSettings.HomeDirectory + "ValvilioCart/ZoomImages/" + md.ZoomImage3;
                        break;
                    case "LightBox":
                        myPicURL2.HRef = this.PortalSettings.HomeDirectory + "ValvilioCart/Images/" + Convert.ToString(pinfo.ProductImage3);
                        myPic2.Src = this.PortalSettings.HomeDirectory + "ValvilioCart/Thumbnails/" + Convert.ToString(pinfo.ProductImage3);
                        myPicURL2.Visible = true;
                        myPic2.Visible = true;
                        myPic2.Alt = pinfo.AltTag3;
                        break;
                }
            }

            if (pinfo.ProductImage4 != null && pinfo.ProductImage4.Length > 1)
            {
                switch (ImageGallery)
                {
                    case "Zoom":
                        ibZoomPic4.ImageUrl = this.PortalSettings.HomeDirectory + "ValvilioCart/Thumbnails/" + pinfo.ProductImage4;
                        ibZoomPic4.Visible = true;
                        ibZoomPic4.AlternateText = pinfo.AltTag4;
                        hdPic4.Value = this.PortalSettings.HomeDirectory + "ValvilioCart/Images/" + pinfo.ProductImage4;
                        if (md != null)
                            hdZoomPic4.Value = this.PortalSettings.HomeDirectory + "ValvilioCart/ZoomImages/" + md.ZoomImage4;
                        break;
                    case "LightBox":
                        myPicURL3.HRef = this.PortalSettings.HomeDirectory + "ValvilioCart/Images/" + Convert.ToString(pinfo.ProductImage4);
                        myPic3.Src = this.PortalSettings.HomeDirectory + "ValvilioCart/Thumbnails/" + Convert.ToString(pinfo.ProductImage4);
                        myPicURL3.Visible = true;
                        myPic3.Visible = true;
                        myPic3.Alt = pinfo.AltTag4;
                        break;
                }
            }

            if (pinfo.ProductImage5 != null && pinfo.ProductImage5.Length > 1)
            {
                switch (ImageGallery)
                {
                    case "Zoom":
                        ibZoomPic5.ImageUrl = this.PortalSettings.HomeDirectory + "ValvilioCart/Thumbnails/" + pinfo.ProductImage5;
                        ibZoomPic5.Visible = true;
                        ibZoomPic5.AlternateText = pinfo.AltTag5;
                        hdPic5.Value = this.PortalSettings.HomeDirectory + "ValvilioCart/Images/" + pinfo.ProductImage5;
                        if (md != null)
                            hdZoomPic5.Value = this.PortalSettings.HomeDirectory + "ValvilioCart/ZoomImages/" + md.ZoomImage5;
                        break;
                    case "LightBox":
                        myPicURL4.HRef = this.PortalSettings.HomeDirectory + "ValvilioCart/Images/" + Convert.ToString(pinfo.ProductImage5);
                        myPic4.Src = this.PortalSettings.HomeDirectory + "ValvilioCart/Thumbnails/" + Convert.ToString(pinfo.ProductImage5);
                        myPicURL4.Visible = true;
                        myPic4.Visible = true;
                        myPic4.Alt = pinfo.AltTag5;
                        break;
                }
            }


            if (pinfo.ProductImage6 != null && pinfo.ProductImage6.Length > 1)
            {
                switch (ImageGallery)
                {
                    case "Zoom":
                        ibZoomPic6.ImageUrl = this.PortalSettings.HomeDirectory + "ValvilioCart/Thumbnails/" + pinfo.ProductImage6;
                        ibZoomPic6.Visible = true;
                        ibZoomPic6.AlternateText = pinfo.AltTag6;
                        hdPic6.Value = this.PortalSettings.HomeDirectory + "ValvilioCart/Images/" + pinfo.ProductImage6;
                        if (md != null)
                            hdZoomPic6.Value = this.PortalSettings.HomeDirectory + "ValvilioCart/ZoomImages/" + md.ZoomImage6;
                        break;
                    case "LightBox":
                        myPicURL5.HRef = this.PortalSettings.HomeDirectory + "ValvilioCart/Images/" + Convert.ToString(pinfo.ProductImage6);
                        myPic5.Src = this.PortalSettings.HomeDirectory + "ValvilioCart/Thumbnails/" + Convert.ToString(pinfo.ProductImage6);
                        myPicURL5.Visible = true;
                        myPic5.Visible = true;
                        myPic5.Alt = pinfo.AltTag6;
                        break;
                }
            }

            //Display tab information
            DataSet ds = objProdCon.GetProductShowTabRoles(productid);

            // The role table is fetched once above and reused for all five tabs. A tab is bound
            // only when it has a name, and its tab item shows only if CheckTabPermissions allows
            // the current user.
            if (!string.IsNullOrEmpty(pinfo.TabName1))
            {
                tabliDesc1.Visible = CheckTabPermissions(ds, "1");
                lblTabTitleDesc1.Text = pinfo.TabName1;
                lblTabBodyDesc1.Text = pinfo.Description;
            }

            if (!string.IsNullOrEmpty(pinfo.TabName2))
            {
                tabliDesc2.Visible = CheckTabPermissions(ds, "2");
                lblTabTitleDesc2.Text = pinfo.TabName2;
                lblTabBodyDesc2.Text = pinfo.Description2;
            }

            if (!string.IsNullOrEmpty(pinfo.TabName3))
            {
                tabliDesc3.Visible = CheckTabPermissions(ds, "3");
                lblTabTitleDesc3.Text = pinfo.TabName3;
                lblTabBodyDesc3.Text = pinfo.Description3;
            }

            if (!string.IsNullOrEmpty(pinfo.TabName4))
            {
                tabliDesc4.Visible = CheckTabPermissions(ds, "4");
                lblTabTitleDesc4.Text = pinfo.TabName4;
                lblTabBodyDesc4.Text = pinfo.Description4;
            }

            if (!string.IsNullOrEmpty(pinfo.TabName5))
            {
                tabliDesc5.Visible = CheckTabPermissions(ds, "5");
                lblTabTitleDesc5.Text = pinfo.TabName5;
                lblTabBodyDesc5.Text = pinfo.Description5;
            }

            // Production - This needs to be added for registration products with booking (all other products will be set in the catalog)
            hdBooking.Value = "False";
            // hdBooking is first reset to "False" so that a postback cannot keep a stale "True"
            // from an earlier product.
            if (pinfo.Booking == true)
            {
                hdBooking.Value = "True";
            }
        }

        /// <summary>
        /// Shows member pricing in two ways. A flat member price label appears when
        /// _showMemberPrice is set. Separately, an authenticated user on a site using role-based
        /// pricing gets the prices from every role row they belong to.
        /// </summary>
        private decimal CheckMemberPricing(ProductsInfo pinfo)
        {
            decimal discountmemberprice = 0;

            if (_showMemberPrice)
            {
                trMemberPricingSingle.Visible = true;
                lblMemberPriceLabel.Visible = true;
                lblMemberPrice.Visible = true;

                // When EU VAT is on, both the net and the VAT-inclusive member prices use the
                // product's own tax rate, and the inclusive label stays hidden if it formats to an
                // empty string.
                if (Session["EUVATEnable"] != null && (bool) Session["EUVATEnable"])
                {
                    lblMemberPrice.Text = GetDisplayPrice(pinfo.MemberPrice, pinfo.TaxRate);
                    lblMemberEUVATIncPrice.Text = GetDisplayPriceIncVAT(pinfo.MemberPrice, pinfo.TaxRate);
                    if (lblMemberEUVATIncPrice.Text != "")
                        lblMemberEUVATIncPrice.Visible = true;
                }
                else
                    lblMemberPrice.Text = pinfo.MemberPrice.ToString("C", GetMyCurrency());
            }


            // 08310 - A user may not have the member price but may have a discount price for products
            // GET MEMBER PRICING
            if (HttpContext.Current.User.Identity.IsAuthenticated && hdValvilioMemberPricing.Value == "MemberPriceByRole")
            {
                DataSet dsMember = objValvilioController.GetMemberPricing(pinfo.ProductID, PortalId);

                // Each row the user's role matches overwrites the same controls, so when a user is
                // in several priced roles the last matching row decides what is shown.
                foreach (DataRow dr in dsMember.Tables[0].Rows)
                {
                    bool userRole = DotNetNuke.Security.PortalSecurity.IsInRole(dr["RoleName"].ToString());
                    if (userRole)
                    {
                        // A non-empty second label switches to a two-option choice and hides the
                        // normal price row. These option texts use the current culture's currency
                        // format, while the single-price branch below formats with the
                        // GetMyCurrency provider.
                        if (dr["MemberPriceLabel2"].ToString() != null && dr["MemberPriceLabel2"].ToString() != "" && dr["MemberPriceLabel2"].ToString() != string.Empty)
                        {
                            trPrice.Visible = false;
                            trMemberPricing.Visible = true;
                            optMemberPrice1.Value = Convert.ToString(dr["MemberPrice1"]);
                            // 07800 - added format because not always showing $ sign
                            optMemberPrice1.Text = dr["MemberPriceLabel1"].ToString() + " " + string.Format("{0:c}", Convert.ToDecimal(dr["MemberPrice1"]));
                            optMemberPrice2.Value = Convert.ToString(dr["MemberPrice2"]);
                            optMemberPrice2.Text = dr["MemberPriceLabel2"].ToString() + " " + string.Format("{0:c}", Convert.ToDecimal(dr["MemberPrice2"]));
                        }
                        else
                        {
                            // With one price only, the single member price row replaces the normal
                            // price row, and the normal price label takes the role's label text.
                            trPrice.Visible = false;
                            trMemberPricingSingle.Visible = true;
                            //Production - Corrected Member Pricing
                            lblMemberPriceLabel.Visible = true;
                            lblMemberPrice.Visible = true;
                            lblPriceLabel.Text = dr["MemberPriceLabel1"].ToString();
                            lblMemberPrice.Text = string.Format(GetMyCurrency(), "{0:C}", dr["MemberPrice1"]);
                        }
                    }
                }
                
            }

            return discountmemberprice;

        }

        //Private Bind Custom Fields
        private void BindCustomFields()
        {
            // Nothing is bound for a product id of zero or less. Each custom field row sets the
            // tab title, so the last row's TabName is used.
            if (productid > 0)
            {
                string customfields = "";
                DataSet ds = objProdCon.ListProductCustomFields(productid);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    tabliCustomFields.Visible = true;

                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        TabPanel7.Text = dr["TabName"].ToString();
                        // Rows are joined as "Label:  Value" followed by two HTML line breaks. For
                        // example, rows (Size, L) and (Color, Red) give "Size:  L<br><br>Color:
                        // Red<br><br>".
                        customfields = customfields + dr["Label"].ToString() + ":  " + dr["CustomFieldValue"].ToString() + "<br><br>";
                    }

                    lblCustomFields.Text = customfields;
                }
            }
        }

        //Private Bind Qty Discounts In Tab
        private void BindDiscountsInTab(string displayInTab, string displayOutsideTab)
        {
            // The discount list is loaded once and bound to two separate instances of the same
            // user control, one inside the tabs and one outside. Each one is controlled by its own
            // "True" string flag, so both, either or neither can appear.
            if (productid > 0)
            {
                System.Collections.ArrayList ar = objValvilioController.ListQtyDiscount(productid);

                if (displayInTab == "True")
                {
                    tabliDiscounts.Visible = true;
                    Control qtyDiscountsT = LoadControl("QtyDiscounts.ascx");
                    phQtyDiscountsTab.Controls.Add(qtyDiscountsT);
                    // The grid is found by its id inside the loaded control, so the control must
                    // contain a GridView with the id grdQtyDiscounts.
                    GridView grdQtyDiscountsT = qtyDiscountsT.FindControl("grdQtyDiscounts") as GridView;
                    grdQtyDiscountsT.DataSource = ar;
                    grdQtyDiscountsT.DataBind();
                }

                if (displayOutsideTab == "True")
                {
                    trQtyDiscounts.Visible = true;
                    Control qtyDiscountsO = LoadControl("QtyDiscounts.ascx");
                    phQtyDiscounts.Controls.Add(qtyDiscountsO);
                    GridView grdQtyDiscounts = qtyDiscountsO.FindControl("grdQtyDiscounts") as GridView;
                    grdQtyDiscounts.DataSource = ar;
                    grdQtyDiscounts.DataBind();
                }
            }
        }

        //Private Bind Videos In Tab
        private void BindVideosInTab()
        {
            if (productid > 0)
            {
                // The video tab appears only when the video list control file exists on disk, so
                // the page works when that module is not installed.
                if (System.IO.File.Exists(Server.MapPath("~/DesktopModules/ValvilioVideo/VideoList.ascx")))
                {
                    tabliVideos.Visible = true;
                    Control videolist = LoadControl("~/DesktopModules/ValvilioVideo/VideoList.ascx");
                    phVideosTab.Controls.Add(videolist);
                }
            }
        }


        //Private Bind Articles In Tab
        private void BindArticlesInTab()
        {
            if (productid > 0)
            {
                // The article tab and path settings are copied to hidden fields even when the
                // article control is not installed, so client script can still read them.
                hdDigArticleTab.Value = ValvilioTools.ConvertToString(this.Settings["DigArticleTab"]);
                hdDigArticlePath.Value = ValvilioTools.ConvertToString(this.Settings["DigArticlePath"]);

                if (System.IO.File.Exists(Server.MapPath("~/DesktopModules/ValvilioArticle/ArticleList.ascx")))
                {
                    tabliArticles.Visible = true;
                    Control articlelist = LoadControl("~/DesktopModules/ValvilioArticle/ArticleList.ascx");
                    phArticlesTab.Controls.Add(articlelist);
                }
            }
        }


        //Bind Mini Cart
        private void LoadMiniCart(string myMiniCart)
        {
            // Totals the quantities in the session cart table for the mini cart label. Any error
            // is written to the event log as an admin alert and is not thrown, so a damaged cart
            // does not stop the page from rendering.
            try
            {
                decimal TotalOrder = 0;

                if (Session["_ProductList"] != null)
                {
                    // The session table is read into the _ProductList field, so after this call
                    // that field refers to the current cart.
                    _ProductList = (DataTable)Session["_ProductList"];

                    decimal Quantity = 0;
                    decimal SalesTotal = 0;

                    // Quantities are summed as decimals, so rows with quantities 2 and 3 give a
                    // label of "5".
                    foreach (DataRow dr in _ProductList.Rows)
                    {
                        Quantity = Quantity + Convert.ToDecimal(dr["Quantity"]);
                        SalesTotal = (decimal)Convert.ToInt32(dr["Quantity"]) * Convert.ToDecimal(dr["UnitCost"]);
                        TotalOrder = TotalOrder + SalesTotal;
                    }

                    lblQty.Text = Quantity.ToString();
                }
            }
            catch (Exception ex)
            {
                objEventLog.AddLog("Product Details loadminicart error: ", ex.Message, PortalSettings, -1, DotNetNuke.Services.Log.EventLog.EventLogController.EventLogType.ADMIN_ALERT);
            }
        }

        //Set Hide Values
        private void SetHideValues(bool showPDUDF)
        {
            // Applies the module's show/hide settings on top of whatever the binding code has
            // already made visible. It only hides the add-to-cart, price, quantity and tab
            // controls, and it only shows the optional rows.
            bool HideATC = false;
            bool HidePrice = false;
            bool HideQuantity = false;
            bool ShowLB = false;
            bool ShowTB = false;

            bool HideTabs = false;

            HideATC = GetSettingsValue("HideAddToCartPD");
            HidePrice = GetSettingsValue("HidePricePD");
            HideQuantity = GetSettingsValue("HideQuantityPD");
            HideTabs = GetSettingsValue("HideTabsPD");

            ShowLB = GetSettingsValue("ShowPDLB");
            ShowTB = GetSettingsValue("ShowPDTB");

            // The related product flags are stored as bool.ToString(), giving "True" or "False"
            // strings in the hidden fields.
            hdShowRPSku.Value = GetSettingsValue("ShowRelatedProductSku").ToString();
            hdShowRPDesc.Value = GetSettingsValue("ShowRelatedProductDesc").ToString();

            //Show Mini Cart
            myMiniCart = "";

            if (Settings["PDMiniCart"] != null)
            {
                myMiniCart = Settings["PDMiniCart"].ToString();
            }

            bool ShowSummaryPD = GetSettingsValue("ShowPDSummary");
            bool ShowSKUPD = GetSettingsValue("ShowPDSKU");

            if (HideATC == true)
            {
                ibAddtoCartContainer.Visible = false;
                ibViewCart.Visible = false;
            }

            // Hiding the price here covers the label, the amount and the editable price box
            // together, so a user-entered amount set up earlier is hidden as well.
            if (HidePrice == true)
            {
                lblPriceLabel.Visible = false;
                lblPrice.Visible = false;
                txtPrice.Visible = false;
                lblEUVATIncPrice.Visible = false;

            }

            if (HideQuantity == true)
            {
                trQuantity.Visible = false;
            }
            if (HideTabs == true)
            {
                pdTabLabels.Visible = false;
                pdTabControl.Visible = false;
            }


            bool required;


            // The list box row needs both the ShowPDLB setting and the showPDUDF argument; the
            // text box row below depends only on its own setting.
            if (ShowLB == true)
            {
                if (showPDUDF)
                {
                    trPDLB.Visible = true;
                    trPDSpacer.Visible = true;
                    lblPDLBLabel.Text = Settings["PDLBLabel"].ToString();
                    txtPDLBText.Text = Settings["PDLBText"].ToString();
                }
            }

            if (ShowTB == true)
            {
                trPDTB.Visible = true;
                lblPDTBLabel.Text = Settings["PDTBLabel"].ToString();
                // The text box validator is only ever switched on here, never off, so its disabled
                // state must come from the markup.
                required = GetSettingsValue("PDTBRequired");
                if (required == true)
                {
                    rfvtxtPDTB.Enabled = true;
                }
            }
            if (myMiniCart == "ShowBuiltinMiniCart")
            {
                tblMiniCart.Visible = true;
            }


            if (ShowSummaryPD == true)
            {
                trSummary.Visible = true;
            }

            if (ShowSKUPD == true)
            {
                trSKU.Visible = true;
            }


        }

        //Added to solve the 4 tabs issue
        private bool CheckTabPermissions(DataSet ds, string tabNumber)
        {
            // Grants access when the table is empty or has no rows for this tab. When rows exist
            // for the tab, access is granted only if the user is in at least one of their roles.
            bool userRole = false;

            if (ds.Tables[0].Rows.Count > 0)
            {
                System.Data.DataTable table = ds.Tables[0];
                // The tab number is inserted directly into a DataTable filter expression, so it
                // must be a numeric string such as "3", which produces "TabNumber = 3".
                DataRow[] drs = table.Select("TabNumber = " + tabNumber);
                if (drs.Length > 0)
                {
                    foreach (DataRow dr in drs)
                    {
                        userRole = PortalSecurity.IsInRole(dr["RoleName"].ToString());
                        if (userRole)
                        {
                            userRole = true;
                            break;
                        }
                    }
                }
                else
                {
                    userRole = true;
                }
            }
            else
            {
                userRole = true;
            }

            return userRole;

        }



        /// <summary>
        /// Shows the previous order's variant choices for this product. A missing setting or
        /// "NoOrderAsIs" shows nothing. "ShowOrderAsIsByProduct" defers to the product's own flag.
        /// Any other value always shows it.
        /// </summary>
        private void BindOrderAsIs()
        {
            if (Settings["ShowOrderAsIs"] != null)
            {
                string showOrderAsIsModuleSetting = Settings["ShowOrderAsIs"].ToString();

                if (showOrderAsIsModuleSetting == "NoOrderAsIs")
                {
                    // if module setting says NO then nothing is displayed
                    return;
                }
                else if (showOrderAsIsModuleSetting == "ShowOrderAsIsByProduct")
                {
                    // if module says depends on product setting
                    Products2Info pi = objProdCon.GetProducts2(productid);

                    if ((pi == null) || (pi != null && !pi.ShowOrderAsIs))
                    {
                        return;
                    }
                }
                //else neither* (a valid multiple choice module setting)
                //or showOrderAsIs is enabled for product so show order as is box:

                // display last orderasis (session value)
                StoreOrderDetailsInfo oai = objProdCon.GetOrderAsIs(UserInfo.UserID, productid);

                if (oai != null)
                {
                    // The previous product name is stored in the session even when it has no
                    // variants, so later code can read it either way.
                    Session["OrderAsIsProdName"] = oai.ProductName;

                    if (oai.ProductName.Contains("="))
                    {
                        trOrderAsIs.Visible = true;
                        string variantstable = "<table>";
                        variantstable = variantstable + "<tr><td></td></tr>";
                        // The text up to and including the first comma and the space after it is
                        // cut off. For "Shirt, Color=Red, Size=L", pos is 5, Remove(0, 7) leaves
                        // "Color=Red, Size=L", and the rows become "Color: Red" and " Size: L".
                        // With no comma, pos is -1 and only the first character is removed.
                        int pos = oai.ProductName.IndexOf(",");
                        string[] variants = new string[30];
                        string myOrderAsIsProdName = oai.ProductName.Remove(0, pos + 2);

                        foreach (var myString in myOrderAsIsProdName.Split(','))
                        {
                            // Each comma-separated segment must contain '=' because index 1 is
                            // read directly. Both name and value are HTML-encoded before they are
                            // placed in the table markup.
                            string[] variations = myString.Split('=');
                            variantstable = variantstable + "<tr>";
                            variantstable = variantstable + "<td>" + HttpUtility.HtmlEncode(variations[0]) + ":&nbsp;</td>";
                            variantstable = variantstable + "<td><b>" + HttpUtility.HtmlEncode(variations[1]) + "</b></td>";
                            variantstable = variantstable + "</tr>";
                        }
                        variantstable = variantstable + "<tr><td></td></tr>";
                        variantstable = variantstable + "</table>";
                        lblOrderAsIs.Text = variantstable;
                    }
                }
            }
        }

        /// <summary>
        /// Reads a numeric variant value from the raw posted form for a control whose name contains
        /// ctrlPrefix. It returns 0 when no occurrence is found or when the value does not parse as
        /// an integer.
        /// </summary>
        private int GetConditionalVariantValue(string ctrlPrefix)
        {
            int variantValue = 0;
            string formValue = "";

            // Request.Form.ToString() gives the URL-encoded "key=value&key=value" string, so
            // values are matched and split in their encoded form.
            string[] reqString = Request.Form.ToString().Split('&');

            // find how many occurences of ctrlPrefix exist
            int occurence = FindOccurence(ctrlPrefix);

            if (occurence > 0)
            {
                for (int cnt = 1; cnt <= occurence; cnt++)
                {
                    for (int i = 0; i < reqString.Length; i++)
                    {
                        // The match is a substring test on the whole "key=value" segment, so the
                        // prefix can also match inside a value. The ScriptManager and
                        // __EVENTTARGET keys are skipped because their values can name the
                        // control. For example, "__EVENTTARGET=ddlColor" is skipped and
                        // "ddlColor=3" returns 3.
                        if (reqString[i].Contains(ctrlPrefix))
                        {
                            string confirmCtrlPrefix = reqString[i].Split('=')[0];

                            if (confirmCtrlPrefix != "ScriptManager" && confirmCtrlPrefix != "__EVENTTARGET")
                            {
                                formValue = reqString[i].Split('=')[1];
                                int.TryParse(formValue, out variantValue);
                                break;

                            }
                        }
                    }
                }
            }

            return variantValue;
        }
        
    }

}
