/*
 * Lets an editor pick the portal page used as the module's "SRBuyNowPage" setting for this
 * tab-module instance. LoadSettings binds the portal's tabs into the dropdown and reselects the
 * saved value. UpdateSettings stores the dropdown's current selection back under the same key, so
 * both methods depend on the dropdown's item values matching the stored text.
 */
namespace Valvilio.DNN.Modules.SalesRep {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    using DotNetNuke.Common;
    using DotNetNuke.Entities.Modules;
    using DotNetNuke.Entities.Modules.Actions;
    using DotNetNuke.Services.Exceptions;
    using DotNetNuke.Services.Localization;
    using DotNetNuke.Services.Log.EventLog;

    /// <summary>
    /// Summary description for SalesRepSettings.
    /// </summary>
    public class SalesRepSettings : ModuleSettingsBase {

        #region Controls

        /// <summary>
        /// Each item's Value is the text written to and matched against the "SRBuyNowPage" setting.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddlBuyNowPage;

        #endregion

        #region Properties

        // Narrow the accessibility of inherited 'Profile' prop, to the type defined in this web site
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                // The cast throws if the context profile is not a DefaultProfile.
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }
        // Narrow the accessibility of inherited 'ApplicationInstance' prop
        protected new ASP.global_asax ApplicationInstance {
            get {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        public DotNetNuke.Services.Log.EventLog.EventLogController objEventLog = new DotNetNuke.Services.Log.EventLog.EventLogController();
        Valvilio.DNN.Modules.BuyNow.ValvilioController sc = new Valvilio.DNN.Modules.BuyNow.ValvilioController();

        #endregion

        #region Events

        protected void Page_Load(object sender, EventArgs e) {

        }

        #endregion

        #region ModuleSettingsBase Overridden Methods

        public override void LoadSettings() {
            try {

                // Binding replaces the list's items, so it has to run before the saved value is
                // looked up below.
                ddlBuyNowPage.DataSource = DotNetNuke.Common.Globals.GetPortalTabs(PortalId, true, true, false, false, false);
                ddlBuyNowPage.DataBind();

                // If the saved value matches no current tab, nothing is explicitly selected and
                // the dropdown shows its first item.
                if (Settings["SRBuyNowPage"] != null) {
                    ListItem savedItem = ddlBuyNowPage.Items.FindByValue(Settings["SRBuyNowPage"].ToString());
                    if (savedItem != null) {
                        savedItem.Selected = true;
                    }
                }

            }
            catch (Exception exc) {
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        public override void UpdateSettings() {
            try {
                ModuleController moduleController = new ModuleController();
                // SelectedItem is null when the list is empty; the resulting exception goes to the
                // catch below instead of saving.
                moduleController.UpdateTabModuleSetting(TabModuleId, "SRBuyNowPage", ddlBuyNowPage.SelectedItem.Value);
            }
            catch (Exception exc) {
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns false for an empty key, a missing setting or text that does not parse; for
        /// example "True" gives true and "yes" gives false.
        /// </summary>
        private bool GetSettingsValue(string key) {
            bool returnValue = false;

            if (!String.IsNullOrEmpty(key) && Settings[key] != null) {
                bool.TryParse(Settings[key].ToString(), out returnValue);
            }

            return returnValue;
        }

        #endregion

    }

}
