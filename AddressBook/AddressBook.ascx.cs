/*
 * A DotNetNuke module control that lets a user pick a customer and make it the active customer for
 * the session. On the first request, Page_Load checks the module license, shows the admin menu to
 * administrators, copies the buy-now page setting into a hidden field and fills the customer
 * dropdown. The dropdown is filtered by a role string that BindAddressBookFields derives from the
 * current user. IbSelect_Click turns the chosen entry into a CustomerInfo, links it to a portal
 * user by login name, and stores it in session state for other code to read. The admin buttons
 * redirect to the module's edit controls.
 */
using System.Data;
using System.Text;
using System.Web.UI.WebControls.WebParts;

using DotNetNuke.Services.Localization;
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web;
using DotNetNuke.Security.Roles;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Modules.Actions;
using Valvilio.DNN.Modules.BuyNow;
using DotNetNuke.Services.Log.EventLog;
using DotNetNuke.Entities.Users;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Entities;
using DotNetNuke.Framework;
using DotNetNuke.Security;

#region AddressBook namespace
namespace Valvilio.DNN.Modules.AddressBook
{
    public class AddressBook : PortalModuleBase
    {
        #region controls
        protected ImageButton IbManageABCustomers;
        protected ImageButton IbManageBuyers;
        protected ImageButton IbABSettings;
        protected HtmlGenericControl divAdminMenu;
        protected Label lblCustomerLabel;
        protected DropDownList ddlCustomer;
        protected LinkButton IbSelect;
        protected Label lblMessage;
        protected HiddenField hdBuyNowTabID;
        protected HiddenField hdBuyNowTabModuleID;
        #endregion

        #region private variables
        EventLogController objEventLog = new EventLogController();
        private RoleController roleController = new RoleController();
        private RegistrationController rc= new RegistrationController();
        private MyToolBox myToolBox = new MyToolBox();
        License myLicense = new License();
        private bool trial = true;
        #endregion

        #region protected properties

        /// <summary>
        /// Casts the context profile to the default profile type; the cast throws if the site is
        /// configured with a different profile class.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Runs during Init so the link is in the page head before rendering. Page.Header is null
        /// unless the page's head element is a server control.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
             // Style sheet
            HtmlLink stylesheet = new HtmlLink();
            stylesheet.Attributes["rel"] = "stylesheet";
            stylesheet.Attributes["type"] = "text/css";
            // The setting is the part of the file name after "theme", so a value of "green" gives
            // themegreen.css in the module folder. Without the setting, the orange theme is used.
            if (Settings["AddressBookTheme"] != null)
                stylesheet.Href = "DesktopModules/Valvilio.BuyNow/theme" + Settings["AddressBookTheme"].ToString() + ".css";
            else
                stylesheet.Href = "DesktopModules/Valvilio.BuyNow/themeorange.css";
            this.Page.Header.Controls.Add(stylesheet);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // The license result decides whether the trial notice is added below the module.
                trial = myLicense.CheckLicenseByModule("addressbook");
                if (trial)
                {
                    ShowTrialVersion();
                }


                if (RoleManager.IsAdministrator()) 
                {
                    divAdminMenu.Visible = true;
                }

                int id = 0;

