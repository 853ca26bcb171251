/*
 * Module settings editor for the mini cart: LoadSettings fills the page dropdown with portal tabs
 * and the theme dropdown from the controller's theme list, then preselects any stored values and
 * restores the text colour. UpdateSettings writes the three current choices back as tab-module
 * settings under the same keys that LoadSettings reads (MCBuyNowPage, MCTheme, MCTextColor).
 * Exceptions from either method are passed to the DNN exception handler instead of being rethrown.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DotNetNuke;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Services.Localization;
using DotNetNuke.Services.Log.EventLog;
using DotNetNuke.Common.Utilities;
using Valvilio.DNN.Modules.BuyNow;

namespace Valvilio.DNN.Modules.MiniCart
{
    public class MiniCartSettings : ModuleSettingsBase
    {
        protected DropDownList ddlBuyNowPage;
        protected DropDownList ddlMCTheme;
        protected TextBox txtMCTextColor;

        public EventLogController objEventLog = new EventLogController();
        /// <summary>
        /// Source of the theme list bound to ddlMCTheme in LoadSettings.
        /// </summary>
        ValvilioController sc = new ValvilioController();

        #region Properties
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }
        #endregion

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region "Base Method Implementations"
        public override void LoadSettings()
        {
            try
            {
                // Binding has to happen before the stored value is looked up, because FindByValue
                // only searches items already in the list.
                ddlBuyNowPage.DataSource = DotNetNuke.Common.Globals.GetPortalTabs(PortalId, true, true, false, false, false);
                ddlBuyNowPage.DataBind();
                if (Settings["MCBuyNowPage"] != null)
                {
                    // The stored value is compared as a string against item values; if that page
                    // is no longer listed, nothing is marked selected and the dropdown falls back
                    // to its first item.
                    ListItem buyNowItem = ddlBuyNowPage.Items.FindByValue(Settings["MCBuyNowPage"].ToString());
                    if (buyNowItem != null)
                    {
                        buyNowItem.Selected = true;
                    }
                }

                ddlMCTheme.DataSource = sc.ListTheme();
                ddlMCTheme.DataBind();

                if (Settings["MCTheme"] != null)
                {
                    string themeTypeVal = Settings["MCTheme"].ToString();

                    // Same rule as the page list: a stored theme that ListTheme no longer returns
                    // is ignored.
                    if (ddlMCTheme.Items.FindByValue(themeTypeVal) != null)
                    {
                        ddlMCTheme.Items.FindByValue(themeTypeVal).Selected = true;
                    }
                }
                if (Settings["MCTextColor"] != null)
                {
                    // The colour text is restored exactly as it was stored, with no format check.
                    txtMCTextColor.Text = Settings["MCTextColor"].ToString();
                }
            }
            catch (Exception exc)
            {
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        public override void UpdateSettings()
        {
            try
            {
                ModuleController objModules = new ModuleController();
                // Settings are stored per tab module, so each copy of the module on a page keeps
                // its own values.
                objModules.UpdateTabModuleSetting(this.TabModuleId, "MCBuyNowPage", ddlBuyNowPage.SelectedItem.Value);
                objModules.UpdateTabModuleSetting(this.TabModuleId, "MCTheme", ddlMCTheme.SelectedValue);
                objModules.UpdateTabModuleSetting(this.TabModuleId, "MCTextColor", txtMCTextColor.Text);
            }
            catch (Exception exc)
            {
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns true only when the key is non-empty, the setting exists and its text parses as a
        /// boolean true, case-insensitively; "yes", a missing setting or an empty key all give
        /// false.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            bool val = false;
            if ((!string.IsNullOrEmpty(key) && Settings[key] != null))
            {
                bool.TryParse(Settings[key].ToString(), out val);
            }
            return val;
        }
        #endregion
    }
}
