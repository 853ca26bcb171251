/*
 * Lets an editor pick one portal page and stores it as the tab-module setting
 * "ManufacturerBuyNowPage". LoadSettings binds a dropdown to the portal's tab list and then
 * preselects the stored value. The list must be bound before that lookup, or there is nothing to
 * match. UpdateSettings writes the dropdown's current value back under the same key. Both methods
 * pass any exception to the module load exception handler instead of letting it propagate.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Localization;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Entities.Portals;

namespace Valvilio.DNN.Modules.ManufacturerMenu
{
    public class ManMenuSettings : ModuleSettingsBase
    {
        protected DropDownList ddlBuyNowPage;

        #region Protected properties
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        #endregion

        #region Protected Application Instance
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }
        #endregion

        #region Overrides
        public override void LoadSettings()
        {
            try
            {
                ddlBuyNowPage.DataSource = DotNetNuke.Common.Globals.GetPortalTabs(this.PortalId, true, true, false, false, false);
                ddlBuyNowPage.DataBind();

                if (this.Settings["ManufacturerBuyNowPage"] != null)
                {
                    // The stored string is matched against item values. If the saved page is no
                    // longer in the list, nothing is selected and the dropdown shows its first
                    // item.
                    ListItem savedItem = ddlBuyNowPage.Items.FindByValue(this.Settings["ManufacturerBuyNowPage"].ToString());
                    if (savedItem != null)
                    {
                        savedItem.Selected = true;
                    }
                }

            }
            catch (Exception exc)
            {
                //Module failed to load
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        /// <summary>
        /// Returns false when the key is empty, the setting is absent, or its text does not parse
        /// as a boolean; for example, "True" yields true and "yes" yields false.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            bool retVal = false;
            if (!string.IsNullOrEmpty(key) && this.Settings[key] != null)
            {
                bool.TryParse(this.Settings[key].ToString(), out retVal);
            }
            return retVal;

        }

        public override void UpdateSettings()
        {
            try
            {
                ModuleController m = new ModuleController();

                // With an empty page list, SelectedItem is null, and the resulting exception goes
                // to the handler below.
                m.UpdateTabModuleSetting(this.TabModuleId, "ManufacturerBuyNowPage", ddlBuyNowPage.SelectedItem.Value);
            }
            catch (Exception exc)
            {
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }
        #endregion
    }
}
