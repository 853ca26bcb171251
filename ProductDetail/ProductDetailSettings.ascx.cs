/*
 * Edits the stored per-tab settings of a product detail module through a DotNetNuke settings
 * control. LoadSettings fills the theme and page dropdowns first, then copies each stored
 * tab-module setting into the matching checkbox, text box or radio list. UpdateSettings writes
 * every control back under the same keys. Flags are saved with bool.ToString as "True" or "False",
 * and read back either by Convert.ToBoolean or by the lenient GetSettingsValue helper. Both
 * methods send exceptions to Exceptions.ProcessModuleLoadException instead of letting them escape
 * the control.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlTypes;
using System.Security.Cryptography;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Common;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Services.Log.EventLog;
using DotNetNuke.Entities.Users;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Entities.Profile;
using Valvilio.DNN.Modules.BuyNow;
namespace Valvilio.DNN.Modules.ProductDetail
{
    /// <summary>
    /// Settings editor with one control field per stored key, plus the "DigArticlePath" key, which
    /// is written from the article dropdown's display text.
    /// </summary>
    public class ProductDetailSettings : ModuleSettingsBase
    {
        protected DropDownList ddlBuyNowPage;
        protected DropDownList ddlDigArticlePage;
        protected DropDownList ddlPDTheme;
        protected CheckBox chkShowPDSKU;
        protected CheckBox chkShowPDSummary;
        protected CheckBox chkShowPDSoldOut;
        protected CheckBox chkShowPDRating;
        protected CheckBox chkShowAddToWishlistBtn;
        protected CheckBox chkHidePrice;
        protected CheckBox chkHideQuantity;
        protected CheckBox chkHideAddToCart;
        protected CheckBox chkAddCartRequiresLogin;
        protected CheckBox chkUserEnteredAmount;
        protected CheckBox chkShowShareBarPD;
        protected CheckBox chkShowProductNameTopPD;
        protected CheckBox chkShowAddToCartTopPD;
        protected TextBox txtTabWidth;
        protected CompareValidator CompareValidator1;
        protected TextBox txtTabHeight;
        protected CompareValidator CompareValidator2;
        protected CheckBox chkShowReviews;
        protected CheckBox chkShowVideoTab;
        protected CheckBox chkShowArticleTab;
        protected CheckBox chkHideTabs;
        protected CheckBox chkShowRelatedProductSku;
        protected CheckBox chkShowRelatedProductDesc;
        /// <summary>
        /// The ListItem fields for each radio list name its options; the lists are restored and
        /// saved through SelectedValue rather than through these items.
        /// </summary>
        protected ListItem optNoMiniCart;
        protected ListItem optShowBuiltinMiniCart;
        protected ListItem optUseMiniCartModule;
        protected RadioButtonList rblPDMiniCart;
        protected ListItem optNoGallery;
        protected ListItem optZoom;
        protected ListItem optLightBox;
        protected RadioButtonList rblImageGallery;
        protected CheckBox chkShowPDLB;
        protected TextBox txtPDLBLabel;
        protected TextBox txtPDLBText;
        protected CheckBox chkShowPDTB;
        protected TextBox txtPDTBLabel;
        protected CheckBox chkPDTBRequired;
        protected CheckBox chkShowDiscountsInTab;
        protected CheckBox chkShowDiscounts;
        protected CheckBox chkEnablePopup;
        protected CheckBox chkShowQOHMatrix;
        protected CheckBox chkHideSkuMatrix;
        protected CheckBox chkHideAddToCartMatrix;
        protected ListItem optNoOrderAsIs;
        protected ListItem optShowOrderAsIsAll;
        protected ListItem optShowOrderAsIsByProduct;
        protected RadioButtonList rblOrderAsIs;
        protected TextBox txtIconHeight;
        protected CheckBox chkAutoPopulateEventDate;

        /// <summary>
        /// Casts the request's profile object to DefaultProfile; the cast throws
        /// InvalidCastException if the configured profile is of another type.
        /// </summary>
        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }

        /// <summary>
        /// Casts the running HttpApplication to the site's compiled global_asax type, which throws
        /// if the application object is of a different type.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        
        public DotNetNuke.Services.Log.EventLog.EventLogController objEventLog = new DotNetNuke.Services.Log.EventLog.EventLogController();
        /// <summary>
        /// Controller used by LoadSettings to obtain the list of themes for ddlPDTheme.
        /// </summary>
        private ValvilioController sc = new ValvilioController();

        #region "Event Handlers"
        
        /// <summary>
        /// Left empty because populating the controls is done in the LoadSettings override.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Restores the form from the Settings hashtable. Each list is bound before its stored
        /// value is selected, because FindByValue and SelectedValue can only match items that
        /// already exist.
        /// </summary>
        public override void LoadSettings()
        {
            // Binding the theme list sits before the try block, so an exception from ListTheme or
            // DataBind is not routed to ProcessModuleLoadException by the catch below.
            ddlPDTheme.DataSource = sc.ListTheme(); 
            ddlPDTheme.DataBind();
            
            // A stored theme that is no longer among the bound items is skipped, so the dropdown
            // falls back to its first item.
            if (Settings["PDTheme"] != null)
            {
                string item = Settings["PDTheme"].ToString();
                if (ddlPDTheme.Items.FindByValue(item) != null)
                {
                    ddlPDTheme.Items.FindByValue(item).Selected = true;
                }
            }
            
            try
            { 
                // One tab list is bound to both page dropdowns, so the article page and buy-now
                // page choices come from the same set of portal pages.
                ArrayList objTabs = Globals.GetPortalTabs(PortalId, true, true, false, false, false);
                ddlDigArticlePage.DataSource = objTabs;
                ddlDigArticlePage.DataBind();
                
                ddlBuyNowPage.DataSource = objTabs;
                ddlBuyNowPage.DataBind();

                // Only the stored tab value is used to reselect the article page; the
                // "DigArticlePath" text that UpdateSettings also writes is not read here.
                if (Settings["DigArticleTab"] != null)
                {
                    ListItem articleItem = ddlDigArticlePage.Items.FindByValue(Settings["DigArticleTab"].ToString());
                    if (articleItem != null)
                    {
                        articleItem.Selected = true;
                    }
                }
                
                if (Settings["PDBuyNowPage"] != null)
                {
                    ListItem buyNowItem = ddlBuyNowPage.Items.FindByValue(Settings["PDBuyNowPage"].ToString());
                    if (buyNowItem != null)
                    {
                        buyNowItem.Selected = true;
                    }
                }
                
                // Keys guarded by a null check keep the checkbox's markup default when the key is
                // absent. Convert.ToBoolean accepts "True" or "False" in any case but throws
                // FormatException on other text, which jumps to the catch and leaves all later
                // controls unrestored.
                if (Settings["ShowPDSKU"] != null)
                {
                    chkShowPDSKU.Checked = Convert.ToBoolean(Settings["ShowPDSKU"].ToString());
                }
                
                if (Settings["ShowPDSummary"] != null)
                {
                    chkShowPDSummary.Checked = Convert.ToBoolean(Settings["ShowPDSummary"].ToString());
                }
                
                if (Settings["ShowPDRating"] != null)
                {
                    chkShowPDRating.Checked = Convert.ToBoolean(Settings["ShowPDRating"].ToString());
                }
                
                if (Settings["ShowAddToWishlistBtnPD"] != null)
                {
                    chkShowAddToWishlistBtn.Checked = Convert.ToBoolean(Settings["ShowAddToWishlistBtnPD"].ToString());
                }

                // Unlike the guarded keys above, GetSettingsValue returns false for a missing or
                // unparseable value, so these checkboxes are forced unchecked when nothing usable
                // is stored.
                chkHidePrice.Checked = GetSettingsValue("HidePricePD");
                chkHideQuantity.Checked = GetSettingsValue("HideQuantityPD");
                chkHideAddToCart.Checked = GetSettingsValue("HideAddToCartPD");
                chkAddCartRequiresLogin.Checked = GetSettingsValue("AddCartRequiresLoginPD");

                // The null guard means a missing key leaves the markup default, while a present
                // but invalid value still sets the box to false through GetSettingsValue.
                if (Settings["UserEnteredAmountPD"] != null)
                {
                    chkUserEnteredAmount.Checked = GetSettingsValue("UserEnteredAmountPD");
                }

                if (Settings["ShowSoldOutPD"] != null)
                {
                    chkShowPDSoldOut.Checked = Convert.ToBoolean(Settings["ShowSoldOutPD"].ToString());
                }

                if (Settings["ShowReviews"] != null)
                {
                    chkShowReviews.Checked = Convert.ToBoolean(Settings["ShowReviews"].ToString());
                }

                if (Settings["ShowPDLB"] != null)
                {
                    chkShowPDLB.Checked = Convert.ToBoolean(Settings["ShowPDLB"].ToString());
                }

                // Free-text label settings are copied verbatim; an empty stored string clears the
                // box.
                if (Settings["PDLBLabel"] != null)
                {
                    txtPDLBLabel.Text = Settings["PDLBLabel"].ToString();
                }

                if (Settings["PDLBText"] != null)
                {
                    txtPDLBText.Text = Settings["PDLBText"].ToString();
                }
                
                if (Settings["ShowPDTB"] != null)
                {
                    chkShowPDTB.Checked = Convert.ToBoolean(Settings["ShowPDTB"].ToString());
                }

                if (Settings["PDTBLabel"] != null)
                {
                    txtPDTBLabel.Text = Settings["PDTBLabel"].ToString();
                }

                if (Settings["PDTBRequired"] != null)
                {
                    chkPDTBRequired.Checked = Convert.ToBoolean(Settings["PDTBRequired"].ToString());
                }
                
                 if (Settings["ShowDiscountsInTab"] != null)
                {
                    chkShowDiscountsInTab.Checked = Convert.ToBoolean(Settings["ShowDiscountsInTab"].ToString());
                }

                if (Settings["ShowDiscounts"] != null)
                {
                    chkShowDiscounts.Checked = Convert.ToBoolean(Settings["ShowDiscounts"].ToString());
                }

                if (Settings["ShowRelatedProductSku"] != null)
                {
                    chkShowRelatedProductSku.Checked = Convert.ToBoolean(Settings["ShowRelatedProductSku"].ToString());
                }

                if (Settings["ShowRelatedProductDesc"] != null)
                {
                    chkShowRelatedProductDesc.Checked = Convert.ToBoolean(Settings["ShowRelatedProductDesc"].ToString());
                }

                // Setting SelectedValue to a value that is not one of the list's items throws
                // ArgumentOutOfRangeException, which is caught below like any other load failure.
                if (Settings["ShowOrderAsIs"] != null)
                {
                    rblOrderAsIs.SelectedValue = Settings["ShowOrderAsIs"].ToString();
                }

                chkShowShareBarPD.Checked = GetSettingsValue("ShowShareBarPD");
                chkShowProductNameTopPD.Checked = GetSettingsValue("ShowProductNameTopPD");
                chkShowAddToCartTopPD.Checked = GetSettingsValue("ShowAddToCartTopPD");
                chkHideTabs.Checked = GetSettingsValue("HideTabsPD");
                chkShowVideoTab.Checked = GetSettingsValue("ShowVideoTabPD");
                chkShowArticleTab.Checked = GetSettingsValue("ShowArticleTabPD");
                // Tab width and height are restored as raw text with no numeric parsing here.
                if (Settings["TabWidth"] != null)
                {
                    txtTabWidth.Text = Settings["TabWidth"].ToString();
                }
                if (Settings["TabHeight"] != null)
                {
                    txtTabHeight.Text = Settings["TabHeight"].ToString();
                }

                // Mini cart and image gallery choices are restored by item value, with the same
                // out-of-range behaviour as rblOrderAsIs.
                if (Settings["PDMiniCart"] != null)
                {
                    rblPDMiniCart.SelectedValue = Settings["PDMiniCart"].ToString();
                }

                if (Settings["PDImageGallery"] != null)
                {
                    rblImageGallery.SelectedValue = Settings["PDImageGallery"].ToString();
                }

                chkEnablePopup.Checked = GetSettingsValue("EnablePopup");
                chkShowQOHMatrix.Checked = GetSettingsValue("ShowQOHMatrix");
                chkHideSkuMatrix.Checked = GetSettingsValue("HideSkuMatrix");
                chkHideAddToCartMatrix.Checked = GetSettingsValue("HideAddToCartMatrix");
                if (Settings["IconHeight"] != null)
                {
                    txtIconHeight.Text = Settings["IconHeight"].ToString();
                }
                chkAutoPopulateEventDate.Checked = GetSettingsValue("AutoPopulateEventDate");
            }
            catch (Exception exc) //Module failed to load
            {
                // Any failure while restoring stops the remaining assignments, so controls after
                // the failing key keep whatever values they had.
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        /// <summary>
        /// Saves every control's current value as a string tab-module setting keyed by TabModuleId,
        /// using the key names that LoadSettings reads.
        /// </summary>
        public override void UpdateSettings()
        {
            try
            {
                // A single ModuleController is reused for every write; each UpdateTabModuleSetting
                // call stores one key.
                var moduleCtrl = new ModuleController();

                // SelectedItem is null when a dropdown has no items, which raises
                // NullReferenceException and skips every later write.
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "DigArticleTab", ddlDigArticlePage.SelectedItem.Value);
                // The article page's display text is stored alongside its value under a separate
                // key.
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "DigArticlePath", ddlDigArticlePage.SelectedItem.Text);
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "PDBuyNowPage", ddlBuyNowPage.SelectedItem.Value);
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "PDTheme", ddlPDTheme.SelectedItem.Value);

                // Checkbox states are stored as bool.ToString output, "True" or "False", which
                // both Convert.ToBoolean and bool.TryParse accept on reload.
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "ShowPDSKU", chkShowPDSKU.Checked.ToString());
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "ShowPDSummary", chkShowPDSummary.Checked.ToString());
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "ShowPDRating", chkShowPDRating.Checked.ToString());
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "ShowAddToWishlistBtnPD", chkShowAddToWishlistBtn.Checked.ToString());
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "ShowSoldOutPD", chkShowPDSoldOut.Checked.ToString());

                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "ShowPDLB", chkShowPDLB.Checked.ToString());
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "PDLBLabel", txtPDLBLabel.Text);
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "PDLBText", txtPDLBText.Text);

                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "ShowPDTB", chkShowPDTB.Checked.ToString());
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "PDTBLabel", txtPDTBLabel.Text);
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "PDTBRequired", chkPDTBRequired.Checked.ToString());

                // SelectedValue is an empty string when no radio option is selected, and that
                // empty string is stored as-is.
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "ShowOrderAsIs", rblOrderAsIs.SelectedValue);

                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "HidePricePD", chkHidePrice.Checked.ToString());
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "HideQuantityPD", chkHideQuantity.Checked.ToString());
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "HideAddToCartPD", chkHideAddToCart.Checked.ToString());
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "AddCartRequiresLoginPD", chkAddCartRequiresLogin.Checked.ToString());
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "UserEnteredAmountPD", chkUserEnteredAmount.Checked.ToString());

                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "ShowShareBarPD", chkShowShareBarPD.Checked.ToString());
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "ShowProductNameTopPD", chkShowProductNameTopPD.Checked.ToString());
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "ShowAddToCartTopPD", chkShowAddToCartTopPD.Checked.ToString());

                // Tab size and icon height are stored exactly as typed; this method performs no
                // numeric check before saving.
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "TabWidth", txtTabWidth.Text);
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "TabHeight", txtTabHeight.Text);
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "ShowReviews", chkShowReviews.Checked.ToString());
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "ShowVideoTabPD", chkShowVideoTab.Checked.ToString());
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "ShowArticleTabPD", chkShowArticleTab.Checked.ToString());
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "HideTabsPD", chkHideTabs.Checked.ToString());

                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "ShowRelatedProductSku", chkShowRelatedProductSku.Checked.ToString());
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "ShowRelatedProductDesc", chkShowRelatedProductDesc.Checked.ToString());

                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "PDMiniCart", rblPDMiniCart.SelectedValue);
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "PDImageGallery", rblImageGallery.SelectedValue);
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "ShowDiscountsInTab", chkShowDiscountsInTab.Checked.ToString());
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "ShowDiscounts", chkShowDiscounts.Checked.ToString());
                
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "EnablePopup", chkEnablePopup.Checked.ToString());
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "ShowQOHMatrix", chkShowQOHMatrix.Checked.ToString());
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "HideSkuMatrix", chkHideSkuMatrix.Checked.ToString());
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "HideAddToCartMatrix", chkHideAddToCartMatrix.Checked.ToString());
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "IconHeight", txtIconHeight.Text);
                moduleCtrl.UpdateTabModuleSetting(TabModuleId, "AutoPopulateEventDate", chkAutoPopulateEventDate.Checked.ToString());
            }
            catch (Exception exc) 
            {
                // A failed write stops the sequence, so settings before the failing call stay
                // saved and later ones keep their old stored values.
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        /// <summary>
        /// Reads a flag leniently and defaults to false. For example, a stored "True" or " true "
        /// returns true, while a stored "yes", a missing key, or a null or empty key name returns
        /// false, because a failed bool.TryParse leaves returnValue false.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            var returnValue = false;
            if (!string.IsNullOrEmpty(key) && Settings[key] != null)
            {
                // The result of TryParse is ignored because a failed parse already sets
                // returnValue to false, which is the default this helper wants.
                bool.TryParse(Settings[key].ToString(), out returnValue);
            }
            return returnValue;
        }
        #endregion
    }
}
