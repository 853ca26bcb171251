/*
 * Edits the per-tab settings of the quick order entry module: which portal page serves as its Buy
 * Now page, and whether price and total are shown. LoadSettings fills the page list from the
 * portal's tabs, then restores the saved selection and checkbox states. UpdateSettings writes the
 * same three values back as strings under the keys that LoadSettings reads. Booleans make the
 * round trip as the text "True" or "False".
 */
using System;
using System.Web.UI.WebControls;

using DotNetNuke.UI.Skins.Controls;
using DotNetNuke.Entities.Users;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.FileSystem;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Services.Localization;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Services.Log.EventLog;

using Valvilio.DNN.Modules.BuyNow;
using Valvilio.DNN.Modules.QuickOrderEntry;

namespace Valvilio.DNN.Modules.QuickOrderEntry
{
    public class QuickOrderSettings : ModuleSettingsBase
    {
        public EventLogController objEventLog = new EventLogController();
        private ValvilioController sc = new ValvilioController();
        protected DropDownList ddlBuyNowPage;
        protected CheckBox chkShowQOEPrice;
        protected CheckBox chkShowQOETotal;

        #region Page Events

        /// <summary>
        /// The explicit cast throws InvalidCastException if the context's profile is not a
        /// DefaultProfile.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region Controller Overrides

        public override void LoadSettings()
        {
            try
            {
                // Binding must come before the saved value is looked up, so that FindByValue
                // searches the freshly built tab items rather than an empty list.
                ddlBuyNowPage.DataSource = DotNetNuke.Common.Globals.GetPortalTabs(PortalId, true, true, false, false, false);
                ddlBuyNowPage.DataBind();
                if (Settings["QOEBuyNowPage"] != null)
                {
                    // Only runs when a page was saved before; a page that is no longer among the
                    // listed portal tabs leaves the list's default selection.
                    ListItem savedItem = ddlBuyNowPage.Items.FindByValue(Settings["QOEBuyNowPage"].ToString());
                    if (savedItem != null)
                    {
                        savedItem.Selected = true;
                    }
                }
                if (Settings["ShowQOEPrice"] != null)
                {
                    // Convert.ToBoolean accepts "True" or "False" in any case, so the value stored
                    // by UpdateSettings comes back checked or unchecked. Any other text throws
                    // FormatException and lands in the catch below.
                    chkShowQOEPrice.Checked = Convert.ToBoolean(Settings["ShowQOEPrice"].ToString());
                }
                if (Settings["ShowQOETotal"] != null)
                {
                    chkShowQOETotal.Checked = Convert.ToBoolean(Settings["ShowQOETotal"].ToString());
                }
            }
            catch (Exception exc)
            {
                // An error here leaves the controls partly filled, with whatever was set before
                // the failure.
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        public override void UpdateSettings()
        {
            try
            {
                ModuleController objModules = new ModuleController();
                // Buy Now Page
                objModules.UpdateTabModuleSetting(TabModuleId, "QOEBuyNowPage", ddlBuyNowPage.SelectedItem.Value);
                // bool.ToString gives "True" or "False", the form that LoadSettings parses back.
                objModules.UpdateTabModuleSetting(TabModuleId, "ShowQOEPrice", chkShowQOEPrice.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "ShowQOETotal", chkShowQOETotal.Checked.ToString());
            }
            catch (Exception exc)
            {
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        private bool GetSettingsValue(string key)
        {
            // A missing, empty or unparsable value yields false, for example "yes" gives false and
            // "true" gives true.
            bool retval = false;
            if (!String.IsNullOrEmpty(key) && Settings[key] != null)
            {
                bool.TryParse(Settings[key].ToString(), out retval);
            }
            return retval;
        }
        #endregion
    }
}