                // Empty text and the placeholder "<None Specified>" count as not set, so the
                // hidden field keeps its markup value.
                if (Settings["AddressBookBuyNowPage"] != null && Settings["AddressBookBuyNowPage"].ToString() != "" && Settings["AddressBookBuyNowPage"].ToString() != "<None Specified>")
                {
                    hdBuyNowTabID.Value = Settings["AddressBookBuyNowPage"].ToString();
                    int.TryParse(hdBuyNowTabID.Value, out id);
                }
                // Binding only on the first request lets view state keep the list and the user's
                // selection across postbacks.
                BindAddressBookFields();
            }
        }


        public void BindAddressBookFields()
        {
            // make a list of roles the Admin is allowed to see,
            // depends on what Role that the admin is assigned to.
            string adminRoles = "NoRole";

            // "superusers" = DNN Administrators can change any and all keys here.
            if (Context.User.Identity.IsAuthenticated)
            {
                if (RoleManager.IsAdministrator()) // if admin
                    adminRoles = "SCBUYER"; //get all customerkeyvalues
                else // see what roles the administrator has as an assigned role.
                {
                    RoleController objRoleC = new RoleController();
                    string[] roles = null;
                    roles = objRoleC.GetRolesByUser(this.UserInfo.UserID, this.PortalId);
                    if (roles != null)
                    {
                        foreach (string role in roles)
                        {
                            // The length check keeps Substring(0, 7) from throwing on names
                            // shorter than seven characters. The prefix compare ignores case, so
                            // "ScBuyerEast" matches and its full name becomes the filter. Only the
                            // first matching role counts.
                            if(role.Length > 6)
                            {
                                if (role.Substring(0, 7).ToUpper() == "SCBUYER")
                                {
                                    adminRoles = role;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            ddlCustomer.DataSource = rc.ListABCustomers(adminRoles, PortalId);
            ddlCustomer.DataTextField = "CustomerShipTo";
            ddlCustomer.DataValueField = "CustomerID";
            ddlCustomer.DataBind();
            // The prompt item is inserted after DataBind, since binding clears the list. Its value
            // "0" is what IbSelect_Click treats as no selection.
            ddlCustomer.Items.Insert(0, new System.Web.UI.WebControls.ListItem(Localization.GetString("Select_Customer.Text", this.LocalResourceFile), "0"));         
        }

        protected void IbSelect_Click(object sender, EventArgs e)
        {
          
            if (ddlCustomer.SelectedValue !="0")
            {
                int customerID = 0;
                // If the value does not parse, customerID stays 0 and the lookup runs with 0.
                int.TryParse(ddlCustomer.SelectedValue, out customerID);
                CustomerInfo ci = rc.GetCustomerByID(customerID);

                if (ci != null)
                {
                    // Other code can test this session flag to tell that a customer was picked
                    // through this control.
                    Session.Add("AddressBook", "Yes"); // notice this is a Session not SessionState
                   
                    DotNetNuke.Entities.Users.UserInfo user = null;
                    // The customer's login name is mapped to the portal user so DNNUserID is set
                    // before the object is put in the session; a customer without one keeps 0.
                    user = UserController.GetUserByName(this.PortalId, ci.DNNLogin);
                    if (user != null)
                    {
                        ci.DNNUserID = user.UserID;
                    }

                    // Stored under the key "CustomerInfo", so a later selection replaces the
                    // earlier customer in this user's session.
                    Session.Add("CustomerInfo", ci);
                    lblMessage.Visible = true;
                    lblMessage.Text =  Localization.GetString("CustomerActivated.Text", this.LocalResourceFile);
                }
                else
                {
                    lblMessage.Visible = true;
                    lblMessage.Text = Localization.GetString("CustomerNotFound.Text", this.LocalResourceFile);
                }
            }
            else
            {
                   lblMessage.Visible = true;
                   lblMessage.Text = Localization.GetString("NoSearchValues.Text", this.LocalResourceFile);
            }
        }

        #endregion

        #region admin buttons
        /// <summary>
        /// EditUrl builds a link to the module control registered under the given key.
        /// Response.Redirect ends the current response.
        /// </summary>
        protected void IbManageABCustomers_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect(EditUrl("ManageABCustomers"));
        }

        protected void IbManageBuyers_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect(EditUrl("ManageBuyers"));
        }

        protected void IbABSettings_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect(EditUrl("AddressBookSettings"));
        }
        #endregion

        #region settings
        /// <summary>
        /// Returns false for an empty or null key, for a setting that is not present, or for text
        /// that bool.TryParse rejects. For example, "True" gives true, while "yes" gives false.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            bool value = false;
            if (!String.IsNullOrEmpty(key))
            {
                if (this.Settings[key] != null)
                {
                    bool.TryParse(this.Settings[key].ToString(), out value);
                }
            }
            return value;
        }

        #endregion

        /// <summary>
        /// The label is added at the end of the module's control collection, so it renders after
        /// the module's own markup. Its text holds raw HTML links, which a Label outputs without
        /// encoding.
        /// </summary>
        private void ShowTrialVersion()
        {
           Label lb = new Label();
           lb.Style["font-size"] = "small";
           lb.Visible = true;
           lb.CssClass = "";
           lb.BackColor = System.Drawing.Color.Yellow;
           lb.ForeColor = System.Drawing.Color.Blue;

           lb.Text = @"To request a license key <a href=""http://www.vendor.example/Forums/LicenseRequestForm.aspx"" >click here</a>.  To purchase Valvilio Cart Address Book Module visit <a href=""https://www.vendor.example/buynow.aspx"" >vendor.example</a>. Thank you for using Valvilio Cart.";
           this.Controls.Add(lb);
         }
    }
}
#endregion
