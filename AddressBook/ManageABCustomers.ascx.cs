/*
 * Manages a portal's address-book customers in a DNN module control. A grid lists the stored
 * customers, and one shared form either adds or edits a customer. ViewState["CustomerID"] decides
 * which: zero or absent means add, which first creates a DNN user account and stores the customer
 * only if that succeeds, while a positive id updates that record. BindCountry must run before
 * BindState, because BindState reads the selected country to choose between a state dropdown and a
 * free-text state box. ButtonStyles marks the active navigation button after each view change.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DotNetNuke;
using DotNetNuke.Common;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Entities.Users;
using Valvilio.DNN.Modules.BuyNow;
using DotNetNuke.Services.Log.EventLog;
using DotNetNuke.Security.Roles;
namespace Valvilio.DNN.Modules.AddressBook
{
    public partial class ManageABCustomers : DotNetNuke.Entities.Modules.PortalModuleBase
    {
        EventLogController objEventLog = new EventLogController ();
        DotNetNuke.Security.Roles.RoleController objRoleController = new DotNetNuke.Security.Roles.RoleController();
        /// <summary>
        /// rc reads and writes customer records (list, get, add, update, delete), while pc below
        /// only supplies the country and state lists.
        /// </summary>
        RegistrationController rc = new RegistrationController();
        private ProductsController pc = new ProductsController();
        
        protected void Page_Load(System.Object sender, System.EventArgs e)
        {
            // "Reset" matches none of the three navigation names, so every button is set to grey;
            // the active one is highlighted later, either in the first-load branch or by the
            // handler for this postback.
            ButtonStyles("Reset");

            // Grid headers are localized on every request, postbacks included.
            DotNetNuke.Services.Localization.Localization.LocalizeGridView(ref grdShipTo, LocalResourceFile);

            if (!Page.IsPostBack)
            {
                mvMain.SetActiveView(viewEditCustomer);
                ButtonStyles("btnEditCustomerNav");

                BindGridShipTo();

                // BindCountry selects the default country first, so that BindState loads that
                // country's states and not its "US" fallback.
                BindCountry();
                BindState();

                btnAddShipTo.Text = DotNetNuke.Services.Localization.Localization.GetString("btnAddCustomer.Text", LocalResourceFile);

                // Roles are bound by name for display, but only the text of the selected item is
                // ever stored (see CreateCustomerInfoObject).
                ArrayList roleColl = objRoleController.GetPortalRoles(PortalId);

                ddlBuyerRole.DataSource = roleColl;
                ddlBuyerRole.DataTextField = "RoleName";
                ddlBuyerRole.DataValueField = "RoleID";
                ddlBuyerRole.DataBind();

                // The placeholder has value "0", which ClearBoxes later uses to reset the role
                // dropdown.
                ddlBuyerRole.Items.Insert(0,new ListItem(DotNetNuke.Services.Localization.Localization.GetString("Select_Role.Text",LocalResourceFile),"0"));
            }
        }

        public void BindGridShipTo()
        {
            // The grid is bound by hand from the full portal list and not kept in sync by a data
            // source, so each change and page switch calls this again.
            grdShipTo.DataSource = rc.ListCustomers(PortalId);
            grdShipTo.DataBind();
        }
        
        protected void btnAddShipTo_Click(Object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                // Convert.ToInt32 returns 0 for a null object, so a missing ViewState entry takes
                // the add branch.
                if (Convert.ToInt32(ViewState["CustomerID"]) > 0)
                {
                    CustomerInfo ci = CreateCustomerInfoObject();
                    ci.CustomerID = Convert.ToInt32(ViewState["CustomerID"]);
                    rc.UpdateABCustomer(ci);
                    // Resetting the id makes the next submit an add, unless another row is picked
                    // for editing.
                    ViewState["CustomerID"] = 0;
                    ShowSaveMessage(DotNetNuke.Services.Localization.Localization.GetString("UserAccountUpdated.Text",LocalResourceFile));
                }
                else
                {
                    // Customer rows are only added for logins that were just created here; an
                    // existing login name, or any status other than Success, ends up in the else
                    // branch.
                    bool creationResult = CreateDNNUserAccount();

                    if (creationResult)
                    {
                        CustomerInfo ci = CreateCustomerInfoObject();
                        rc.AddABCustomer(ci);
                        ShowSaveMessage(DotNetNuke.Services.Localization.Localization.GetString("UserAccountAdded.Text",LocalResourceFile));
                    }
                    else
                    {
                        lblMsg.Text = DotNetNuke.Services.Localization.Localization.GetString("UserNameAlreadyExists.Text",LocalResourceFile);
                    }
                }
            }
        }

        /// <summary>
        /// Called after a successful save: it rebinds the grid, clears the form (which also resets
        /// the id and shows the password rows), then returns to the grid view with the message.
        /// </summary>
        public void ShowSaveMessage(string message)
        {
            BindGridShipTo();
            ClearBoxes();
            lblMessage.Visible = true;
            lblMessage.Text = message;
            lblEditorTitle.Text = "Add Customer";

            mvMain.SetActiveView(viewEditCustomer);
            ButtonStyles("btnEditCustomerNav");
        }

        /// <summary>
        /// Returns true only when no user with this name exists in the portal and CreateUser
        /// reports Success; an existing account is left untouched and false is returned.
        /// </summary>
        public bool CreateDNNUserAccount()
        {
            UserController controller = new UserController();
            UserInfo objUser = null;
            objUser = UserController.GetUserByName(PortalId, txtDNNLogin.Text);
            
            // if account does not exist add an account with the entered password
            if (objUser == null)
            {
                objUser = new UserInfo();
                objUser.PortalID = PortalId;
                objUser.Username = txtDNNLogin.Text;
                objUser.DisplayName = txtFirstName.Text + " " + txtLastName.Text;
                objUser.FirstName = txtFirstName.Text;
                objUser.LastName = txtLastName.Text;
                objUser.Email = txtEmail.Text;
                objUser.IsSuperUser = false;
                objUser.Profile.FirstName = txtFirstName.Text;
                objUser.Profile.LastName = txtLastName.Text;
                // Both address lines are joined with two spaces, because the profile has a single
                // street field.
                objUser.Profile.Street = txtAddress.Text + "  " + txtAddress2.Text;
                objUser.Profile.PostalCode = txtZip.Text;
                objUser.Profile.City = txtCity.Text;
                // For US and CA the profile gets the state name (the item text), while
                // CreateCustomerInfoObject stores the state code (the item value).
                if ((ddlCountry.SelectedValue != "US") && (ddlCountry.SelectedValue != "CA"))
                {
                    objUser.Profile.Region = txtState.Text;
                }
                else
                {
                    objUser.Profile.Region = ddlState.SelectedItem.Text;
                }
                objUser.Profile.Telephone = txtPriPhone.Text;
                objUser.Profile.Country = ddlCountry.SelectedItem.Text;
                objUser.Profile.SetProfileProperty("Company", txtCompanyName.Text);
                objUser.Membership.Email = txtEmail.Text;
                objUser.Membership.Approved = true;

                objUser.Membership.Password = txtNewPassword.Text;
                DotNetNuke.Security.Membership.UserCreateStatus createStatus = UserController.CreateUser(ref objUser);
                if (createStatus == DotNetNuke.Security.Membership.UserCreateStatus.Success)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the record from the form with CustomerID 0; the update path in btnAddShipTo_Click
        /// sets the real id afterwards.
        /// </summary>
        public CustomerInfo CreateCustomerInfoObject()
        {
            CustomerInfo ci = new CustomerInfo();
            ci.CustomerID = 0;
            ci.CompanyName = txtCompanyName.Text;
            ci.FirstName = txtFirstName.Text;
            ci.LastName = txtLastName.Text;
            ci.Address1 = txtAddress.Text;
            ci.Address2 = txtAddress2.Text;
            ci.City = txtCity.Text;
            ci.Country = ddlCountry.SelectedValue;
            if ((ddlCountry.SelectedValue != "US") && (ddlCountry.SelectedValue != "CA"))
            {
                ci.State = txtState.Text;
            }
            else
            {
                ci.State = ddlState.SelectedValue;
            }
            ci.Zip = txtZip.Text;
            ci.HomePhone = txtPriPhone.Text;
            ci.WorkPhone = txtSecPhone.Text;
            ci.Email = txtEmail.Text;
            ci.DNNLogin = txtDNNLogin.Text;
            // The role's name is stored, not its RoleID, and BindShipToBoxes matches it back with
            // FindByText; if the placeholder is still selected, its localized text is stored.
            ci.BuyerRole = ddlBuyerRole.SelectedItem.Text;
            ci.PortalID = PortalId;
            return ci;
        }

        protected void lkUpdate_Edit(object sender, EventArgs e)
        {
            LinkButton lbtSelect = (LinkButton)sender;
            // The link sits inside a grid row, and NamingContainer returns that row, so the hidden
            // lblCustomerID label gives the id of the clicked customer.
            GridViewRow thisRow = (GridViewRow)lbtSelect.NamingContainer;

            int CustomerID = Convert.ToInt32(((Label)thisRow.FindControl("lblCustomerID")).Text);

            if (CustomerID > 0)
            {
                // Storing the id here is what turns the next submit into an update.
                ViewState["CustomerID"] = CustomerID;
                BindShipToBoxes(CustomerID);
                btnAddShipTo.Text = DotNetNuke.Services.Localization.Localization.GetString("btnUpdateLabel.Text",LocalResourceFile);
                btnAddShipTo.Visible = true;
                lblMessage.Visible = false;
                lblEditorTitle.Text = "Edit Customer";
                ButtonStyles("btnEditCustomerNav");

                // Editing opens the shared form view, while the navigation highlight stays on the
                // edit button.
                mvMain.SetActiveView(viewAddCustomer); 
            }
        }

        /// <summary>
        /// Fills the form from the stored record for editing.
        /// </summary>
        private void BindShipToBoxes(int CustomerID)
        {
            CustomerInfo customerInfo = rc.GetCustomerByID(CustomerID);

            txtCompanyName.Text = customerInfo.CompanyName;
            txtFirstName.Text = customerInfo.FirstName;
            txtLastName.Text = customerInfo.LastName;
            txtAddress.Text = customerInfo.Address1;
            txtAddress2.Text = customerInfo.Address2;
            txtCity.Text = customerInfo.City;
            txtZip.Text = customerInfo.Zip;
            txtPriPhone.Text = customerInfo.HomePhone;
            txtSecPhone.Text = customerInfo.WorkPhone;
            txtEmail.Text = customerInfo.Email;
            txtDNNLogin.Text = customerInfo.DNNLogin;

            ddlCountry.ClearSelection();
            if (ddlCountry.Items.FindByValue(customerInfo.Country) != null)
            {
                ddlCountry.Items.FindByValue(customerInfo.Country).Selected = true;
            }

            // States are rebound after the country is restored, so the state dropdown holds that
            // country's items before its value is set below.
            BindState();

            // US and CA restore the dropdown value here, as CreateCustomerInfoObject reads it; every
            // other country loads StateText into the text box.
            if (customerInfo.Country == "US" || customerInfo.Country == "CA")
            {
                ddlState.SelectedValue = customerInfo.State;
            }
            else
            {
                txtState.Text = customerInfo.StateText;
            }

            ddlBuyerRole.ClearSelection();
            // Matched by text, because the role is stored by name.
            if (ddlBuyerRole.Items.FindByText(customerInfo.BuyerRole) != null)
            {
                ddlBuyerRole.Items.FindByText(customerInfo.BuyerRole).Selected = true;
            }
            
            // The update path never reads the password boxes, so they are hidden while editing;
            // ClearBoxes shows them again.
            trPassword.Visible = false;
            trConfirmPassword.Visible = false;
            lblMsg.Text = "";
        }

        protected void grdShipTo_RowDeleting (Object sender, GridViewDeleteEventArgs e)
        {
            // e.RowIndex indexes the rows on the current grid page, and the id is read from that
            // row's hidden label.
            GridViewRow gr = grdShipTo.Rows[e.RowIndex];
            int CustomerID = Convert.ToInt32(((Label)gr.FindControl("lblCustomerID")).Text);
            
            rc.DeleteCustomer(CustomerID);

            // Setting EditIndex to -1 leaves edit mode before the grid is rebound from the
            // remaining records.
            grdShipTo.EditIndex = -1;
            BindGridShipTo();
        }
        
        protected void grdShipTo_PageIndexChanging(Object sender, GridViewPageEventArgs e)
        {
            // The source is reassigned because the grid is bound by hand; PageIndex must be set
            // before the final DataBind for the new page to render, so choosing the second page
            // gives NewPageIndex 1.
            BindGridShipTo();
            grdShipTo.PageIndex = e.NewPageIndex;
            grdShipTo.DataBind();
        }

        /// <summary>
        /// Opens an empty add form: ClearBoxes resets the id to 0, and the button is relabelled
        /// from its edit text back to add.
        /// </summary>
        protected void btnAddCustomerNav_Click(Object sender, EventArgs e)
        {
            mvMain.SetActiveView(viewAddCustomer);
            ButtonStyles("btnAddCustomerNav");
            lblMessage.Text = "";
            lblEditorTitle.Text = "Add Customer";
            ClearBoxes();
            btnAddShipTo.Text = DotNetNuke.Services.Localization.Localization.GetString("btnAddCustomer.Text", LocalResourceFile);
        }

        /// <summary>
        /// Only switches views; the form contents and any pending CustomerID are kept.
        /// </summary>
        protected void btnEditCustomerNav_Click(Object sender, EventArgs e)
        {
            mvMain.SetActiveView(viewEditCustomer);
            ButtonStyles("btnEditCustomerNav");
            lblMessage.Text = "";
        }

        /// <summary>
        /// Highlights the button whose name equals sTarget in white and greys the other two; each
        /// name must exist as a Button inside ButtonRow, or the cast or the Style access fails.
        /// </summary>
        public void ButtonStyles(string sTarget)
        {
            string[] myArray = { "btnEditCustomerNav", "btnAddCustomerNav", "btnBack" };
            foreach (string controlName in myArray)
            {
                if (sTarget == controlName)
                {
                    ((Button)ButtonRow.FindControl(controlName)).Style["background-color"] = "#fff";
                }
                else
                {
                    ((Button)ButtonRow.FindControl(controlName)).Style["background-color"] = "#ddd";
                }
            }
        }
        
        protected void btnCancel_Click(Object sender, EventArgs e)
        {   
            // Returning to the grid also clears the form, which drops any pending edit id.
            mvMain.SetActiveView(viewEditCustomer);
            ButtonStyles("btnEditCustomerNav");
            ClearBoxes();
        }

        protected void btnBack_Click(Object sender, EventArgs e)
        {
            // Redirecting to the current tab starts a fresh request, so Page_Load runs its
            // first-load branch again.
            Response.Redirect(Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
        }

        /// <summary>
        /// Loads countries as code/name pairs and then selects the module's "DefaultCountry"
        /// setting, or "US" when the setting is absent; the default is selected only when its code
        /// is in the list.
        /// </summary>
        private void BindCountry()
        {
            ddlCountry.ClearSelection();

            DataSet Dset = pc.GetCountry();
            if (Dset != null)
            {
                ddlCountry.DataSource = Dset;
                ddlCountry.DataTextField = "Country";
                ddlCountry.DataValueField = "Code";
                ddlCountry.DataBind();

                // The "0" placeholder is added only when a dataset came back; ClearBoxes and
                // BindState both rely on that value.
                ddlCountry.Items.Insert(0,(new ListItem(DotNetNuke.Services.Localization.Localization.GetString("Select_Country", LocalResourceFile), "0")));
            }

            string defaultCountry = "US";
            if (Settings["DefaultCountry"] != null)
            {
                defaultCountry = Settings["DefaultCountry"].ToString();
            }

            if (ddlCountry.Items.FindByValue(defaultCountry) != null)
            {
                ddlCountry.Items.FindByValue(defaultCountry).Selected = true;
            }
        }

        /// <summary>
        /// Chooses between the state dropdown and the free-text box, depending on whether the
        /// database has states for the selected country.
        /// </summary>
        private void BindState()
        {
            // With nothing selected, or with the "0" placeholder, this falls back to "US"; after
            // ClearBoxes sets the country to "0", the next call therefore loads US states.
            string selectedCountry = "US";
            if (ddlCountry.SelectedItem != null)
            {
                if (ddlCountry.SelectedItem.Value != "0")
                {
                    selectedCountry = ddlCountry.SelectedItem.Value;
                }
            }

            DataSet Dset = pc.GetStates(selectedCountry);
            if ((Dset != null) && (Dset.Tables.Count > 0) && (Dset.Tables[0].Rows.Count > 0))
            {
                DataTable stateTable = Dset.Tables[0];
                // A placeholder row with StateCode "0" is inserted at the top, so that ClearBoxes
                // can select it and rfvState can treat it as unchosen.
                DataRow row = stateTable.NewRow();
                row["State"] = "--Select State--";
                row["StateCode"] = "0";
                stateTable.Rows.InsertAt(row, 0);

                ddlState.DataSource = Dset;
                ddlState.DataTextField = "State";
                ddlState.DataValueField = "StateCode";
                ddlState.DataBind();
                ddlState.Visible = true;

                // State and zip are only required when the country has a state list; for other
                // countries both validators are disabled.
                rfvState.Enabled = true;
                rfvState.Visible = true;
                txtState.Visible = false;

                rfvZip.Visible = true;
                rfvZip.Enabled = true;

                ddlState.Focus();
            }
            else
            {
                ddlState.Visible = false;

                rfvState.Enabled = false;
                rfvState.Visible = false;
                txtState.Visible = true;

                rfvZip.Visible = false;
                rfvZip.Enabled = false;
            }
        }

        /// <summary>
        /// Re-selects the default country in the same way as BindCountry, but rebinds states only
        /// when that country is in the list.
        /// </summary>
        private void SetCountryDropDown()
        {   
            ddlCountry.ClearSelection();

            string defaultCountry = "US";
            if (Settings["DefaultCountry"] != null)
            {
                defaultCountry = Settings["DefaultCountry"].ToString();
            }

            if (ddlCountry.Items.FindByValue(defaultCountry) != null)
            {
                ddlCountry.Items.FindByValue(defaultCountry).Selected = true;
                BindState();
            }
        }

        protected void ddlCountry_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // States must be rebound on every country change, or the dropdown would still hold the
            // previous country's items.
            BindState();
            txtState.Focus();
        }

        /// <summary>
        /// Resets every input to empty or to its "0" placeholder; the state dropdown must currently
        /// contain its "0" row for that selection to work.
        /// </summary>
        private void ClearBoxes()
        {
            txtCompanyName.Text = "";
            txtFirstName.Text = "";
            txtLastName.Text = "";
            txtAddress.Text = "";
            txtAddress2.Text = "";
            txtCity.Text = "";
            txtState.Text = "";
            ddlState.SelectedValue = "0";
            ddlCountry.SelectedValue = "0";
            txtZip.Text = "";
            txtPriPhone.Text = "";
            txtSecPhone.Text = "";
            txtEmail.Text = "";
            txtDNNLogin.Text = "";
            ddlBuyerRole.SelectedValue = "0";
            // The cleared form adds a new customer, with a password for its new login.
            ViewState["CustomerID"] = 0;
            trPassword.Visible = true;
            trConfirmPassword.Visible = true;
        }
    }
}
