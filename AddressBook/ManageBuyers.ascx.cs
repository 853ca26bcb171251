using System;
using System.Web.UI.WebControls;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Tabs;
using System.Web.Security;
using System.Security.Principal;
using DotNetNuke.Entities.Users;
using DotNetNuke.Entities.Profile;
using DotNetNuke.Services.Exceptions;
using Valvilio.DNN.Modules.BuyNow;
using DotNetNuke.Common;
using DotNetNuke.Services.Localization;
using DotNetNuke.Services.Log.EventLog;

namespace Valvilio.DNN.Modules.AddressBook
{
    /// <summary>
    /// manage buyers user control class
    /// </summary>
    public partial class ManageBuyers : DotNetNuke.Entities.Modules.PortalModuleBase
    {


        #region Private Members

        // instance of logging class
        private EventLogController objEventLog = new EventLogController();

        // instance of valvilio controller
        private ValvilioController sc = new ValvilioController();

        #endregion

        #region Event Handlers

        #region Form Event Handlers

        /// <summary>
        /// Events that happen when the page is loading
        /// </summary>
        /// <param name="sender">page to be loaded</param>
        /// <param name="e">event that happens</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // only bind the grid if the page is not postback
            if (!Page.IsPostBack)
            {
                //binding the grid
                bindgrdBuyers();
            }
        }
        #endregion

        #region Data Event Handlers

        protected void btnAddBuyer_Click(object sender, EventArgs e)
         {
            // The form's validators decide on the server too, whether or not the browser ran them.
            if (!Page.IsValid)
            {
                return;
            }
            BuyerInfo objbuyer = new BuyerInfo();
            objbuyer.FirstName = txtFirstName.Text;
            objbuyer.LastName = txtLastName.Text;
            objbuyer.DNNLogin = txtDNNLogin.Text;
            objbuyer.CompanyName = txtCompanyName.Text;
            objbuyer.Email = txtEmail.Text;
            objbuyer.Phone = txtPhone.Text;
            objbuyer.Fax = txtFax.Text;
            objbuyer.PortalID = PortalId;
            objbuyer.BuyerID = Convert.ToInt32(ViewState["BuyersID"]);
            // A positive id from an earlier edit click turns the save into an update. The id is
            // reset to 0 afterwards, so the next save adds a new buyer instead of overwriting this
            // one.
            if (BuyerId > 0)
            {
                objbuyer.BuyerID = BuyerId;
                sc.UpdateBuyer(objbuyer);
                BuyerId = 0;
            }
            else
                sc.AddBuyer(objbuyer);
            bindgrdBuyers();
            clearTextBoxes();
            lblMessage.Visible = true;
            lblMessage.Text = "Buyer Saved";
            // The save button stays hidden after a save and is shown again only from an edit link.
            btnAddBuyer.Visible = false;
         }

        public void bindgrdBuyers()
        {
            // Only buyers of the current portal are listed.
            grdBuyers.DataSource = sc.ListBuyers(PortalId);
            grdBuyers.DataBind();

        }

        protected void lkEditBuyer(object sender, EventArgs e)
        {
            LinkButton lnkBuyersInfo = (LinkButton)sender;
            // The link sits inside a grid row, so its naming container is that row, which gives
            // the index into DataKeys.
            GridViewRow row = (GridViewRow)lnkBuyersInfo.NamingContainer;
            if (grdBuyers.DataKeys[row.RowIndex].Value != null)
            {
                Int32 BuyersID = 0;
                // If the key doesn't parse, BuyersID stays 0.
                Int32.TryParse(grdBuyers.DataKeys[row.RowIndex].Value.ToString(), out BuyersID);

                //binding the buyer information in the form when clicked on edit button in the grid
                BindBuyerEdit(BuyersID);
                //changing the text of the button to update
                btnAddBuyer.Text = "Update Buyer";
                btnAddBuyer.Visible = true;
                lblMessage.Visible = false;


            }
        }

        private void BindBuyerEdit(Int32 buyerId)
        {
            //getting the information of the buyer with the specific id to populate the form
            BuyerInfo _objbuyer = sc.GetBuyerByID(buyerId);
            hdBuyerID.Value = _objbuyer.BuyerID.ToString();
            txtCompanyName.Text = _objbuyer.CompanyName;
            txtFirstName.Text = _objbuyer.FirstName;
            txtLastName.Text = _objbuyer.LastName;
            txtEmail.Text = _objbuyer.Email;
            txtPhone.Text = _objbuyer.Phone;
            txtFax.Text = _objbuyer.Fax;
            txtDNNLogin.Text = _objbuyer.DNNLogin;
            //keeping the buyerId in the view state so that on postback of the form that info can be used to 
            //update the information
            BuyerId = buyerId;
        }

        /// <summary>
        /// The index from the event points into DataKeys from the current binding. The grid is
        /// rebound so the deleted row disappears.
        /// </summary>
        protected void grdBuyers_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            GridViewRow row = grdBuyers.Rows[e.RowIndex];
            Int32 buyerId = Convert.ToInt32(grdBuyers.DataKeys[e.RowIndex].Value);
            sc.DeleteBuyer(buyerId);
            bindgrdBuyers();

        }

        /// <summary>
        /// Holds the buyer being edited across postbacks, from the grid's edit click to the save
        /// click. Reads back 0 when nothing is stored or the value doesn't parse, and 0 means "add
        /// a new buyer".
        /// </summary>
        private int BuyerId
        {
            get
            {
                Int32 rtVal = 0;
                if (ViewState["BuyerID"] != null)
                {
                    Int32.TryParse(ViewState["BuyerID"].ToString(), out rtVal);
                }
                return rtVal;
            }
            set
            {
                // StateBag.Add replaces any value already stored under this key, so setting 0
                // clears the edit state.
                ViewState.Add("BuyerID", value);
            }
        }

        /// <summary>
        /// Clears only the visible fields. The stored BuyerId and the hidden field are left as they
        /// are.
        /// </summary>
        public void clearTextBoxes()
        {
            txtCompanyName.Text = string.Empty;
            txtFirstName.Text = string.Empty;
            txtLastName.Text = string.Empty;
            txtEmail.Text = string.Empty;
            txtPhone.Text = string.Empty;
            txtFax.Text = string.Empty;
            txtDNNLogin.Text = string.Empty;
        }
        #endregion

        #region Action Event Handlers
        /// <summary>
        /// Button click to cancel current actions
        /// </summary>
        /// <param name="sender">event source (ignored)</param>
        /// <param name="e">event details (ignored)</param>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            // return to the hosting page
            Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
        }


        #endregion

        #endregion

    }
}
