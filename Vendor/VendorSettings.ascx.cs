/*
 * Loads and saves the settings of a vendor module instance, held per tab-module in the `Settings`
 * table. `LoadSettings` fills two page dropdowns with the portal's tabs and then restores the
 * saved choices into the dropdowns, the radio list, five checkbox and text box pairs, and the
 * email fields. `UpdateSettings` writes each control's value back through
 * `ModuleController.UpdateTabModuleSetting` under the same key names. A key renamed in one method
 * but not the other makes that value stop round-tripping.
 */
using System;
using System.Web;
using System.Web.UI;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Tabs;
using DotNetNuke.Services.Exceptions;
using System.Web.UI.WebControls;
using Valvilio.DNN.Modules;

namespace Valvilio.DNN.Modules.Vendor
{
    public class VendorSettings : ModuleSettingsBase
    {
        protected DropDownList ddlBuyNowPage;
        protected DropDownList ddlExitButtonPage;
        protected ListItem optVendor;
        protected ListItem optBooking;
        protected ListItem optRental;
        protected ListItem optGiftRegistrant;
        protected ListItem optWeddingRegistrant;
        protected RadioButtonList rblVendorType;
        protected CheckBox chkShowUDTB1;
        protected TextBox txtUDTB1;
        protected CheckBox chkShowUDTB2;
        protected TextBox txtUDTB2;
        protected CheckBox chkShowUDTB3;
        protected TextBox txtUDTB3;
        protected CheckBox chkShowUDTB4;
        protected TextBox txtUDTB4;
        protected CheckBox chkShowUDTB5;
        protected TextBox txtUDTB5;
        protected TextBox txtSendFromEmail;
        protected RequiredFieldValidator rfvSendFromEmail;
        protected RegularExpressionValidator RegularExpressionValidator3;
        protected TextBox txtVendorEmailSubject;

