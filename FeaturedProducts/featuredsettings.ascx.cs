/*
 * Settings page for a featured-products module. On the first request, LoadSettings fills two page
 * lists with portal tabs and a theme list, then restores each control from the stored Settings
 * collection. UpdateSettings writes every control back as a string under the same keys, and
 * GetSettingsValue turns stored text back into checkbox states. Page_Load sends anyone who is not
 * an administrator to the unauthenticated URL before the settings are used.
 */
#region using

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Drawing.Imaging;

using DotNetNuke;
using DotNetNuke.Common;
using DotNetNuke.Entities.Users;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Security;
using DotNetNuke.Common.Lists;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Security.Permissions;
using DotNetNuke.Services.Log.EventLog;
using Valvilio.DNN.Modules.BuyNow;

#endregion

namespace Valvilio.DNN.Modules.FeaturedProducts
{
    public partial class FeaturedSettings : ModuleSettingsBase
    {
        #region Public Variables

        public EventLogController objEventLog = new EventLogController();
        private ValvilioController sc = new ValvilioController();
		
		#endregion	
	
        #region Page Events

        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
			// The role check runs on every request, postbacks included, so a non-administrator
			// cannot reach the save path either.
			if (!RoleManager.IsAdministrator())
			{
				Response.Redirect(RoleManager.UnAuthenticatedRedirectURL);
			}
        }
        #endregion

        #region Base Method Implementations
       
        public override void LoadSettings()
        {
            try
            {
                // Controls are filled only on the first request. On postback, view state keeps the
                // user's edits, and rebinding here would reset the selections before
                // UpdateSettings reads them.
                if (!Page.IsPostBack)
                {
                    // DataBind must run before FindByValue, because the list has no items until it
                    // is bound.
                    ddlBuyNowPage.DataSource = Globals.GetPortalTabs(PortalId, true, true, false, false, false);
                    ddlBuyNowPage.DataBind();
                    if (Settings["FPBuyNowPage"] != null)
                    {
                        // FindByValue returns null when the stored tab is not in the bound list.
                        // In that case no item is marked and the list shows its default.
                        ListItem buyNowItem = ddlBuyNowPage.Items.FindByValue(Settings["FPBuyNowPage"].ToString());
                        if (buyNowItem != null)
                        {
                            buyNowItem.Selected = true;
                        }
                    }
                    
                    ddlProductDetailPage.DataSource = Globals.GetPortalTabs(PortalId, true, true, false, false, false);
                    ddlProductDetailPage.DataBind();
                    if (Settings["FPProductDetailPage"] != null)
                    {
                        ListItem detailItem = ddlProductDetailPage.Items.FindByValue(Settings["FPProductDetailPage"].ToString());
                        if (detailItem != null)
                        {
                            detailItem.Selected = true;
                        }
                    }
                   
                    // Unlike the dropdowns, the stored value is assigned directly without a lookup
                    // first.
                    if (Settings["FPQueryType"] != null)
                    {
                        rblQueryType.SelectedValue = Settings["FPQueryType"].ToString();
                    }
                    
                    ddlFPTheme.DataSource = sc.ListTheme();
                    ddlFPTheme.DataBind();
                    if (Settings["FPTheme"] != null)
                    {
                        string theme = Settings["FPTheme"].ToString();
                        if (ddlFPTheme.Items.FindByValue(theme) != null)
                        {
                            ddlFPTheme.Items.FindByValue(theme).Selected = true;
                        }
                    }
                    // These flags use GetSettingsValue, so a missing or unreadable value shows as
                    // unchecked.
                    chkQuantityOnHand.Checked = GetSettingsValue("ShowQuantityOnHand");
                    chkMiniCart.Checked = GetSettingsValue("MiniCart");
                    chkHideAddToCart.Checked = GetSettingsValue("HideAddToCart");
                    chkHidePrice.Checked = GetSettingsValue("HidePrice");
                    chkHideQuantity.Checked = GetSettingsValue("HideQuantity");
                    chkShowSalePrices.Checked = GetSettingsValue("ShowSalePricesFP");
                    if (Settings["ProductCatalogColumns"] != null)
                    {
                        string num = Settings["ProductCatalogColumns"].ToString();
                        if (ddlProductCatalogColumns.Items.FindByValue(num) != null)
                        {
                            ddlProductCatalogColumns.Items.FindByValue(num).Selected = true;
                        }
                    }
                    // These two flags are parsed with Convert.ToBoolean. It reads the
                    // "True"/"False" text that UpdateSettings stores.
                    if (Settings["ShowProductSKU"] != null)
                    {
                        chkShowProductSKU.Checked = Convert.ToBoolean(Settings["ShowProductSKU"].ToString());						
                    }
                    if (Settings["ShowRating"] != null)
                    {
                        chkShowRating.Checked = Convert.ToBoolean(Settings["ShowRating"].ToString());
					}
				}
            }
            catch (Exception ex)
            {
                // Load errors go to the DNN module exception handler instead of escaping to the
                // page.
                Exceptions.ProcessModuleLoadException(this, ex);
            }
        }

