/*
 * Lets an editor pick a page from the portal's tabs and choose two radio options for the category
 * menu, storing all three as tab-module settings. The host framework calls LoadSettings to show
 * the stored values and UpdateSettings to save the current selections under the keys
 * CatBuyNowPage, CatMenuSetup and CatMenuImage. Both methods hand any exception to the module
 * exception handler instead of letting it propagate.
 */
namespace Valvilio.DNN.Modules.CategoryMenu {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using DotNetNuke.Services.Exceptions;
    using DotNetNuke.Services.Localization;
    using DotNetNuke.Entities.Modules;
    using DotNetNuke.Entities.Modules.Actions;
    using DotNetNuke.Entities.Users;
    using DotNetNuke.Security.Roles;
    using DotNetNuke.UI.UserControls;
    
    
    public class CatMenuSettings : DotNetNuke.Entities.Modules.ModuleSettingsBase {
        
        protected System.Web.UI.WebControls.DropDownList ddlBuyNowPage;
        
        protected System.Web.UI.WebControls.ListItem optCollapseAll;
        
        protected System.Web.UI.WebControls.ListItem optExpandFirst;
        
        protected System.Web.UI.WebControls.ListItem optExpandAll;
        
        protected System.Web.UI.WebControls.RadioButtonList rblCatMenuSetup;
        
        protected System.Web.UI.WebControls.ListItem optUseImage;
        
        protected System.Web.UI.WebControls.ListItem optNoImage;
        
        protected System.Web.UI.WebControls.RadioButtonList rblCatMenuImage;
        
        /// <summary>
        /// Typed views of the request's profile and application instance, obtained by casting the
        /// objects held on Context.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        public override void LoadSettings() {
            try {
                // Binding must come before the lookup below, since the dropdown has no items until
                // DataBind runs.
                this.ddlBuyNowPage.DataSource = DotNetNuke.Common.Globals.GetPortalTabs(this.PortalId, true, true, false, false, false);
                this.ddlBuyNowPage.DataBind();
                if ((this.Settings["CatBuyNowPage"] != null)) {
                    // FindByValue returns null when the stored page is not among the listed tabs,
                    // so the dropdown then keeps its default selection.
                    System.Web.UI.WebControls.ListItem buyNowItem = this.ddlBuyNowPage.Items.FindByValue(this.Settings["CatBuyNowPage"].ToString());
                    if ((buyNowItem != null)) {
                        buyNowItem.Selected = true;
                    }
                }
                if ((this.Settings["CatMenuSetup"] != null)) {
                    // Setting SelectedValue to a value not in the list throws, which lands in the
                    // catch below and skips the remaining step.
                    this.rblCatMenuSetup.SelectedValue = this.Settings["CatMenuSetup"].ToString();
                }
                if ((this.Settings["CatMenuImage"] != null)) {
                    this.rblCatMenuImage.SelectedValue = this.Settings["CatMenuImage"].ToString();
                }
            }
            catch (System.Exception ex) {
                DotNetNuke.Services.Exceptions.Exceptions.ProcessModuleLoadException(this, ex);
            }
        }
        
        /// <summary>
        /// Reads a setting as a boolean, yielding false when the key is empty, absent or not
        /// accepted by bool.TryParse; for example "True" gives true and "yes" gives false.
        /// </summary>
        private bool GetSettingsValue(string key) {
            bool val = false;
            if (((string.IsNullOrEmpty(key) == false) 
                        && (this.Settings[key] != null))) {
                bool.TryParse(this.Settings[key].ToString(), out val);
            }
            return val;
        }
        
        public override void UpdateSettings() {
            try {
                DotNetNuke.Entities.Modules.ModuleController m = new DotNetNuke.Entities.Modules.ModuleController();
                // Values are saved per tab module, so the same module placed on another page keeps
                // its own settings.
                m.UpdateTabModuleSetting(this.TabModuleId, "CatBuyNowPage", this.ddlBuyNowPage.SelectedItem.Value);
                m.UpdateTabModuleSetting(this.TabModuleId, "CatMenuSetup", this.rblCatMenuSetup.SelectedValue);
                m.UpdateTabModuleSetting(this.TabModuleId, "CatMenuImage", this.rblCatMenuImage.SelectedValue);
            }
            catch (System.Exception ex) {
                DotNetNuke.Services.Exceptions.Exceptions.ProcessModuleLoadException(this, ex);
            }
        }
    }
}
