/*
 * Edits the per-tab-module settings of the account module. LoadSettings fills the page and theme
 * lists, then selects, checks or fills each control from the stored Settings values.
 * UpdateSettings writes every control's current value back under the same keys. The key strings
 * must match between the two methods, because a value saved under one name reappears only if
 * LoadSettings reads that same name.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DotNetNuke.Common;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Tabs;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Services.Localization;
using DotNetNuke.UI.UserControls;
using Valvilio.DNN.Modules.BuyNow;

namespace Valvilio.DNN.Modules.MyAccount
{
    public class MyAccountSettings : ModuleSettingsBase
    {
        protected DropDownList ddlBuyNowPage;
        protected LabelControl lblCustomLoginPage;
        protected TextBox txtCustomLoginURL;
        protected DropDownList ddlTheme;
        protected CheckBox chkShowPayNow;
        protected CheckBox chkShowWSField;
        protected CheckBox chkHideShipTo;
        protected CheckBox chkHideDownloadLink;
        protected CheckBox chkHideInvoiceLink;

        /// <summary>
        /// Supplies the theme choices through ListTheme. A new instance is created with each
        /// instance of this control.
        /// </summary>
        ValvilioController sc = new ValvilioController();

        public override void LoadSettings()
        {
            // Binding has to come before selection, because FindByValue only searches items
            // already in the list. A stored page or theme that is no longer listed is left
            // unselected without any error.
            ddlBuyNowPage.DataSource = Globals.GetPortalTabs(PortalId, true, true, false, false, false);
            ddlBuyNowPage.DataBind();

            if (Settings["MyAccountBuyNowPage"] != null)
            {
                ListItem buyNowItem = ddlBuyNowPage.Items.FindByValue(Settings["MyAccountBuyNowPage"].ToString());
                if (buyNowItem != null)
                {
                    buyNowItem.Selected = true;
                }
            }

            ddlTheme.DataSource = sc.ListTheme();
            ddlTheme.DataBind();

            if (Settings["MyAccountTheme"] != null)
            {
                string setting = Settings["MyAccountTheme"].ToString();
                if (ddlTheme.Items.FindByValue(setting) != null)
                {
                    ddlTheme.Items.FindByValue(setting).Selected = true;
                }
            }

            chkHideShipTo.Checked = GetSettingsValue("HideShipTo");
            chkHideDownloadLink.Checked = GetSettingsValue("HideDownloadLink");
            chkShowWSField.Checked = GetSettingsValue("ShowWSField");
            chkShowPayNow.Checked = GetSettingsValue("ShowPayNow");
            chkHideInvoiceLink.Checked = GetSettingsValue("HideInvoiceLink");

            if (Settings["MyAccountLoginURL"] != null)
            {
                txtCustomLoginURL.Text = Settings["MyAccountLoginURL"].ToString();
            }
        }

        public override void UpdateSettings()
        {
            try
            {
                ModuleController objModules = new ModuleController();
                // SelectedItem is read directly, so this relies on the page list holding at least
                // one item. A failure here is caught below and passed to the module exception
                // handler.
                objModules.UpdateTabModuleSetting(TabModuleId, "MyAccountBuyNowPage", ddlBuyNowPage.SelectedItem.Value);
                objModules.UpdateTabModuleSetting(TabModuleId, "MyAccountTheme", ddlTheme.SelectedValue);
                // Each checkbox is stored as the text "True" or "False", which GetSettingsValue
                // turns back into a bool with bool.TryParse.
                objModules.UpdateTabModuleSetting(TabModuleId, "HideShipTo", chkHideShipTo.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "HideDownloadLink", chkHideDownloadLink.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "ShowWSField", chkShowWSField.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "ShowPayNow", chkShowPayNow.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "HideInvoiceLink", chkHideInvoiceLink.Checked.ToString());
                // The text is saved as typed, including an empty string.
                objModules.UpdateTabModuleSetting(TabModuleId, "MyAccountLoginURL", txtCustomLoginURL.Text);
            }
            catch (Exception exc)
            {
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        /// <summary>
        /// Returns false when the key is empty, the setting is missing, or its text is not a
        /// boolean. For example, "yes" gives false because TryParse fails and sets value to false.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            bool value = false;

            if (!string.IsNullOrEmpty(key) && Settings[key] != null)
            {
                bool.TryParse(Settings[key].ToString(), out value);
            }

            return value;
        }
    }
}