        public override void UpdateSettings()
        {
            try
            {
                ModuleController mc = new ModuleController();
				// Settings are stored per TabModuleId, so copies of the module on other pages keep
				// their own values. Each key matches the one LoadSettings reads back.
				mc.UpdateTabModuleSetting(TabModuleId, "FPBuyNowPage", ddlBuyNowPage.SelectedValue);
                mc.UpdateTabModuleSetting(TabModuleId, "FPProductDetailPage", ddlProductDetailPage.SelectedValue);
                mc.UpdateTabModuleSetting(TabModuleId, "FPTheme", ddlFPTheme.SelectedItem.Value);
                mc.UpdateTabModuleSetting(TabModuleId, "FPQueryType", rblQueryType.SelectedValue);
                mc.UpdateTabModuleSetting(TabModuleId, "ProductCatalogColumns", ddlProductCatalogColumns.SelectedValue);
                // bool.ToString stores "True" or "False", which both bool.TryParse and
                // Convert.ToBoolean accept when the page loads again.
                mc.UpdateTabModuleSetting(TabModuleId, "MiniCart", chkMiniCart.Checked.ToString());
                mc.UpdateTabModuleSetting(TabModuleId, "ShowProductSKU", chkShowProductSKU.Checked.ToString());
                mc.UpdateTabModuleSetting(TabModuleId, "ShowQuantityOnHand", chkQuantityOnHand.Checked.ToString());
                mc.UpdateTabModuleSetting(TabModuleId, "ShowRating", chkShowRating.Checked.ToString());
				mc.UpdateTabModuleSetting(TabModuleId, "HidePrice", chkHidePrice.Checked.ToString());				
                mc.UpdateTabModuleSetting(TabModuleId, "HideQuantity", chkHideQuantity.Checked.ToString());
                mc.UpdateTabModuleSetting(TabModuleId, "HideAddToCart", chkHideAddToCart.Checked.ToString());
                mc.UpdateTabModuleSetting(TabModuleId, "ShowSalePricesFP", chkShowSalePrices.Checked.ToString());
            }
            catch (Exception ex)
            {
                // Save errors are passed to the same DNN handler used during load.
                Exceptions.ProcessModuleLoadException(this, ex);
            }
		}

		/// <summary>
		/// Returns false when the key is null or empty, is absent from Settings, or holds text that
		/// is not a boolean. For example, "True" gives true, while "yes" or a missing key gives
		/// false.
		/// </summary>
		private bool GetSettingsValue(string key)
		{
			bool result = false;
			if (!string.IsNullOrEmpty(key) && Settings[key] != null)
			{
				// The TryParse return value can be ignored because a failed parse leaves result
				// false, the same default set above.
				bool.TryParse(Settings[key].ToString(), out result);
			}
			return result;
		}
        #endregion
    }
}
