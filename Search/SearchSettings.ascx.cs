/*
 * Lets an editor configure a search module's page, theme, layout, field visibility, labels and
 * catalog options. LoadSettings fills the page list from the portal's tabs and the theme list from
 * ValvilioController. It then copies each stored tab-module setting into its control, but only
 * when that key exists, so missing keys leave the markup defaults in place. UpdateSettings writes
 * every control back under the same keys, saving booleans as bool.ToString text that LoadSettings
 * reads back with Convert.ToBoolean. The layout choice drives which options panel is visible, both
 * on load and when the radio selection changes.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Profile;
using System.Data.SqlClient;
using System.Web.Security;

using DotNetNuke;
using DotNetNuke.Common;
using DotNetNuke.Entities;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Security;
using DotNetNuke.Services;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Services.Localization;
using DotNetNuke.Security.Membership;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Entities.Users;
using DotNetNuke.Security.Roles;
using DotNetNuke.Services.Log;
using DotNetNuke.Services.Log.EventLog;
using DotNetNuke.Services.Mail;

using Valvilio.DNN.Modules.BuyNow;

namespace Valvilio.DNN.Modules.Search
{
    /// <summary>
    /// Settings control built on ModuleSettingsBase; LoadSettings and UpdateSettings are its
    /// override pair, and both must use identical key strings for a value to round-trip.
    /// </summary>
    public class SearchSettings : ModuleSettingsBase
    {
        protected DropDownList ddlBuyNowPage;
        protected DropDownList ddlSearchTheme;
        protected ListItem optSingleRow;
        protected ListItem optMultiRow;
        protected RadioButtonList rblSearchLayout;
        protected Label Label4;
        protected CheckBox chkShowDD1;
        protected TextBox txtDD1Label;
        protected Label Label2;
        protected TextBox txtDD1Values;
        protected Label Label5;
        protected CheckBox chkShowDD2;
        protected TextBox txtDD2Label;
        protected Label Label1;
        protected TextBox txtDD2Values;
        protected Label Label6;
        protected CheckBox chkShowCatDD;
        protected TextBox txtCatLabel;
        protected Label Label7;
        protected CheckBox chkShowSearchTB;
        protected TextBox txtSearchTBLabel;
        protected Label Label8;
        protected CheckBox chkShowSortDD;
        protected TextBox txtSortLabel;
        protected Label Label3;
        protected CheckBox chkShowSortDD1;
        protected CheckBox chkShowSortDD2;
        protected CheckBox chkShowSortCat;
        protected CheckBox chkShowSortPrice;
        protected Panel pnlMultiRowLayout;
        protected CheckBox chkShowCatalogByRole;
        protected CheckBox chkAllOption;
        protected TextBox txtAllLabel;
        protected CheckBox chkPublicOnlyOption;
        protected TextBox txtPublicOnlyLabel;
        protected CheckBox chkRoleOnlyOption;
        protected TextBox txtRoleOnlyLabel;
        protected Panel pnlSingleRowLayout;

        public EventLogController objEventLog = new EventLogController();

        /// <summary>
        /// Used here only to supply the theme list in LoadSettings.
        /// </summary>
        ValvilioController sc = new ValvilioController();

        /// <summary>
        /// The as cast yields null instead of throwing when the current profile is not a
        /// DefaultProfile.
        /// </summary>
        protected DefaultProfile Profile
        {
            get
            {
                return this.Context.Profile as DefaultProfile;
            }
        }

        /// <summary>
        /// As with Profile, this is null when the running application instance is not of this type.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance as ASP.global_asax;
            }
        }

        /// <summary>
        /// Left empty because controls are populated in LoadSettings, not on page load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
 
        }


        /// <summary>
        /// Runs top to bottom inside one try. A bad stored value stops loading at that point, and
        /// every later control keeps its default. Examples are a layout value not in the radio list
        /// (SelectedValue throws) or non-boolean text. The layout is assigned before
        /// SetSearchLayoutFields so the visible panel matches the stored layout.
        /// </summary>
        public override void LoadSettings()
        {

            try
            {
                //load BuyNow Page DropDownList
                ddlBuyNowPage.DataSource = Globals.GetPortalTabs(this.PortalId, true, true, false, false, false);
                // Binding must happen before the lookup below, since FindByValue only searches
                // bound items.
                ddlBuyNowPage.DataBind();
                // If the stored page no longer appears in the tab list, FindByValue returns null
                // and the list keeps its default selection.
                if (Settings["SearchBuyNowPage"] != null)
                {
                    ListItem buyNowItem = ddlBuyNowPage.Items.FindByValue(Settings["SearchBuyNowPage"].ToString());
                    if (buyNowItem != null)
                    {
                        // Marking the item Selected works because the fresh DataBind has left no
                        // other item selected.
                        buyNowItem.Selected = true;
                    }
                }

                //Theme
                ddlSearchTheme.DataSource = sc.ListTheme();
                ddlSearchTheme.DataBind();
                // A stored theme that is no longer listed is ignored rather than raising an error.
                if (Settings["SearchTheme"] != null)
                {
                    string crit = Settings["SearchTheme"].ToString();
                    if (ddlSearchTheme.Items.FindByValue(crit) != null)
                    {
                        ddlSearchTheme.Items.FindByValue(crit).Selected = true;
                    }
                }

                //Layout
                if (Settings["SearchLayout"] != null) { rblSearchLayout.SelectedValue = Settings["SearchLayout"].ToString(); }

                //Set Layout Panel visibility
                SetSearchLayoutFields();
 
                //Drop Down 1
                if (Settings["ShowSearchDD1"] != null) { chkShowDD1.Checked = Convert.ToBoolean(Settings["ShowSearchDD1"].ToString()); }
                // Label and value texts are restored verbatim; nothing is parsed or validated
                // here.
                if (Settings["SearchDD1Values"] != null) { txtDD1Values.Text = Settings["SearchDD1Values"].ToString(); }
                if (Settings["SearchDD1Label"] != null) { txtDD1Label.Text = Settings["SearchDD1Label"].ToString(); }

                //Drop Down 2
                if (Settings["ShowSearchDD2"] != null) { chkShowDD2.Checked = Convert.ToBoolean(Settings["ShowSearchDD2"].ToString()); }
                if (Settings["SearchDD2Label"] != null) { txtDD2Label.Text = Settings["SearchDD2Label"].ToString(); }
                if (Settings["SearchDD2Values"] != null) { txtDD2Values.Text = Settings["SearchDD2Values"].ToString(); }               

                //Category DD
                if (Settings["ShowSearchCatDD"] != null) { chkShowCatDD.Checked = Convert.ToBoolean(Settings["ShowSearchCatDD"].ToString()); }
                if (Settings["SearchCatLabel"] != null) { txtCatLabel.Text = Settings["SearchCatLabel"].ToString(); }


                //TB
                if (Settings["ShowSearchTB"] != null) { chkShowSearchTB.Checked = Convert.ToBoolean(Settings["ShowSearchTB"].ToString()); }
                if (Settings["SearchTBLabel"] != null) { txtSearchTBLabel.Text = Settings["SearchTBLabel"].ToString(); }


                //Sort DD 
                if (Settings["ShowSortDD"] != null) { chkShowSortDD.Checked = Convert.ToBoolean(Settings["ShowSortDD"].ToString()); }
                if (Settings["SearchSortLabel"] != null) { txtSortLabel.Text = Settings["SearchSortLabel"].ToString(); }
                // Convert.ToBoolean accepts "True"/"False" in any case, but throws FormatException
                // for other text such as "yes". That exception ends loading in the catch below.
                if (Settings["ShowSortDD1"] != null) { chkShowSortDD1.Checked = Convert.ToBoolean(Settings["ShowSortDD1"].ToString()); }
                if (Settings["ShowSortDD2"] != null) { chkShowSortDD2.Checked = Convert.ToBoolean(Settings["ShowSortDD2"].ToString()); }
                if (Settings["ShowSortCat"] != null) { chkShowSortCat.Checked = Convert.ToBoolean(Settings["ShowSortCat"].ToString()); }
                if (Settings["ShowSortPrice"] != null) { chkShowSortPrice.Checked = Convert.ToBoolean(Settings["ShowSortPrice"].ToString()); }

                //Show Catalog Option
                if (Settings["ShowCatalogByRole"] != null) { chkShowCatalogByRole.Checked = Convert.ToBoolean(Settings["ShowCatalogByRole"].ToString()); }
                // These three options and their labels are loaded independently of
                // ShowCatalogByRole; nothing here ties them together.
                if (Settings["ShowAllOption"] != null) { chkAllOption.Checked = Convert.ToBoolean(Settings["ShowAllOption"].ToString()); }
                if (Settings["ShowPublicOnlyOption"] != null) { chkPublicOnlyOption.Checked = Convert.ToBoolean(Settings["ShowPublicOnlyOption"].ToString()); }
                if (Settings["ShowRoleOnlyOption"] != null) { chkRoleOnlyOption.Checked = Convert.ToBoolean(Settings["ShowRoleOnlyOption"].ToString()); }

                // A saved empty label is still a non-null key, so it restores as empty text rather
                // than falling back to the markup default.
                if (Settings["AllLabel"] != null) { txtAllLabel.Text = Settings["AllLabel"].ToString(); }
                if (Settings["PublicOnlyLabel"] != null) { txtPublicOnlyLabel.Text = Settings["PublicOnlyLabel"].ToString(); }
                if (Settings["RoleOnlyLabel"] != null) { txtRoleOnlyLabel.Text = Settings["RoleOnlyLabel"].ToString(); }

            }
            catch (Exception exc)
            {
                //Module failed to load
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }


        /// <summary>
        /// Each key is written by a separate call, so an exception partway through leaves the
        /// earlier keys saved and the later ones unchanged.
        /// </summary>
        public override void UpdateSettings()
        {
            try
            {
                ModuleController module = new ModuleController();
                // If the page list is empty, SelectedItem is null and this first write throws, so
                // no setting is saved.
                module.UpdateTabModuleSetting(TabModuleId, "SearchBuyNowPage", ddlBuyNowPage.SelectedItem.Value);

                //update theme
                module.UpdateTabModuleSetting(TabModuleId, "SearchTheme", ddlSearchTheme.SelectedValue);

                //Layout
                module.UpdateTabModuleSetting(TabModuleId, "SearchLayout", rblSearchLayout.SelectedValue);

                //Drop Down 1
                module.UpdateTabModuleSetting(TabModuleId, "ShowSearchDD1", chkShowDD1.Checked.ToString());
                // Texts are saved exactly as entered, including empty strings.
                module.UpdateTabModuleSetting(TabModuleId, "SearchDD1Label", txtDD1Label.Text);
                module.UpdateTabModuleSetting(TabModuleId, "SearchDD1Values", txtDD1Values.Text);

                //Drop Down 2
                module.UpdateTabModuleSetting(TabModuleId, "ShowSearchDD2", chkShowDD2.Checked.ToString());
                module.UpdateTabModuleSetting(TabModuleId, "SearchDD2Label", txtDD2Label.Text);
                module.UpdateTabModuleSetting(TabModuleId, "SearchDD2Values", txtDD2Values.Text);
                
                //Category DD
                module.UpdateTabModuleSetting(TabModuleId, "ShowSearchCatDD", chkShowCatDD.Checked.ToString());
                module.UpdateTabModuleSetting(TabModuleId, "SearchCatLabel", txtCatLabel.Text);

                //TB
                module.UpdateTabModuleSetting(TabModuleId, "ShowSearchTB", chkShowSearchTB.Checked.ToString());
                module.UpdateTabModuleSetting(TabModuleId, "SearchTBLabel", txtSearchTBLabel.Text);

                //Sort DD 
                module.UpdateTabModuleSetting(TabModuleId, "ShowSortDD", chkShowSortDD.Checked.ToString());
                module.UpdateTabModuleSetting(TabModuleId, "SearchSortLabel", txtSortLabel.Text);
                // Each sort-field flag is saved on its own, whatever the ShowSortDD value is.
                module.UpdateTabModuleSetting(TabModuleId, "ShowSortDD1", chkShowSortDD1.Checked.ToString());
                module.UpdateTabModuleSetting(TabModuleId, "ShowSortDD2", chkShowSortDD2.Checked.ToString());
                module.UpdateTabModuleSetting(TabModuleId, "ShowSortCat", chkShowSortCat.Checked.ToString());
                module.UpdateTabModuleSetting(TabModuleId, "ShowSortPrice", chkShowSortPrice.Checked.ToString());

                //Show Catalog Option
                module.UpdateTabModuleSetting(TabModuleId, "ShowCatalogByRole", chkShowCatalogByRole.Checked.ToString());
                // The catalog option flags and labels are saved whether or not ShowCatalogByRole
                // is checked.
                module.UpdateTabModuleSetting(TabModuleId, "ShowAllOption", chkAllOption.Checked.ToString());
                module.UpdateTabModuleSetting(TabModuleId, "ShowPublicOnlyOption", chkPublicOnlyOption.Checked.ToString());
                module.UpdateTabModuleSetting(TabModuleId, "ShowRoleOnlyOption", chkRoleOnlyOption.Checked.ToString());
                module.UpdateTabModuleSetting(TabModuleId, "AllLabel", txtAllLabel.Text);
                module.UpdateTabModuleSetting(TabModuleId, "PublicOnlyLabel", txtPublicOnlyLabel.Text);
                module.UpdateTabModuleSetting(TabModuleId, "RoleOnlyLabel", txtRoleOnlyLabel.Text);
            }
            catch (Exception exc)
            {
                // Save failures go through the same module-load exception handler used by
                // LoadSettings.
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }


        /// <summary>
        /// Re-applies panel visibility after the layout radio selection changes on postback.
        /// </summary>
        protected void rblSearchLayout_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetSearchLayoutFields();
        }

        /// <summary>
        /// Shows exactly one of the two layout panels. Multi-row is set first as the default, so
        /// any value other than "SingleRow" leaves the multi-row panel showing. That includes an
        /// empty SelectedValue when nothing is selected.
        /// </summary>
        private void SetSearchLayoutFields()
        {

            //Visibility
            pnlMultiRowLayout.Visible = true;
            pnlSingleRowLayout.Visible = false;

            // For example, "SingleRow" hides pnlMultiRowLayout and shows pnlSingleRowLayout; ""
            // matches no case and keeps the default.
            switch (rblSearchLayout.SelectedValue)
            {
                case "SingleRow":
                    pnlMultiRowLayout.Visible = false;
                    pnlSingleRowLayout.Visible = true;
                    break;

                case "MultiRow":
                    pnlMultiRowLayout.Visible = true;
                    pnlSingleRowLayout.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Reads a stored setting as a boolean, returning false for an empty key, a missing key or
        /// unparsable text. For example, "True" gives true, while "yes" or an absent key gives
        /// false.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            bool value = false;
            if (!string.IsNullOrEmpty(key) && Settings[key] != null)
            {
                // TryParse sets value to false when parsing fails, so the result is false either
                // way on bad text.
                bool.TryParse(Settings[key].ToString(), out value);
            }

            return value;
        }

    }
}
