/*
 * Handles the shopper's option choices and the add-to-cart button on the product detail view.
 * Variant controls are located by IDs built from a prefix (ddl, rbl, cbl, tbl), the group or
 * variant name without spaces, and the product ID. GetPrice, GetWeight and GetProductName walk the
 * same variant tables and read those controls to total price adjustments, weight adjustments and a
 * descriptive name. Selection events recompute the displayed price through GetPrice and the VAT
 * helpers. A click runs stock, booking and quantity checks, adds the product and any bundle items
 * through AddToCart, then chooses the cart display through RedirectToCartPage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using Valvilio.DNN.Modules.BuyNow;
using DotNetNuke.Common;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Localization;
using DotNetNuke.Entities.Tabs;
using DotNetNuke.Security;
using DotNetNuke.Security.Membership;

namespace Valvilio.DNN.Modules.ProductDetail
{
    public partial class ProductDetails : PortalModuleBase
    {
        #region RadioChange
        /// <summary>
        /// Reprices after a radio selection, then swaps the main image to the chosen variant's
        /// picture.
        /// </summary>
        private void rbl_SelectedIndexChanged(object sender, EventArgs e)
        {
            decimal price = GetPrice();

            // VAT display here is decided by the module setting EUVATEnable read through
            // GetSettingsValue.
            if (GetSettingsValue("EUVATEnable"))
            {
                lblPrice.Text = GetDisplayPrice(price, GetProductTaxRate());
                lblEUVATIncPrice.Text = GetDisplayPriceIncVAT(price, GetProductTaxRate());
                if (lblEUVATIncPrice.Text != "")
                {
                    lblEUVATIncPrice.Visible = true;
                }
            }
            else
            {
                if (_showUserEnteredAmount)
                {
                    // In user-entered-amount mode, the computed price is written back into the
                    // editable price box in invariant "f2" form. For example, 12.5 becomes
                    // "12.50".
                    txtPrice.Text = price.ToString("f2", System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    lblPrice.Text = price.ToString("C", GetMyCurrency());
                }
            }

            int productid = Convert.ToInt32(Session["ProductID"]);
            int variantid;
            RadioButtonList rbl;

            ProductsInfo pri = objProCon.GetProducts(productid);

            string rblName = string.Empty;
            string variantGroup = string.Empty;
            DataSet dsPV = objProCon.GetProductVariants(pri.ProductID);
            ProductVariantInfo pvi;

            // Every variant table must hold at least one row, because Rows[0] supplies the group
            // name. Groups are visited in order, so a later radio group with an image overrides an
            // earlier one.
            foreach (DataTable dt in dsPV.Tables)
            {
                variantGroup = dt.Rows[0]["VariantGroup"].ToString();
                rblName = string.Format("rbl{0}{1}", variantGroup.Replace(" ", ""), pri.ProductID);

                rbl = ControlUtil.FindChildControlById(tblVariants, rblName) as RadioButtonList;
                if (rbl != null && rbl.SelectedItem != null)
                {
                    Int32.TryParse(rbl.SelectedValue, out variantid);
                    pvi = objProCon.GetProductVariant(variantid);

                    // A selected variant without an image leaves the current main image unchanged.
                    if (pvi.VariantImage != null && pvi.VariantImage != "" && pvi.VariantImage != string.Empty)
                    {
                        string str = System.Convert.ToString(pvi.VariantImage);
                        Image1.ImageUrl = ImageVariant(str, pri.CategoryID, pri.Manufacturer);
                    }
                }
            }
        }
        #endregion

        #region CheckChange
        /// <summary>
        /// Reprices after a checkbox change, the same way as the radio handler but without touching
        /// the image.
        /// </summary>
        private void cbl_SelectedIndexChanged(object sender, EventArgs e)
        {
            decimal price = GetPrice();
            if (GetSettingsValue("EUVATEnable"))
            {
                lblPrice.Text = GetDisplayPrice(price, GetProductTaxRate());
                lblEUVATIncPrice.Text = GetDisplayPriceIncVAT(price, GetProductTaxRate());
                if (lblEUVATIncPrice.Text != "")
                {
                    lblEUVATIncPrice.Visible = true;
                }
            }
            else
            {
                if (_showUserEnteredAmount)
                {
                    txtPrice.Text = price.ToString("f2", System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    lblPrice.Text = price.ToString("C", GetMyCurrency());
                }
            }
        }
        #endregion

        #region TextChange
        /// <summary>
        /// Reprices after text entry, then mirrors the typed text onto a label over the product
        /// image.
        /// </summary>
        private void tbl_TextChanged(object sender, EventArgs e)
        {
            decimal price = GetPrice();
            if (GetSettingsValue("EUVATEnable"))
            {
                lblPrice.Text = GetDisplayPrice(price, GetProductTaxRate());
                lblEUVATIncPrice.Text = GetDisplayPriceIncVAT(price, GetProductTaxRate());
                if (lblEUVATIncPrice.Text != "")
                {
                    lblEUVATIncPrice.Visible = true;
                }
            }
            else
            {
                lblPrice.Text = price.ToString("C", GetMyCurrency());
            }

            TextBox textBox = (TextBox)sender;
            // hdShowIconPosition places the text on the side opposite the icon: "Left" uses the
            // right label and "Right" the left label, both with the icon CSS class. Any other
            // non-empty value uses the left label without that class, and an empty value uses the
            // central label.
            if (!string.IsNullOrEmpty(hdShowIconPosition.Value))
            {
                switch (hdShowIconPosition.Value)
                {
                    case "Left":
                        lblCustomImageTextRight.Text = textBox.Text;
                        lblCustomImageTextRight.Visible = true;
                        lblCustomImageTextRight.CssClass = "scCustomImageTextIcons";
                        break;
                    case "Right":
                        lblCustomImageTextLeft.Text = textBox.Text;
                        lblCustomImageTextLeft.Visible = true;
                        lblCustomImageTextLeft.CssClass = "scCustomImageTextIcons";
                        break;
                    default:
                        lblCustomImageTextLeft.Text = textBox.Text;
                        lblCustomImageTextLeft.Visible = true;
                        break;
                }
            }
            else
            {
                lblCustomImageText.Text = textBox.Text;
                lblCustomImageText.Visible = true;
            }
        }
        #endregion

        #region AjaxControlToolkit
        private void fu_UploadedComplete(object sender, AjaxControlToolkit.AsyncFileUploadEventArgs e)
        {
            // Path.GetFileName keeps only the file name from the client-supplied path.
            string fileName = Path.GetFileName(e.filename);
            // A rejected extension returns silently, with nothing saved and no confirmation
            // script.
            if (!IsAllowedUploadExtension(fileName))
            {
                return;
            }

            // Uploads go into a folder named after the current model label under the portal home
            // directory, created on first use.
            string path = PortalSettings.HomeDirectory + "ValvilioCart//CustomerUploads//" + lblModel.Text + "//";

            if (!Directory.Exists(Server.MapPath(path)))
            {
                Directory.CreateDirectory(Server.MapPath(path));
            }

            // save the image  
            string filePath = MapPath(path + fileName);

            // The original file name is kept in session. GetProductName later turns it into a cart
            // attribute for the FileUpload variant.
            Session["FileUploaded"] = e.filename;
            ((AjaxControlToolkit.AsyncFileUpload)sender).SaveAs(filePath);
            ClientScriptManager cs = Page.ClientScript;
            // The startup script calls the client function uploadConfirmation once the file is
            // saved.
            cs.RegisterStartupScript(this.GetType(), "load", "<script type=\"text/javascript\">\nuploadConfirmation();\n</script>");
        }

        /// <summary>
        /// Accepts a file only when its extension, without the dot, matches an entry in the host's
        /// comma-separated FileExtensions list, ignoring case and leading dots. For example,
        /// "photo.JPG" gives "JPG", which matches "jpg" or ".jpg". No extension, or a null name, is
        /// rejected.
        /// </summary>
        private static bool IsAllowedUploadExtension(string fileName)
        {
            string extension = Path.GetExtension(fileName ?? string.Empty).TrimStart('.');
            if (extension.Length == 0)
            {
                return false;
            }

            string allowedExtensions = DotNetNuke.Entities.Host.Host.FileExtensions ?? string.Empty;
            foreach (string allowed in allowedExtensions.Split(','))
            {
                if (string.Equals(allowed.Trim().TrimStart('.'), extension, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Creates an empty conditional-variant table and stores it in session. GetProductName and
        /// GetPrice select from it by ConditionalGroupID to decide whether hidden groups count.
        /// VariantIDSelected is a string column read with Convert.ToInt32.
        /// </summary>
        protected void MakeConditionalVariants()
        {
            _ConditionalVariants = new DataTable("_ConditionalVariants");
            _ConditionalVariants.Columns.Add("VariantID", typeof(int));
            _ConditionalVariants.Columns.Add("VariantGroupID", typeof(int));
            _ConditionalVariants.Columns.Add("ConditionalGroupID", typeof(int));
            _ConditionalVariants.Columns.Add("VariantGroup", typeof(string));
            _ConditionalVariants.Columns.Add("DisplayType", typeof(string));
            _ConditionalVariants.Columns.Add("VariantIDSelected", typeof(string));

            Session["_ConditionalVariants"] = _ConditionalVariants;
        }

        protected void grdVariantGrid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
           // Member prices are only filled in for signed-in users, and only on data rows.
           if (e.Row.RowType == DataControlRowType.DataRow && HttpContext.Current.User.Identity.IsAuthenticated)
            {
                int productVariantId = Convert.ToInt32(DataBinder.Eval(e.Row.DataItem, "VariantID"));

                DataSet ds = objValvilioController.GetVariantMemberPricingPD(productid, productVariantId, this.PortalId);

                string roleName;
                Label lblMemberPrice;

                // The first role-price row whose role the user holds wins, because of the break.
                // Both the currency-formatted label and the raw-value label are set from that row.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    roleName = dr["RoleName"].ToString();
                    bool isMember = PortalSecurity.IsInRole(roleName);
                    if (isMember)
                    {
                        lblMemberPrice = e.Row.FindControl("lblMemberPrice") as Label;
                        lblMemberPrice.Text = String.Format(GetMyCurrency(), "{0:C}", dr["MemberPrice"]);

                        lblMemberPrice = e.Row.FindControl("lblMemberPrice1") as Label;
                        lblMemberPrice.Text = dr["MemberPrice"].ToString();

                        break;
                    }
                }
            }
              
        }

        #region GetProductName
        /// <summary>
        /// Builds the cart line name as the model name followed by ", Group=Choice" for each
        /// selected option. For example, Shirt with Size Large and Color Red gives "Shirt,
        /// Size=Large, Color=Red".
        /// </summary>
        private string GetProductName(int productid)
        {
            int variantid = 0;
            string pstrProductName = "";
            bool Show = true;

            DropDownList ddl;
            RadioButtonList rbl;
            CheckBoxList cbl;
            TextBox tbl;

            string ddlName = string.Empty;
            string variantGroup = string.Empty;

            //*** Must include the productID because the ddl's must be unique when multiple on a page ***
            ProductsInfo pri = objProCon.GetProducts(productid);
            DataSet dsPV = objProCon.GetProductVariants(pri.ProductID);

            pstrProductName = pri.ModelName;
            foreach (DataTable dt in dsPV.Tables)
            {
                // Each table's first row decides which control type to look for. Unknown display
                // types add nothing.
                switch (dt.Rows[0]["VariantDisplayType"].ToString())
                {
                    case "RadioButtons":
                        variantGroup = dt.Rows[0]["VariantGroup"].ToString();
                        ddlName = string.Format("rbl{0}{1}", variantGroup.Replace(" ", ""), pri.ProductID);
                        rbl = ControlUtil.FindChildControlById(tblVariants, ddlName) as RadioButtonList;
                        if (rbl != null && rbl.SelectedItem != null)
                        {
                            Int32.TryParse(rbl.SelectedValue, out variantid);
                            ProductVariantInfo _miPVs = objProCon.GetProductVariant(variantid);
                            pstrProductName += string.Format(", {0}={1}", variantGroup, _miPVs.VariantName);
                        }
                        break;
                    case "CheckBox":
                        variantGroup = dt.Rows[0]["VariantGroup"].ToString();
                        ddlName = string.Format("cbl{0}{1}", variantGroup.Replace(" ", ""), pri.ProductID);
                        cbl = ControlUtil.FindChildControlById(tblVariants, ddlName) as CheckBoxList;
                        if (cbl != null && cbl.SelectedItem != null)
                        {
                            Int32.TryParse(cbl.SelectedValue, out variantid);
                            ProductVariantInfo _miPVs = objProCon.GetProductVariant(variantid);
                            pstrProductName += string.Format(", {0}={1}", variantGroup, _miPVs.VariantName);
                        }
                        break;
                    case "TextBox":
                    case "MultiLineTextBox":
                        // Text-box controls are keyed and labelled by VariantName rather than
                        // VariantGroup, and empty text is left out of the name.
                        string variantName = dt.Rows[0]["VariantName"].ToString();
                        ddlName = string.Format("tbl{0}{1}", variantName.Replace(" ", ""), pri.ProductID);
                        tbl = ControlUtil.FindChildControlById(tblVariants, ddlName) as TextBox;
                        if (tbl != null && tbl.Text != null && tbl.Text != "" && tbl.Text != string.Empty)
                        {
                            pstrProductName += string.Format(", {0}={1}", variantName, tbl.Text);
                        }
                        break;
                    case "FileUpload":
                        variantName = dt.Rows[0]["VariantName"].ToString();
                        // While FileUploaded is in session, each call appends one attribute row
                        // naming the uploaded file. The attributes table is created first if
                        // needed.
                        if (Session["FileUploaded"] != null)
                        {
                            if (Session["_CartAttributes"] == null)
                            {
                                this.myCart1.MakeCartAttributes();
                            }

                            DataTable dtCartAttributes = (DataTable)Session["_CartAttributes"];
                            DataRow newRow = dtCartAttributes.NewRow();
                            newRow["ProductID"] = pri.ProductID;
                            newRow["Name"] = variantName;
                            newRow["Value"] = Session["FileUploaded"];
                            dtCartAttributes.Rows.Add(newRow);
                            Session["_CartAttributes"] = dtCartAttributes;
                        }
                        break;
                    case "DropdownList":
                    case "Icon":
                        Show = true;
                        // A hidden dropdown group counts only when a conditional row exists for
                        // its VariantGroupID with a non-zero VariantIDSelected. If the conditional
                        // table is absent from session, the group is shown.
                        if (Convert.ToBoolean(dt.Rows[0]["Hide"]))
                        {
                            _ConditionalVariants = (DataTable)Session["_ConditionalVariants"];
                            if (_ConditionalVariants != null)
                            {
                                DataRow[] drcvs = _ConditionalVariants.Select("ConditionalGroupID = " + dt.Rows[0]["VariantGroupID"]);
                                if (drcvs.Length == 0)
                                {
                                    Show = false;
                                }
                                else if (Convert.ToInt32(drcvs[0]["VariantIDSelected"]) == 0)
                                {
                                    Show = false;
                                }
                                else
                                {
                                    Show = true;
                                }
                            }
                        }

                        if (Show)
                        {
                            variantGroup = dt.Rows[0]["VariantGroup"].ToString();
                            ddlName = string.Format("ddl{0}{1}", variantGroup.Replace(" ", ""), pri.ProductID);
                            ddl = ControlUtil.FindChildControlById(tblVariants, ddlName) as DropDownList;

                            if (ddl != null && ddl.SelectedItem != null)
                            {
                                Int32.TryParse(ddl.SelectedValue, out variantid);
                                ProductVariantInfo _miPVs = objProCon.GetProductVariant(variantid);
                                pstrProductName += string.Format(", {0}={1}", variantGroup, _miPVs.VariantName);
                            }
                        }
                        break;
                }
            }
            pstrProductName = pstrProductName.Substring(0, pstrProductName.Length);

            return pstrProductName;
        }
        #endregion


        /// <summary>
        /// Returns the unit price for the current selections: the sum of variant price adjustments
        /// plus the base, sale or user-entered price. It is then possibly replaced by a role member
        /// price or a role percentage discount. It also shows member-price rows as a side effect.
        /// </summary>
        private decimal GetPrice()
        {
            int variantid = 0;
            decimal dprice = 0;

            DropDownList ddl;
            RadioButtonList rbl;
            CheckBoxList cbl;
            TextBox tbl;

            string ddlName = string.Empty;
            string variantGroup = string.Empty;

            ProductsInfo pri = objProCon.GetProducts(productid);

            DataSet dsPV = objProCon.GetProductVariants(pri.ProductID);
            ProductVariantInfo _miPVs;
            string pstrVariantName;
            DataRow[] drcvs;

            foreach (DataTable dt in dsPV.Tables)
            {
                switch (dt.Rows[0]["VariantDisplayType"].ToString())
                {
                    case "DropdownList":
                    case "Icon":
                        variantGroup = dt.Rows[0]["VariantGroup"].ToString();
                        ddlName = string.Format("ddl{0}{1}", variantGroup.Replace(" ", ""), pri.ProductID);
                        ddl = ControlUtil.FindChildControlById(tblVariants, ddlName) as DropDownList;
                        // Dropdown and icon groups count only while visible, so groups hidden by
                        // conditions add no adjustment. Radio and checkbox groups have no
                        // visibility check.
                        if (ddl != null && ddl.Visible && ddl.SelectedItem != null)
                        {
                            Int32.TryParse(ddl.SelectedValue, out variantid);
                            _miPVs = objProCon.GetProductVariant(variantid);
                            dprice += Convert.ToDecimal(_miPVs.PriceAdjustment);
                        }
                        break;
                    case "RadioButtons":
                        variantGroup = dt.Rows[0]["VariantGroup"].ToString();
                        ddlName = string.Format("rbl{0}{1}", variantGroup.Replace(" ", ""), pri.ProductID);
                        rbl = ControlUtil.FindChildControlById(tblVariants, ddlName) as RadioButtonList;
                        if (rbl != null && rbl.SelectedItem != null)
                        {
                            Int32.TryParse(rbl.SelectedValue, out variantid);
                            _miPVs = objProCon.GetProductVariant(variantid);
                            dprice += Convert.ToDecimal(_miPVs.PriceAdjustment);
                        }
                        break;
                    case "CheckBox":
                        variantGroup = dt.Rows[0]["VariantGroup"].ToString();
                        ddlName = string.Format("cbl{0}{1}", variantGroup.Replace(" ", ""), pri.ProductID);
                        cbl = ControlUtil.FindChildControlById(tblVariants, ddlName) as CheckBoxList;
                        // CheckBoxList.SelectedValue returns only the lowest-index checked item,
                        // so a single checked option's adjustment is added per group.
                        if (cbl != null && cbl.SelectedItem != null)
                        {
                            Int32.TryParse(cbl.SelectedValue, out variantid);
                            _miPVs = objProCon.GetProductVariant(variantid);
                            dprice += Convert.ToDecimal(_miPVs.PriceAdjustment);
                        }
                        break;
                    case "TextBox":
                    case "MultiLineTextBox":
                        pstrVariantName = dt.Rows[0]["VariantName"].ToString();
                        ddlName = string.Format("tbl{0}{1}", pstrVariantName.Replace(" ", ""), pri.ProductID);
                        tbl = ControlUtil.FindChildControlById(tblVariants, ddlName) as TextBox;

                        // A text-box group's adjustment is multiplied by the number entered. For
                        // example, an adjustment of 2.50 with "4" entered adds 10.00. Non-numeric
                        // or non-positive text adds nothing.
                        if (tbl != null && !string.IsNullOrEmpty(tbl.Text))
                        {
                            if (Convert.ToBoolean(dt.Rows[0]["Hide"]))
                            {
                                drcvs = _ConditionalVariants.Select("ConditionalGroupID = " + dt.Rows[0]["VariantGroupID"]);
                                // A hidden text group with no conditional row skips to the next
                                // variant table through continue.
                                if (drcvs.Length <= 0) continue;
                            }

                            decimal cartQuantity = 0;
                            decimal.TryParse(tbl.Text, out cartQuantity);
                            if (cartQuantity > 0)
                            {
                                dprice += Convert.ToDecimal(dt.Rows[0]["PriceAdjustment"]) * Convert.ToDecimal(tbl.Text);
                            }
                        }
                        break;

                }
            }

            if (_showUserEnteredAmount)
            {
                // ddlName is empty only when no variant control name was built. The typed amount
                // is added only then, or when the adjustments summed to zero.
                if (string.IsNullOrEmpty(ddlName) || dprice == 0)
                {
                    decimal donationPrice = 0;
                    decimal.TryParse(txtPrice.Text, out donationPrice);
                    dprice += donationPrice;
                }
            }
            else
            {
                // The sale price is used only when showing sale prices is on and SalePrice is
                // positive. For example, a UnitCost of 20 with a +5 dropdown option gives 25.
                if (hdShowSalePrice.Value == "True" && pri.SalePrice > 0)
                {
                    dprice += pri.SalePrice;
                }
                else
                {
                    dprice += pri.UnitCost;
                }
            }

            // The single member-price row is a display side effect and does not change the
            // returned price.
            if (_showMemberPrice)
            {
                trMemberPricingSingle.Visible = true;
                lblMemberPriceLabel.Visible = true;
                lblMemberPrice.Visible = true;

                if (Session["EUVATEnable"] != null && (bool)Session["EUVATEnable"] == true)
                {
                    lblMemberPrice.Text = GetDisplayPrice(pri.MemberPrice, pri.TaxRate);
                    lblMemberEUVATIncPrice.Text = GetDisplayPriceIncVAT(pri.MemberPrice, pri.TaxRate);
                    if (lblMemberEUVATIncPrice.Text != "")
                    {
                        lblMemberEUVATIncPrice.Visible = true;
                    }
                }
                else
                {
                    lblMemberPrice.Text = pri.MemberPrice.ToString("C", GetMyCurrency());
                }
            }

            // Role pricing runs only for signed-in users. Matching roles are not stopped at the
            // first match, so the last matching row decides.
            if (HttpContext.Current.User.Identity.IsAuthenticated)
            {
                if (hdValvilioMemberPricing.Value == "MemberPriceByRole")
                {
                    DataSet dsMemberPricing = objValvilioController.GetMemberPricing(pri.ProductID, this.PortalId);

                    string roleName;

                    foreach (DataRow dr in dsMemberPricing.Tables[0].Rows)
                    {
                        roleName = dr["RoleName"].ToString();
                        bool isMember = PortalSecurity.IsInRole(roleName);
                        if (isMember)
                        {
                            // With a second label, the standard price row is hidden and two
                            // member-price options are offered, formatted with the current
                            // culture, and the returned price is left unchanged. With one label,
                            // MemberPrice1 replaces the whole computed price, adjustments
                            // included.
                            if (dr["MemberPriceLabel2"].ToString() != null && dr["MemberPriceLabel2"].ToString() != "" && dr["MemberPriceLabel2"].ToString() != string.Empty)
                            {
                                trPrice.Visible = false;
                                trMemberPricing.Visible = true;

                                optMemberPrice1.Value = Convert.ToString(dr["MemberPrice1"]);
                                optMemberPrice1.Text = dr["MemberPriceLabel1"].ToString() + " " + string.Format("{0:c}", Convert.ToDecimal(dr["MemberPrice1"]));

                                optMemberPrice2.Value = Convert.ToString(dr["MemberPrice2"]);
                                optMemberPrice2.Text = dr["MemberPriceLabel2"].ToString() + " " + string.Format("{0:c}", Convert.ToDecimal(dr["MemberPrice2"]));
                            }
                            else
                            {
                                lblPriceLabel.Text = dr["MemberPriceLabel1"].ToString();
                                dprice = Convert.ToDecimal(dr["MemberPrice1"]);
                            }
                        }
                    }
                }
                else if (hdValvilioDiscounts.Value == "ProductDiscountPercent")
                {
                    // The role percentage discount is applied to the full computed price.
                    dprice = qtyDiscount.GetProductDiscountPercentByRole(productid, dprice);
                }
            }
            return dprice;
        }

        /// <summary>
        /// Totals the weight adjustments of the selected dropdown, radio and checkbox options, then
        /// adds the product's base weight. For example, a base weight of 1.2 with a +0.3 option
        /// gives 1.5. Text boxes do not affect weight.
        /// </summary>
        private decimal GetWeight()
        {
            int variantid = 0;
            decimal pdecWeight = 0;

            DropDownList ddl;
            RadioButtonList rbl;
            CheckBoxList cbl;

            ProductsInfo pri = objProCon.GetProducts(productid);

            string ddlName = string.Empty;
            string variantGroup = string.Empty;
            DataSet dsPV = objProCon.GetProductVariants(pri.ProductID);
            ProductVariantInfo _miPVs;

            foreach (DataTable dt in dsPV.Tables)
            {
                variantGroup = dt.Rows[0]["VariantGroup"].ToString();
                switch (dt.Rows[0]["VariantDisplayType"].ToString())
                {
                    case "DropdownList":
                    case "Icon":
                        ddlName = string.Format("ddl{0}{1}", variantGroup.Replace(" ", ""), pri.ProductID);
                        ddl = ControlUtil.FindChildControlById(tblVariants, ddlName) as DropDownList;
                        if (ddl != null && ddl.Visible && ddl.SelectedItem != null)
                        {
                            Int32.TryParse(ddl.SelectedValue, out variantid);
                            _miPVs = objProCon.GetProductVariant(variantid);
                            pdecWeight += Convert.ToDecimal(_miPVs.WeightAdjustment);
                        }
                        break;
                    case "RadioButtons":
                        ddlName = string.Format("rbl{0}{1}", variantGroup.Replace(" ", ""), pri.ProductID);
                        rbl = ControlUtil.FindChildControlById(tblVariants, ddlName) as RadioButtonList;
                        if (rbl != null && rbl.SelectedItem != null)
                        {
                            Int32.TryParse(rbl.SelectedValue, out variantid);
                            _miPVs = objProCon.GetProductVariant(variantid);
                            pdecWeight += Convert.ToDecimal(_miPVs.WeightAdjustment);
                        }
                        break;
                    case "CheckBox":
                        ddlName = string.Format("cbl{0}{1}", variantGroup.Replace(" ", ""), pri.ProductID);
                        cbl = ControlUtil.FindChildControlById(tblVariants, ddlName) as CheckBoxList;
                        if (cbl != null && cbl.SelectedItem != null)
                        {
                            Int32.TryParse(cbl.SelectedValue, out variantid);
                            _miPVs = objProCon.GetProductVariant(variantid);
                            pdecWeight += Convert.ToDecimal(_miPVs.WeightAdjustment);
                        }
                        break;

                }
            }
            pdecWeight += pri.Weight;
            return pdecWeight;
        }

        /// <summary>
        /// Looks the product up again on every call to read its tax rate.
        /// </summary>
        private double GetProductTaxRate()
        {
            ProductsInfo pri = objProCon.GetProducts(productid);
            return pri.TaxRate;
        }

        protected void ibAddtoCart_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // A visible stock message row marks the product out of stock. The click shows the
                // out-of-stock text and adds nothing.
                if (trStockMessage.Visible)
                {
                    trMinOrderQtyMsg.Visible = true;
                    lblMinOrderQtyMsg.Text = Localization.GetString("OutOfStock_Msg.Text", this.LocalResourceFile);
                    return;
                }

                // For booking products, PurchaseBookingProduct must succeed before anything is
                // added.
                if (hdBooking.Value == "True")
                {
                    if (!PurchaseBookingProduct()) return;
                }

                // Grid mode adds through ProcessGridAddToCart. Otherwise StartAddingToCart can
                // reject the click, and then no redirect happens.
                if (hdVariantGrid.Value == "True")
                {
                    ProcessGridAddToCart();
                }
                else
                {
                    bool isValid = StartAddingToCart();

                    if (isValid == false)
                    {
                        return;
                    }
                }
                RedirectToCartPage();
            }
        }

        protected void RedirectToCartPage()
        {
            string strMiniCart = "";
            if (Settings["PDMiniCart"] != null)
            {
                strMiniCart = Settings["PDMiniCart"].ToString();
            }

            // ShowBuiltinMiniCart shows the mini cart on this page, and UseMiniCartModule reloads
            // this tab. Any other value, including an unset setting, goes to the cart page of the
            // cart module.
            switch (strMiniCart)
            {
                case "ShowBuiltinMiniCart":
                    LoadMiniCart(strMiniCart);
                    break;
                case "UseMiniCartModule":
                    Response.Redirect(Globals.NavigateURL(this.PortalSettings.ActiveTab.TabID));
                    break;
                default:
                    int intBuyNowTabID = Convert.ToInt32(hdBuyNowTabID.Value);
                    string cClassFolder = "Valvilio.BuyNow";
                    string cClass = "Cart";
                    scToolBox.NavigateToPage(this, intBuyNowTabID, cClassFolder, cClass);
                    break;
            }
        }

        /// <summary>
        /// Validates the quantity against the minimum and maximum, then adds the product, and for
        /// bundles every bundle item, with its weight. It returns false when a limit message is
        /// shown or when an affiliate link is opened instead.
        /// </summary>
        protected bool StartAddingToCart()
        {
            decimal dcmQty = 1;
            decimal.TryParse(txtQuantity.Text, out dcmQty);
            // Unparseable, zero or negative quantities become 1.
            if (dcmQty <= 0) dcmQty = 1;

            int minOrderQty = 0;
            int maxOrderQty = 0;
            Int32.TryParse(this.ViewState["MinOrderQty"].ToString(), out minOrderQty);
            Int32.TryParse(this.ViewState["MaxOrderQty"].ToString(), out maxOrderQty);

            // A value of -1 for both limits means no limit check. A maximum of 0 means no upper
            // limit.
            if (minOrderQty != -1 || maxOrderQty != -1)
            {
                decimal dcmTotalQty = dcmQty;
                // The total counts what is already in the cart for this product, taking the first
                // matching row from the _ProductList field before it is re-read from session
                // below. For example, a minimum of 3 with 1 in the cart and 1 added gives 2, which
                // is rejected.
                if (_ProductList != null && _ProductList.Rows.Count > 0)
                {
                    DataRow[] drs = _ProductList.Select("ProductID = " + productid);
                    if (drs.Length > 0)
                    {
                        DataRow dr = drs[0];
                        dcmTotalQty = Convert.ToDecimal(dr["Quantity"]) + dcmQty;
                    }
                }
                else
                {
                    dcmTotalQty = dcmQty;
                }

                if (dcmTotalQty < minOrderQty)
                {
                    trMinOrderQtyMsg.Visible = true;
                    lblMinOrderQtyMsg.Text = Localization.GetString("MinOrderQty_Msg.Text", this.LocalResourceFile) + " "
                                           + minOrderQty + "<br />"
                                           + Localization.GetString("OrderQty_TryAgain_Msg.Text", this.LocalResourceFile);
                    return false;
                }
                else if (maxOrderQty > 0 && dcmTotalQty > maxOrderQty)
                {
                    // The maximum message uses the same message row as the minimum and
                    // out-of-stock messages.
                    trMinOrderQtyMsg.Visible = true;
                    lblMinOrderQtyMsg.Text = Localization.GetString("MaxOrderQty_Msg.Text", this.LocalResourceFile) + " "
                                             + maxOrderQty + "<br />"
                                             + Localization.GetString("OrderQty_TryAgain_Msg.Text", this.LocalResourceFile);
                    return false;
                }
            }

            // The shipping total is always reset to TBD, and the address marker is set only when
            // absent.
            Session["ShippingTotal"] = "TBD";
            if (Session["ShippingAddress"] == null)
            {
                Session["ShippingAddress"] = "Empty";
            }
            _ProductList = (DataTable)Session["_ProductList"];
            if (_ProductList == null)
            {
                this.myCart1.MakeCart();
            }

            decimal userPrice = 0;
            // The typed price is used only when non-empty and not negative. Otherwise 0 is passed
            // as the price.
            if (!string.IsNullOrEmpty(txtPrice.Text) && decimal.Parse(txtPrice.Text) >= 0)
            {
                userPrice = Convert.ToDecimal(txtPrice.Text);
            }

            ProductsInfo pri = objProdCon.GetProducts(productid);
            decimal prodWeight = pri.Weight;
            String myProductName = "";

            // Products with an affiliate URL are opened in a new window by a written script, and
            // nothing is added to the cart.
            if (!string.IsNullOrEmpty(pri.AffiliateUrl))
            {
                Response.Write("<script>window.open('" + pri.AffiliateUrl + "');</script>");
                return false;
            }
            // Bundle lines share the product's BundleID. An empty bundle adds the product alone
            // with BundleID 0.
            if (pri.BundleID > 0)
            {
                ProductsController pc = new ProductsController();
                List<ProductBundleDetails> pbd = new List<ProductBundleDetails>();
                pbd = pc.GetProductBundleDetails(pri.BundleID);

                if (pbd != null)
                {
                    if (pbd.Count > 0)
                    {
                        // When UsePriPriceWght is false, each item carries its own cost and
                        // weight. Otherwise the items go in at price 0 and weight 0, so the main
                        // product's price and weight stand for the whole package.
                        if (pri.UsePriPriceWght == false)
                        {
                            AddToCart(productid, dcmQty, userPrice, false, pri.BundleID, false, prodWeight, pri.CategoryID, myProductName);

                            foreach (ProductBundleDetails b in pbd)
                            {
                                AddToCart(b.ProductID, dcmQty, b.UnitCost, true, pri.BundleID, true, b.Weight, pri.CategoryID, myProductName);
                            }
                        }
                        else
                        {
                            AddToCart(productid, dcmQty, userPrice, false, pri.BundleID, false, prodWeight, pri.CategoryID, myProductName);
                            foreach (ProductBundleDetails b in pbd)
                            {
                                AddToCart(b.ProductID, dcmQty, 0, true, pri.BundleID, true, 0, pri.CategoryID, myProductName);
                            }
                        }
                    }
                    else
                    {
                        // A bundle without items is added as the product alone.
                        AddToCart(productid, dcmQty, userPrice, false, 0, false, prodWeight, pri.CategoryID, myProductName);
                    }
                }
            }
            else
            {
                AddToCart(productid, dcmQty, userPrice, false, 0, false, prodWeight, pri.CategoryID, myProductName);
            }

            return true;
        }
    }
}
