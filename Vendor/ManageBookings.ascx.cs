/*
 * A DotNetNuke module control lets a user pick a vendor, then one of that vendor's products, and
 * then view, edit, delete or buy that product's bookings in a grid. The vendor list is bound on
 * the first request only. Each dropdown change rebinds the level below it and the grid, and a
 * level is shown only when an id above zero is selected. A MultiView switches between the grid and
 * an edit form, and a hidden field carries the booking id from one to the other. Buying puts the
 * booking in session, adds a cart line and then moves to the Cart control of the BuyNow page
 * chosen in the module settings.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using DotNetNuke;
using DotNetNuke.Common;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Tabs;
using DotNetNuke.Entities.Users;
using DotNetNuke.UI.Utilities;
using DotNetNuke.Security;
using DotNetNuke.Security.Roles;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Services.Localization;
using DotNetNuke.Services.Log.EventLog;
using System.Collections;
using Valvilio.DNN.Modules.BuyNow;
using Telerik.Web.UI;

namespace Valvilio.DNN.Modules.Vendor {

    #region ManageBookings

    /// <summary>
    /// ManageBookings
    /// </summary>
    public class ManageBookings : PortalModuleBase {
        /// <summary>
        /// Module name passed with the settings page id to scToolBox.NavigateToPage so the right
        /// module control is opened.
        /// </summary>
        private const String buyNowModuleName = "Valvilio.BuyNow";

        /// <summary>
        /// vendorKey and vendorText name the vendor DataSet columns that AddDefaultRow fills.
        /// productKey also serves as the session key for the product being bought.
        /// </summary>
        protected const string vendorKey = "VendorID";
        protected const string vendorText = "VendorName";
        protected const string productKey = "ProductID";
        protected const string productText = "ProductName";

        #region Controls
        protected Button btnAdminMenu;
        protected Button btnGridBookingNav;
        protected HtmlTable ButtonRow;
        protected Label lblMessage;
        protected HtmlGenericControl MessageBox;
        protected Label lblBookingTitle;
        protected DropDownList ddlVendor;
        protected HtmlGenericControl VendorBox;
        protected DropDownList ddlProduct;
        protected HtmlGenericControl ProductBox;
        protected GridView grdBooking;
        protected HtmlGenericControl GridBookingBox;
        protected View viewGridBooking;
        protected Label lblEditorTitle;
        protected Label lblEditVendor;
        protected Label lblVendor;
        protected Label lblEditProduct;
        protected Label lblProduct;
        protected RadDateTimePicker RadDatePicker1;
        protected RadDateTimePicker RadDatePicker2;
        protected Label lblQuantity;
        protected TextBox txtQuantity;
        protected Button btnCancel;
        protected Button btnAddBooking;
        protected View viewEditBooking;
        protected MultiView mvMain;
        protected HiddenField hdBookingID;
        #endregion

        /// <summary>
        /// Holds the session "_ProductList" table only while AddToCart runs. A null value there
        /// means no cart exists yet.
        /// </summary>
        public DataTable _ProductList;

        #region "Objects"
        DotNetNuke.Services.Log.EventLog.EventLogController objEventLog = new EventLogController();
        ValvilioController objValvilioCon = new ValvilioController();
        ProductsController objProdCon = new ProductsController();
        MyToolBox scToolBox = new MyToolBox();

        #endregion

        #region EventHandlers

        #region Page_Load

        /// <summary>
        /// Later postbacks keep the dropdown items from view state, so binding here only once does
        /// not lose the list. The product list and grid start hidden until a vendor is chosen.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e) {
            if (!Page.IsPostBack) {
                BindVendorDropDown(ddlVendor);
                VendorBox.Visible = true;
                ProductBox.Visible = false;
                GridBookingBox.Visible = false;
                mvMain.SetActiveView(viewGridBooking);
                ButtonStyles("btnGridBookingNav");
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// A product id with no product adds nothing. The cart line text is the model name followed
        /// by the start and end dates in the current culture's format, for example "Model (start -
        /// end)". The cart is created only when the session has no product list, and a BundleID
        /// above zero marks the line as a bundle.
        /// </summary>
        private void AddToCart(int pid, decimal quantity, DateTime startDate, DateTime endDate) {
            ProductsInfo prod = objProdCon.GetProducts(pid);

            if (prod != null) {
                MyCart _Cart = new MyCart();
                int cpid = ValvilioTools.ConvertToInteger(Settings["VendorBuyNowPage"]);

                String desc = prod.ModelName;
                desc += " (" + startDate.ToString() + " - " + endDate.ToString() + ")";

                _ProductList = (DataTable)Session["_ProductList"];

                if (_ProductList == null) {
                    _Cart.MakeCart();
                }

                _Cart.AddToCart(pid, quantity, prod.UnitCost, prod.Weight, prod.BundleID > 0, prod.BundleID, String.Empty, desc);
            }

        }

        /// <summary>
        /// The quantity bought is the reserved quantity. The product id comes from the product
        /// dropdown, not from the booking. Both session entries are set before the cart call and
        /// the redirect so the cart page can read them, and Session.Add replaces any earlier value
        /// under the same key.
        /// </summary>
        private void PurchaseBooking(int vbid) {
            VendorBookingInfo vb = objValvilioCon.GetVendorBooking(vbid);

            if (vb != null) {
                int pid = ValvilioTools.ConvertToInteger(ddlProduct.SelectedValue);
                decimal quantity = Convert.ToDecimal(vb.BookQtyReserved);

                Session.Add(productKey, pid);
                Session.Add("_VendorBooking", vb);

                AddToCart(pid, quantity, vb.StartDate, vb.EndDate);

                NavigateToPage("Cart");
            }
        }

        /// <summary>
        /// This follows the rule in BindEditBooking. Once anything is purchased, the edited
        /// quantity replaces the purchased count; otherwise it replaces the reserved count. For
        /// example, with 5 reserved and 2 purchased, saving 3 leaves 5 reserved and 3 purchased.
        /// </summary>
        private void UpdateBooking(int vbid, DateTime startDate, DateTime endDate, int quantity) {
            VendorBookingInfo vb = objValvilioCon.GetVendorBooking(vbid);
            
            if (vb != null) {
                vb.StartDate = startDate;
                vb.EndDate = endDate;

                if (vb.BookQtyPurchased > 0)
                    vb.BookQtyPurchased = quantity;
                else
                    vb.BookQtyReserved = quantity;

                objValvilioCon.UpdateVendorBooking(vb);
            }
        }

        private void DeleteBooking(int vbid) {
            objValvilioCon.DeleteVendorBooking(vbid);
        }

        /// <summary>
        /// The placeholder row goes in at index 0 so it is listed first. The DataSet must have a
        /// first table with both named columns.
        /// </summary>
        private void AddDefaultRow(DataSet ds, String item, String value, String defaultItem, String defaultValue) {
            DataTable t = ds.Tables[0];
            DataRow newRow = t.NewRow();

            newRow[item] = defaultItem;
            newRow[value] = defaultValue;
            t.Rows.InsertAt(newRow, 0);
        }

        private void BindVendorDropDown(DropDownList ddl) {
            DataSet ds = objValvilioCon.ListVendor(base.PortalId);
            // The placeholder value "0" converts to 0, which keeps the product list and grid
            // hidden.
            AddDefaultRow(ds, vendorKey, vendorText, "0", " - Select - ");

            ddl.DataSource = ds;
            ddl.DataBind();
        }

        /// <summary>
        /// The placeholder is inserted after DataBind so the bound data does not replace it. The
        /// list is hidden when no vendor is selected.
        /// </summary>
        private void BindProductDropDown(DropDownList ddl) {
            ddl.Items.Clear();

            int vid = ValvilioTools.ConvertToInteger(ddlVendor.SelectedValue);
            ArrayList productList = objValvilioCon.ListVendorProductsByVID(vid, base.PortalId);
            ddl.DataSource = productList;
            ddl.DataBind();
            ddl.Items.Insert(0, new ListItem(Localization.GetString("ddlSelect", this.LocalResourceFile), "0"));

            ProductBox.Visible = (vid > 0);
        }

        /// <summary>
        /// The grid is bound even for product 0 but is then hidden, so a stale list never shows
        /// after the vendor changes.
        /// </summary>
        private void BindGridBooking() {
            int pid = ValvilioTools.ConvertToInteger(ddlProduct.SelectedValue);
            DataSet ds = objValvilioCon.GetVendorBookingByPID(pid, base.PortalId);
            grdBooking.DataSource = ds;
            grdBooking.DataBind();
            GridBookingBox.Visible = (pid > 0);
        }

        /// <summary>
        /// The hidden id is set before the lookup. If no booking is found, the pickers and quantity
        /// keep whatever they held before. The quantity shown is the purchased count when it is
        /// above zero, else the reserved count.
        /// </summary>
        private void BindEditBooking(int id) {
            VendorBookingInfo vb = objValvilioCon.GetVendorBooking(id);

            hdBookingID.Value = id.ToString();
            lblEditorTitle.Text = "Edit Booking";
            btnAddBooking.Text = "Update Booking";
            btnAddBooking.Visible = true;

            if (vb != null) {
                int ini_qty = vb.BookQtyReserved;
                int final_qty = vb.BookQtyPurchased;
                int qty = final_qty > 0 ? final_qty : ini_qty;

                RadDatePicker1.SelectedDate = vb.StartDate;
                RadDatePicker2.SelectedDate = vb.EndDate;
                txtQuantity.Text = qty.ToString();
            }
        }
        #endregion

        #region Events

        protected void ddlVendor_SelectedIndexChanged(object sender, EventArgs e) {
            BindProductDropDown(this.ddlProduct);
            BindGridBooking();

        }

        protected void ddlProduct_SelectedIndexChanged(object sender, EventArgs e) {
            BindGridBooking();
        }



        /// <summary>
        /// The control must sit inside a grdBooking row. The row's DataKeys entry gives the booking
        /// id.
        /// </summary>
        private int GetGridBookingId(Control ctl) {
            GridViewRow row = ctl.NamingContainer as GridViewRow;
            object keyvalue = grdBooking.DataKeys[row.RowIndex].Value;
            return ValvilioTools.ConvertToInteger(keyvalue);
        }

        protected void viewGridBooking_Activate(object sender, EventArgs e) {
            BindGridBooking();
            ButtonStyles("btnGridBookingNav");
        }

        protected void lkEditBooking_Click(object sender, EventArgs e) {
            int id = GetGridBookingId(sender as Control);

            if (id > 0) {
                BindEditBooking(id);
                mvMain.SetActiveView(viewEditBooking);
            }
        }

        protected void lkSelectBooking_Click(object sender, EventArgs e) {
            int id = GetGridBookingId(sender as Control);
            // The select link is disabled before the checks run.
            GridViewRow row = (GridViewRow)((LinkButton)sender).NamingContainer;
            LinkButton lb = row.FindControl("lkSelectBooking") as LinkButton;
            lb.Enabled = false;

            // The quantities are parsed from the row's labels rather than reloaded. If purchased
            // reaches the reserved count (for example 4 of 4), a message is shown and nothing is
            // bought.
            Int32 iQtyReserved = Convert.ToInt32(((Label)row.FindControl("lblQtyReserved")).Text);
            Int32 iQtyPurchased = Convert.ToInt32(((Label)row.FindControl("lblQtyPurchased")).Text);
            if (iQtyPurchased >= iQtyReserved) {
                lblMessage.Text = Localization.GetString("PurchaseLimitMessage.Text", LocalResourceFile);
                MessageBox.Visible = true;
                return;
            }
            if (id > 0) {

                PurchaseBooking(id);
            }
        }

        protected void lkDeleteBooking_Click(object sender, EventArgs e) {
            int id = GetGridBookingId(sender as Control);

            // The grid is rebound after the delete so the removed row disappears in the same
            // response.
            if (id > 0) {
                DeleteBooking(id);
                BindGridBooking();
            }
        }

        private void ClearEditBooking() {
            RadDatePicker1.Clear();
            RadDatePicker2.Clear();
            txtQuantity.Text = string.Empty;
        }

        /// <summary>
        /// Copies the current dropdown texts into the form's labels each time the edit view opens.
        /// </summary>
        protected void viewEditBooking_Activate(object sender, EventArgs e) {
            lblVendor.Text = ddlVendor.SelectedItem.Text;
            lblProduct.Text = ddlProduct.SelectedItem.Text;
        }

        /// <summary>
        /// An update happens only when the hidden id is above zero. Either way, the form is cleared
        /// and the grid view returns, and its Activate handler rebinds the grid.
        /// </summary>
        protected void btnAddBooking_Click(object sender, EventArgs e) {
            int id = ValvilioTools.ConvertToInteger(hdBookingID.Value);

            DateTime startDate = ValvilioTools.ConvertToDateTime(RadDatePicker1.SelectedDate);
            DateTime endDate = ValvilioTools.ConvertToDateTime(RadDatePicker2.SelectedDate);
            int quantity = ValvilioTools.ConvertToInteger(txtQuantity.Text);

            if (id > 0) {
                UpdateBooking(id, startDate, endDate, quantity);
                DisplayMessage("Booking updated successfully");
            }

            ClearEditBooking();
            mvMain.SetActiveView(viewGridBooking);
        }

        /// <summary>
        /// The target page id is the "VendorBuyNowPage" module setting, converted with
        /// ValvilioTools.ConvertToInteger.
        /// </summary>
        private void NavigateToPage(String controlKey) {
            int pageid = ValvilioTools.ConvertToInteger(Settings["VendorBuyNowPage"]);
            scToolBox.NavigateToPage(this, pageid, buyNowModuleName, controlKey);
        }

        /// <summary>
        /// Gives the target button a white background and every other listed button grey. Each
        /// listed id must exist in ButtonRow, or the cast fails.
        /// </summary>
        public void ButtonStyles(String sTarget) {
            string[] buttonList = { "btnGridBookingNav", "btnAdminMenu" };

            foreach (String s in buttonList) {
                if (sTarget == s) {
                    ((Button)ButtonRow.FindControl(s)).Style["background-color"] = "#fff";
                }
                else {
                    ((Button)ButtonRow.FindControl(s)).Style["background-color"] = "#ddd";
                }
            }
        }
        #endregion

        protected void btnBack_Click(object sender, EventArgs e) {
            // Redirects to the current tab, which reloads the module as a first request.
            Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
        }

        protected void btnCancel_Click(object sender, EventArgs e) {
            mvMain.SetActiveView(viewGridBooking);
        }
        #endregion

        protected void btnGridBookingNav_Click(object sender, EventArgs e) {
            mvMain.SetActiveView(viewGridBooking);
        }

        /// <summary>
        /// Converts a bound value with ValvilioTools.ConvertToDateTime and shows only its short
        /// date in the current culture.
        /// </summary>
        protected string FormatDateTime(object obj) {
            return ValvilioTools.ConvertToDateTime(obj).ToShortDateString();
        }

        /// <summary>
        /// Null or empty text hides the message box and clears the label.
        /// </summary>
        protected void DisplayMessage(string text) {
            bool displayBox = !string.IsNullOrEmpty(text);
            this.MessageBox.Visible = displayBox;
            this.lblMessage.Text = displayBox ? text : string.Empty;
        }
    }
    #endregion
}
