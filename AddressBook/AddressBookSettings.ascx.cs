/*
 * Provides the settings editor for an address book module. On first load it fills one drop-down
 * with the portal's pages and another with the themes listed by the BuyNow controller. It then
 * preselects the values stored under the AddressBookBuyNowPage and AddressBookTheme tab-module
 * settings. Save writes both selections back to those keys and shows a confirmation label, while
 * Cancel returns to the current page.
 */
#region

using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Services.Log.EventLog;

#endregion

namespace Valvilio.DNN.Modules.AddressBook
{
    public partial class AddressBookSettings : ModuleSettingsBase
    {
        #region Vars

        public EventLogController objEventLog = new EventLogController();
        Valvilio.DNN.Modules.BuyNow.ValvilioController sc = new Valvilio.DNN.Modules.BuyNow.ValvilioController();
        #endregion

        #region Protected Methods

        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs only on the first request, because rebinding on a postback would replace
            // the user's choices before Save reads them.
            if (!Page.IsPostBack)
            {
                LoadSettings();
            }
        }
        public override void LoadSettings()
        {
            try
            {
                ddlBuyNowPage.DataSource = DotNetNuke.Common.Globals.GetPortalTabs(PortalId, true, true, false, false, false);
                ddlBuyNowPage.DataBind();
                
                if (Settings["AddressBookBuyNowPage"] != null)
                {
                    // FindByValue returns null when the stored page is no longer listed, so
                    // nothing is preselected and the list keeps its default first item.
                    ListItem buyNowItem = ddlBuyNowPage.Items.FindByValue(Settings["AddressBookBuyNowPage"].ToString());
                    if (buyNowItem != null)
                    {
                        buyNowItem.Selected = true;
                    }
                }

                ddlAddressBookTheme.DataSource = sc.ListTheme();
                ddlAddressBookTheme.DataBind();
                if (Settings["AddressBookTheme"] != null)
                {
                    string current_theme = Settings["AddressBookTheme"].ToString();
                    if (ddlAddressBookTheme.Items.FindByValue(current_theme) != null)
                    {
                        ddlAddressBookTheme.Items.FindByValue(current_theme).Selected = true;
                    }
                }

            }
            catch (Exception exc) //Module failed to load
            {
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            UpdateSettings();
        }

        public override void UpdateSettings()
        {
            try
            {
                var modules = new ModuleController();
                // If the page list is empty, SelectedItem is null, so this throws and the error
                // goes to the catch block.
                modules.UpdateTabModuleSetting(TabModuleId, "AddressBookBuyNowPage", ddlBuyNowPage.SelectedItem.Value);
                modules.UpdateTabModuleSetting(TabModuleId, "AddressBookTheme", ddlAddressBookTheme.SelectedValue);
                lblMsg.Visible = true;
            }
            catch (Exception exc)
            {
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        /// <summary>
        /// A missing key, a null value or text that is not "true" or "false" all give false, since
        /// TryParse leaves retval false when it fails.
        /// </summary>
        bool GetSettingsValue(string key)
        {
            bool retval = false;
            if (!string.IsNullOrEmpty(key))
            {
                if (Settings[key] != null)
                {
                    bool.TryParse(Settings[key].ToString(), out retval);
                }
            }
            return retval;
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves without saving, going back to the page that holds the module.
            Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
        }
        #endregion
    }
}