        public override void LoadSettings()
        {
            try
            {
                // One tab list backs both dropdowns, so both offer the same pages. Binding must
                // come before the saved selections below, because `FindByValue` searches only
                // items that are already bound.
                var tabList = TabController.GetPortalTabs(this.PortalId, -1, false, false);
                ddlBuyNowPage.DataSource = tabList;
                ddlBuyNowPage.DataBind();
                ddlExitButtonPage.DataSource = tabList;
                ddlExitButtonPage.DataBind();

                if (Settings["VendorBuyNowPage"] != null)
                {
                    // FindByValue returns null when the stored page id is not among the listed
                    // tabs, such as a deleted page; the list then keeps its default selection.
                    ListItem savedItem = ddlBuyNowPage.Items.FindByValue(Settings["VendorBuyNowPage"].ToString());
                    if (savedItem != null)
                    {
                        savedItem.Selected = true;
                    }
                }
                // Same lookup as the buy-now page: a stored id with no matching list item leaves
                // the default selection.
                if (Settings["ExitButtonPage"] != null)
                {
                    ListItem savedItem = ddlExitButtonPage.Items.FindByValue(Settings["ExitButtonPage"].ToString());
                    if (savedItem != null)
                    {
                        savedItem.Selected = true;
                    }
                }
                // Setting `SelectedValue` to text that matches no radio item throws. Loading then
                // jumps to the catch, and the settings after this one are not restored.
                if (Settings["VendorType"] != null)
                {
                    rblVendorType.SelectedValue = Settings["VendorType"].ToString();
                }

                if (Settings["ShowUDTB1"] != null)
                {
                    // `Convert.ToBoolean` accepts "True" or "False" in any case, the form
                    // `UpdateSettings` writes. Any other text throws into the catch.
                    chkShowUDTB1.Checked = Convert.ToBoolean(Settings["ShowUDTB1"].ToString());
                }
                // The same checkbox and text pattern repeats for UDTB1 through UDTB5. Each pair is
                // checked independently, so either value of a pair may be missing.
                if (Settings["UDTB1"] != null)
                {
                    txtUDTB1.Text = Settings["UDTB1"].ToString();
                }
                if (Settings["ShowUDTB2"] != null)
                {
                    chkShowUDTB2.Checked = Convert.ToBoolean(Settings["ShowUDTB2"].ToString());
                }
                if (Settings["UDTB2"] != null)
                {
                    txtUDTB2.Text = Settings["UDTB2"].ToString();
                }
                if (Settings["ShowUDTB3"] != null)
                {
                    chkShowUDTB3.Checked = Convert.ToBoolean(Settings["ShowUDTB3"].ToString());
                }
                if (Settings["UDTB3"] != null)
                {
                    txtUDTB3.Text = Settings["UDTB3"].ToString();
                }
                if (Settings["ShowUDTB4"] != null)
                {
                    chkShowUDTB4.Checked = Convert.ToBoolean(Settings["ShowUDTB4"].ToString());
                }
                if (Settings["UDTB4"] != null)
                {
                    txtUDTB4.Text = Settings["UDTB4"].ToString();
                }
                if (Settings["ShowUDTB5"] != null)
                {
                    chkShowUDTB5.Checked = Convert.ToBoolean(Settings["ShowUDTB5"].ToString());
                }
                if (Settings["UDTB5"] != null)
                {
                    txtUDTB5.Text = Settings["UDTB5"].ToString();
                }

                if (Settings["VendorSendFromEmail"] != null)
                {
                    this.txtSendFromEmail.Text = Settings["VendorSendFromEmail"].ToString();
                }


                // The default subject applies only when no value is stored. A saved empty string
                // is not null, so it loads as empty.
                if (Settings["VendorEmailSubject"] != null)
                {
                    this.txtVendorEmailSubject.Text = Settings["VendorEmailSubject"].ToString();
                }
                else
                {
                    this.txtVendorEmailSubject.Text = "Thank You for Registering";
                }
            }
            catch (Exception exc)
            {
                //Module failed to load
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        public override void UpdateSettings()
        {
            try
            {
                // Each call stores one string under one key for this tab-module instance. The keys
                // match those read in `LoadSettings`.
                var moduleController = new DotNetNuke.Entities.Modules.ModuleController();
                // The value of the selected page item is stored, which is the same value
                // `FindByValue` compares against on load.
                moduleController.UpdateTabModuleSetting(TabModuleId, "VendorBuyNowPage", ddlBuyNowPage.SelectedItem.Value);
                moduleController.UpdateTabModuleSetting(TabModuleId, "ExitButtonPage", ddlExitButtonPage.SelectedItem.Value);
                moduleController.UpdateTabModuleSetting(TabModuleId, "VendorType", rblVendorType.SelectedValue);

                // `Checked.ToString()` yields "True" or "False", which `Convert.ToBoolean` reads
                // back in `LoadSettings`.
                moduleController.UpdateTabModuleSetting(TabModuleId, "ShowUDTB1", chkShowUDTB1.Checked.ToString());
                moduleController.UpdateTabModuleSetting(TabModuleId, "UDTB1", txtUDTB1.Text);
                moduleController.UpdateTabModuleSetting(TabModuleId, "ShowUDTB2", chkShowUDTB2.Checked.ToString());
                moduleController.UpdateTabModuleSetting(TabModuleId, "UDTB2", txtUDTB2.Text);
                moduleController.UpdateTabModuleSetting(TabModuleId, "ShowUDTB3", chkShowUDTB3.Checked.ToString());
                moduleController.UpdateTabModuleSetting(TabModuleId, "UDTB3", txtUDTB3.Text);
                moduleController.UpdateTabModuleSetting(TabModuleId, "ShowUDTB4", chkShowUDTB4.Checked.ToString());
                moduleController.UpdateTabModuleSetting(TabModuleId, "UDTB4", txtUDTB4.Text);
                moduleController.UpdateTabModuleSetting(TabModuleId, "ShowUDTB5", chkShowUDTB5.Checked.ToString());
                moduleController.UpdateTabModuleSetting(TabModuleId, "UDTB5", txtUDTB5.Text);


                // The address and subject are stored as typed, with no transformation here.
                moduleController.UpdateTabModuleSetting(TabModuleId, "VendorSendFromEmail", txtSendFromEmail.Text);
                moduleController.UpdateTabModuleSetting(TabModuleId, "VendorEmailSubject", txtVendorEmailSubject.Text);
            }
            catch (Exception exc)
            {
                // An exception from any write stops the remaining writes and is passed to the DNN
                // exception handler.
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        /// <summary>
        /// Reads a setting as a boolean. It returns false for a null or empty key, a missing
        /// setting, or text that `bool.TryParse` rejects; for example "True" gives true and "yes"
        /// gives false.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            bool retVal = false;
            if (!string.IsNullOrEmpty(key) && Settings[key] != null)
            {
                // On failure `TryParse` sets `retVal` to false, so the initial false holds
                // whichever way the parse goes.
                bool.TryParse(Settings[key].ToString(), out retVal);
            }

            return retVal;
        }
    }
}
