/*
 * Manages sales reps and their quantity-range commission rates for the current portal, on a page
 * with one view for reps and one for commissions. On the first request it binds both grids, the
 * rep dropdown and the country and state lists; postbacks rely on view state for these. Clicking a
 * grid's edit link loads that record into the form and stores its ID in view state. A nonzero
 * stored ID turns the next save into an update instead of an insert, and the ID is reset to 0
 * afterwards. The selected country decides whether the state is picked from a list or typed. The
 * tab buttons switch views and restyle themselves.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valvilio.BuyNow.Objects;
using DotNetNuke.Common;
using DotNetNuke.Services.Localization;

namespace Valvilio.DNN.Modules.BuyNow
{
    public partial class ManageSalesRep : DotNetNuke.Entities.Modules.PortalModuleBase
    {
        private DotNetNuke.Services.Log.EventLog.EventLogController objEventLog = new DotNetNuke.Services.Log.EventLog.EventLogController();
        /// <summary>
        /// A new controller is created with each control instance, so none of its state carries
        /// over from one request to the next.
        /// </summary>
        private ValvilioController sc = new ValvilioController();
        private ProductsController pc = new ProductsController();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request keeps the user's selections and the grid keys
            // intact across postbacks.
            if (!Page.IsPostBack)
            {
                mvMain.SetActiveView(viewSalesOrganization);
                BindSalesRepDD();
                bindgrdSalesRep();
                bindgrdCommission();
                BindCountry();
                BindState();
            }
        }

        protected void btnAddSalesRep_Click(object sender, EventArgs e)
        {
            SalesRepInfo sr = new SalesRepInfo();

            sr.OrgName = txtOrgName.Text;
            sr.FirstName = txtFirstName.Text;
            sr.LastName = txtLastName.Text;
            sr.Address1 = txtAddress1.Text;
            sr.Address2 = txtAddress2.Text;
            sr.City = txtCity.Text;
            // Only the US and Canada codes read the state dropdown; any other country code takes
            // the typed text, since BindState shows the text box when a country has no state rows.
            if (ddlCountry.SelectedValue == "US" || ddlCountry.SelectedValue == "CA")
                sr.State = ddlState.SelectedItem.Value;
            else
                sr.State = txtState.Text;
            sr.Country = ddlCountry.SelectedItem.Value;
            sr.Zip = txtZip.Text;
            sr.Email = txtEmail.Text;
            sr.Phone = txtPhone.Text;
            sr.Fax = txtFax.Text;
            sr.Notes = txtNotes.Text;
            sr.IDNumber = txtIDNumber.Text;
            sr.PortalID = PortalId;
            // Convert.ToInt32 returns 0 for a missing view state entry, so a new rep carries ID 0.
            // The value is replaced just below when an edit is in progress.
            sr.SalesRepID = Convert.ToInt32(ViewState["SalesRepID"]);


            // A positive SalesRepId means an edit link loaded this rep. Resetting it to 0 after
            // the update makes the next save insert a new rep.
            if (SalesRepId > 0)
            {
                sr.SalesRepID = SalesRepId;
                sc.UpdateSalesRep(sr);
                SalesRepId = 0;
            }
            else
            {
                sc.AddSalesRep(sr);
            }

            // The grid is rebound before the form is cleared, so the saved or changed rep shows at
            // once.
            bindgrdSalesRep();
            clearTextBoxes();

            lblMessage.Visible = true;
            lblMessage.Text = "Sales Rep Saved";
        }

        public void bindgrdSalesRep()
        {
            grdSalesRep.DataSource = sc.ListSalesRep(PortalId);
            grdSalesRep.DataBind();
        }

        protected void lkEditSalesRep(object sender, EventArgs e)
        {
            var link = (LinkButton)sender;
            // The link sits inside a grid row, so its naming container is that GridViewRow. The
            // row index then selects the matching entry in DataKeys.
            var row = (GridViewRow)link.NamingContainer;

            if (grdSalesRep.DataKeys[row.RowIndex].Value != null)
            {
                int mySalesRepId = 0;
                // If the key does not parse, TryParse leaves the ID at 0 and the lookup below runs
                // with 0.
                int.TryParse(grdSalesRep.DataKeys[row.RowIndex].Value.ToString(), out mySalesRepId);
                BindSalesRepEdit(mySalesRepId);

                btnAddSalesRep.Text = "Update Sales Rep";
                btnAddSalesRep.Visible = true;
                lblMessage.Visible = false;
            }
        }

        private void BindSalesRepEdit(int mySalesRepId)
        {
            SalesRepInfo sr = sc.GetSalesRepByID(mySalesRepId);

            hdSalesRepID.Value = sr.SalesRepID.ToString();
            txtOrgName.Text = sr.OrgName;
            txtFirstName.Text = sr.FirstName;
            txtLastName.Text = sr.LastName;
            txtAddress1.Text = sr.Address1;
            txtAddress2.Text = sr.Address2;
            txtCity.Text = sr.City;
            ddlCountry.ClearSelection();
            // The country is selected only if its code is in the list. Otherwise nothing stays
            // selected, and BindState falls back to US states.
            if (ddlCountry.Items.FindByValue(sr.Country.ToString()) != null)
                ddlCountry.Items.FindByValue(sr.Country.ToString()).Selected = true;

            // The states of the rep's country are bound before the rep's state is chosen, or
            // typed for a country without a state list.
            BindState();
            // Both the text box and the dropdown receive the stored state, because only one of
            // them is visible, depending on whether the country has a state list.
            txtState.Text = sr.State;
            ddlState.ClearSelection();
            if (ddlState.Items.FindByValue(sr.State.ToString()) != null)
                ddlState.Items.FindByValue(sr.State.ToString()).Selected = true;
            txtZip.Text = sr.Zip;
            txtIDNumber.Text = sr.IDNumber;
            txtEmail.Text = sr.Email;
            txtPhone.Text = sr.Phone;
            txtFax.Text = sr.Fax;
            txtNotes.Text = sr.Notes;

            // Setting the view state ID here is what makes the next click of the save button call
            // UpdateSalesRep.
            SalesRepId = mySalesRepId;
        }

        protected void grdSalesRep_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            GridViewRow row = grdSalesRep.Rows[e.RowIndex];
            // This local variable hides the SalesRepId property, so deleting a row leaves any edit
            // in progress untouched.
            int SalesRepId = Convert.ToInt32(grdSalesRep.DataKeys[e.RowIndex].Value);
            sc.DeleteSalesRep(SalesRepId);
            bindgrdSalesRep();
        }

        private void BindCountry()
        {
            ddlCountry.ClearSelection();
            DataSet dsCountry = pc.GetCountry();

            if (dsCountry != null)
            {
                ddlCountry.DataSource = dsCountry;
                ddlCountry.DataTextField = "Country";
                ddlCountry.DataValueField = "Code";
                ddlCountry.DataBind();
                // The placeholder item uses value "0", which BindState treats as no country
                // chosen.
                ddlCountry.Items.Insert(0, new ListItem(Localization.GetString("Select_Country", LocalResourceFile), "0"));
            }

            string defaultCountry = "US";
            // A DefaultCountry module setting overrides US. For example, a setting of "CA" selects
            // Canada, provided that code exists in the list.
            if (Settings["DefaultCountry"] != null)
                defaultCountry = Settings["DefaultCountry"].ToString();
            if (ddlCountry.Items.FindByValue(defaultCountry) != null)
                ddlCountry.Items.FindByValue(defaultCountry).Selected = true;
        }

        private void BindState()
        {
            string country = "US";
            // When nothing is selected or the placeholder "0" is chosen, the US states are loaded.
            if ((ddlCountry.SelectedItem != null) && (ddlCountry.SelectedItem.Value != "0"))
                country = ddlCountry.SelectedItem.Value;
            DataSet dsStates = pc.GetStates(country);

            // A country with no state rows gets the free-text box instead of the dropdown.
            if ((dsStates != null) && dsStates.Tables.Count > 0 && dsStates.Tables[0].Rows.Count > 0)
            {
                #region "Set the Select dropdown item"
                DataTable dt = dsStates.Tables[0];
                DataRow dr = dt.NewRow();

                dr["State"] = "--Select State--";
                dr["StateCode"] = "0";
                // The placeholder row is inserted into the returned table at index 0 before
                // binding, so it shows first with value "0".
                dt.Rows.InsertAt(dr, 0);
                #endregion
                ddlState.DataSource = dsStates;
                ddlState.DataTextField = "State";
                ddlState.DataValueField = "StateCode";
                ddlState.DataBind();
                ddlState.Visible = true;
                txtState.Visible = false;
                ddlState.Focus();
            }
            else
            {
                ddlState.Visible = false;
                txtState.Visible = true;
            }
        }

        private void BindState(string country)
        {
            // Full country names are mapped to their codes. Any other value, such as "CA" or "US",
            // passes through unchanged to GetStates.
            switch (country) //get country code from over usa dropdown
            {
                case "Canada":
                    country = "CA";
                    break;

                case "United States":
                    country = "US";
                    break;

                default:
                    break;
            }
            DataSet dsStates = pc.GetStates(country);

            if (dsStates != null && dsStates.Tables.Count > 0 && dsStates.Tables[0].Rows.Count > 0)
            {
                #region 'Set the Select Drop down item'
                DataTable dt = dsStates.Tables[0];
                DataRow dr = dt.NewRow();
                dr["State"] = "--Select State--";
                dr["StateCode"] = "0";
                dt.Rows.InsertAt(dr, 0);
                #endregion
                ddlState.DataSource = dsStates;
                ddlState.DataTextField = "State";
                ddlState.DataValueField = "StateCode";
                ddlState.DataBind();
                ddlState.Visible = true;
                txtState.Visible = false;
                ddlState.Focus();
            }
            else
            {
                ddlState.Visible = false;
                txtState.Visible = true;
                // Unlike the parameterless overload, this one moves focus to the text box when no
                // state list exists.
                txtState.Focus();
            }
        }

        protected void ddlCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The state control is rebuilt for the newly chosen country. For example, switching
            // from US to a country without rows hides the dropdown and shows the text box.
            BindState();
            txtState.Focus();
        }
        private int SalesRepId
        {
            get
            {
                // Returns 0 when the entry is missing or not numeric. Callers use 0 to mean that
                // no rep is being edited.
                int _SalesRepId = 0;
                if (ViewState["SalesRepID"] != null)
                {
                    int.TryParse(ViewState["SalesRepID"].ToString(), out _SalesRepId);
                }
                return _SalesRepId;
            }
            set
            {
                // ViewState.Add replaces any existing value under the same key, so storing 0
                // clears the edit state.
                ViewState.Add("SalesRepID", value);
            }
        }

        public void clearTextBoxes()
        {
            txtOrgName.Text = string.Empty;
            txtFirstName.Text = String.Empty;
            txtLastName.Text = string.Empty;
            txtAddress1.Text = string.Empty;
            txtAddress2.Text = string.Empty;
            txtCity.Text = string.Empty;
            ddlState.ClearSelection();
            // The default country is chosen again, with its states, for the next rep.
            BindCountry();
            BindState();
            txtZip.Text = string.Empty;
            txtIDNumber.Text = string.Empty;
            txtEmail.Text = string.Empty;
            txtPhone.Text = string.Empty;
            txtFax.Text = string.Empty;
            txtNotes.Text = string.Empty;

            // The commission fields are cleared here too, so a saved rep also empties any
            // commission entry in progress.
            txtQtyFrom.Text = string.Empty;
            txtQtyTo.Text = string.Empty;
            txtCommissionPercent.Text = string.Empty;
        }

        protected void btnAddCommission_Click(object sender, EventArgs e)
        {
            RepCommissionInfo rci = new RepCommissionInfo();

            // The "-Select-" item has value "0", so saving without choosing a rep sends SalesRepID
            // 0.
            rci.SalesRepID = Convert.ToInt32(ddlSalesRep.SelectedValue);
            // Empty or non-numeric quantity or percent text makes Convert throw a FormatException
            // before anything is saved.
            rci.QtyFrom = Convert.ToInt32(txtQtyFrom.Text);
            rci.QtyTo = Convert.ToInt32(txtQtyTo.Text);
            rci.CommissionPercent = Convert.ToDecimal(txtCommissionPercent.Text);
            rci.PortalID = PortalId;
            rci.RepCommissionID = Convert.ToInt32(ViewState["RepCommissionID"]);


            // This follows the same pattern as the rep save: a positive stored ID means update,
            // and it is then reset to 0 so the next save inserts.
            if (RepCommissionId > 0)
            {
                rci.RepCommissionID = RepCommissionId;
                sc.UpdateRepCommission(rci);
                RepCommissionId = 0;
            }
            else
            {
                sc.AddRepCommission(rci);
            }


            bindgrdCommission();
            clearCommissionBoxes();

            lblMsg2.Visible = true;
            lblMsg2.Text = "Sales Rep Commission Saved";
        }

        public void bindgrdCommission()
        {
            grdCommission.DataSource = sc.ListRepCommission(PortalId);
            grdCommission.DataBind();
        }

        protected void lkEditCommission(object sender, EventArgs e)
        {
            var link = (LinkButton)sender;
            var row = (GridViewRow)link.NamingContainer;

            if (grdCommission.DataKeys[row.RowIndex].Value != null)
            {
                int myRepCommissionId = 0;
                int.TryParse(grdCommission.DataKeys[row.RowIndex].Value.ToString(), out myRepCommissionId);
                BindCommissionEdit(myRepCommissionId);

                btnAddCommission.Text = "Update Sales Rep Commission";
                btnAddCommission.Visible = true;
                lblMsg2.Visible = false;
            }
        }

        private void BindCommissionEdit(int myRepCommissionId)
        {
            RepCommissionInfo rci = sc.GetRepCommissionByID(myRepCommissionId);

            hdRepCommissionID.Value = rci.RepCommissionID.ToString();
            // Setting SelectedValue throws if the rep ID is not among the dropdown's items, so the
            // dropdown must already hold the current reps.
            ddlSalesRep.SelectedValue = rci.SalesRepID.ToString();
            txtQtyFrom.Text = rci.QtyFrom.ToString();
            txtQtyTo.Text = rci.QtyTo.ToString();
            txtCommissionPercent.Text = rci.CommissionPercent.ToString();

            // Storing the ID puts the commission form into update mode for the next save.
            RepCommissionId = myRepCommissionId;
        }

        protected void grdCommission_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            GridViewRow row = grdCommission.Rows[e.RowIndex];
            // This local variable hides the RepCommissionId property, so deletion does not touch
            // the stored edit ID.
            int RepCommissionId = Convert.ToInt32(grdCommission.DataKeys[e.RowIndex].Value);
            sc.DeleteRepCommission(RepCommissionId);
            bindgrdCommission();

        }

        private void BindSalesRepDD()
        {
            // The same rep list feeds the commission dropdown; it is bound on first load and again
            // on each switch to the commissions view, so reps added or deleted since show there.
            ddlSalesRep.DataSource = sc.ListSalesRep(PortalId);
            ddlSalesRep.DataTextField = "OrgName";
            ddlSalesRep.DataValueField = "SalesRepID";
            ddlSalesRep.DataBind();
            // The "-Select-" entry is inserted after binding so it sits first with value "0".
            ddlSalesRep.Items.Insert(0, new ListItem("-Select-", "0"));
        }

        private int RepCommissionId
        {
            get
            {
                // Missing or unparsable values give 0, meaning no commission is being edited.
                int _RepCommissionId = 0;
                if (ViewState["RepCommissionID"] != null)
                {
                    int.TryParse(ViewState["RepCommissionID"].ToString(), out _RepCommissionId);
                }
                return _RepCommissionId;
            }
            set
            {
                ViewState.Add("RepCommissionID", value);
            }
        }

        public void clearCommissionBoxes()
        {
            txtQtyFrom.Text = string.Empty;
            txtQtyTo.Text = string.Empty;
            txtCommissionPercent.Text = string.Empty;
        }

        protected void btnSalesOrganization_Click(object sender, EventArgs e)
        {
            mvMain.SetActiveView(viewSalesOrganization);
            ButtonStyles("btnSalesOrganization");
        }

        protected void btnCommissions_Click(object sender, EventArgs e)
        {
            // The dropdown is rebound before the view switches (see the comment in
            // BindSalesRepDD).
            BindSalesRepDD();
            mvMain.SetActiveView(viewCommissions);
            ButtonStyles("btnCommissions");
        }

        protected void btnAdminMenu_Click(object sender, EventArgs e)
        {
            // EditUrl builds the module URL for the "StoreAdminMenu" control key, and the response
            // ends with a redirect to it.
            Response.Redirect(EditUrl("StoreAdminMenu"));
        }

        public void ButtonStyles(string sTarget)
        {
            // The IDs must match the buttons inside ButtonRow. The button named by sTarget gets a
            // white background and each other button gets grey.
            string[] assocIds =
                { "btnAdminMenu",
                  "btnSalesOrganization",
                  "btnCommissions"
                };

            foreach (string id in assocIds)
            {
                if (sTarget == id)
                {
                    // FindControl searches only ButtonRow's naming container, so the buttons must
                    // be placed inside it.
                    Button button = ButtonRow.FindControl(id) as Button;
                    button.Style["background-color"] = "#fff";
                }
                else
                {
                    Button button = ButtonRow.FindControl(id) as Button;
                    button.Style["background-color"] = "#ddd";
                }
            }
        }

    }
}
