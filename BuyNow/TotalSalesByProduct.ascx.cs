/*
 * Shows one portal's sales totals per product over a date range in a paged, sortable DataGrid,
 * with the currency sum of TotalSales under it. Every query goes through the controller's
 * TotalSalesByProduct, and the DataSet it returns is cached in Session["dsContacts"]. Session keys
 * are shared by the handlers: "sdavesort" holds the current sort, and "Column" and "Order" hold
 * the toggle state. The sort handler reuses the cached DataSet instead of querying again. Filter,
 * Show All and page changes re-query with the dates in the text boxes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DotNetNuke.Entities.Modules;
using DotNetNuke;
using DotNetNuke.Services.Log;
using DotNetNuke.Services.Log.EventLog;
using Valvilio.BuyNow;

namespace Valvilio.DNN.Modules.BuyNow
{
    public partial class TotalSalesByProduct : PortalModuleBase
    {
        #region Fields

        private EventLogController objEventLog = new EventLogController();

        /// <summary>
        /// Runs the per-product sales query for each bind, filter and Show All request.
        /// </summary>
        private ValvilioController sr = new ValvilioController();

        const String ASCENDING = " ASC";
        const String DESCENDING = " DESC";

        #endregion

        protected Label Label20;
        protected Label Label1;
        protected TextBox txtFromDate;
        protected Image calendar;
        protected Label Label2;
        protected TextBox txtToDate;
        protected Image calendar1;
        protected Button btnFilter;
        protected Button txtShowAll;
        protected DataGrid DataGrid1;
        protected Label lblTotal;
        protected Button btnBack;
        /// <summary>
        /// Holds the column name plus " asc" or " desc" from the sort handler for BindSortData; it
        /// is lost between requests, so it is also saved in Session["sdavesort"].
        /// </summary>
        protected string strOrderBy; 

        #region Event Handlers

        protected void Page_Load(Object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                

                // Clearing the saved filter, sort and sort toggle on first load means a fresh visit
                // starts unsorted and unfiltered, even if an earlier visit in the same session left
                // them set.
                Session["sdavefilter"] = null;
                Session["sdavesort"] = null;
                Session["Column"] = null;

                BindData();
            }
            string strCal;


            // The popup script is attached on every request, postbacks included.
            strCal = DotNetNuke.Common.Utilities.Calendar.InvokePopupCal(txtFromDate);
            calendar.Attributes.Add("OnClick", strCal);
            // ReadOnly is set as an HTML attribute, so the browser blocks typing while the date
            // the popup writes still posts back.
            txtFromDate.Attributes.Add("ReadOnly", "true");

            strCal = DotNetNuke.Common.Utilities.Calendar.InvokePopupCal(txtToDate);
            calendar1.Attributes.Add("OnClick", strCal);
            txtToDate.Attributes.Add("ReadOnly", "true");

        }

        private void BindData()
        {

            DateTime dtDateFrom;
            if (txtFromDate.Text != null && txtFromDate.Text != "" && txtFromDate.Text != string.Empty)
            {
                // Convert.ToDateTime parses with the current culture and throws FormatException on
                // text it cannot read.
                dtDateFrom = Convert.ToDateTime(txtFromDate.Text);
            }
            else
            {
                // An empty start date means no lower bound in practice; "01/01/1900" reads as 1
                // January whether the culture puts day or month first.
                dtDateFrom = Convert.ToDateTime("01/01/1900");
            }
            DateTime dtDateTo;
            if (txtToDate.Text != null && txtToDate.Text != "" && txtToDate.Text != string.Empty)
            {
                dtDateTo = Convert.ToDateTime(txtToDate.Text);
            }
            else
            {
                // An empty end date means up to the moment of the request.
                dtDateTo = DateTime.Now;
            }

            System.Data.DataSet ds = sr.TotalSalesByProduct(PortalId, dtDateFrom, dtDateTo);
            // Cached so a sort can rebind without running the query again.
            Session["dsContacts"] = ds;
            DataView dvContacts = new DataView(ds.Tables[0]);
            // A null session value casts to a null string, which leaves the view unfiltered and
            // unsorted.
            dvContacts.RowFilter = (string)Session["sdavefilter"];
            dvContacts.Sort = (string)Session["sdavesort"];

            DataGrid1.DataSource = dvContacts;
            DataGrid1.DataBind();
            System.Data.DataTable dt = ds.Tables[0];
            object objSumTotalSales;
            // The total sums only the rows that pass the same filter as the grid; sorting does not
            // change it.
            objSumTotalSales = dt.Compute("Sum (TotalSales)", dvContacts.RowFilter);
            lblTotal.Text = string.Format("{0:c}", objSumTotalSales);
        }

        protected void DataGrid1_SortCommand(Object source, DataGridSortCommandEventArgs e)
        {

            // The first click on a column sorts it descending, and each further click on it flips
            // the order: desc, then asc, then desc. Clicking another column starts again at desc.
            if (e.SortExpression.ToString() == (string)Session["Column"])
            {
                // Order is set together with Column, so it is only read after an earlier sort has
                // stored it.
                if (Session["Order"].ToString() == "asc")
                {
                    strOrderBy = e.SortExpression.ToString() + " desc";
                    Session["Order"] = "desc";

                }
                else
                {
                    strOrderBy = e.SortExpression.ToString() + " asc";
                    Session["Order"] = "asc";
                }
            }
            else
            {
                strOrderBy = e.SortExpression.ToString() + " desc";
                Session["Order"] = "desc";
            }

            Session["Column"] = e.SortExpression.ToString();

            BindSortData();
        }

        private void BindSortData()
        {
            DataSet ds;

            // Queries again when the session lost the cached DataSet.
            if (Session["dsContacts"] == null) BindData();
            ds = (DataSet)Session["dsContacts"];

            DataView dvContacts = new DataView(ds.Tables[0]);
            dvContacts.Sort = strOrderBy;
            // Saved so that BindData reapplies this sort when the page changes.
            Session["sdavesort"] = strOrderBy;


            DataGrid1.DataSource = dvContacts;
            // The total label is left as it is, because reordering rows does not change the sum.
            DataGrid1.DataBind();
        }

        protected void btnFilter_Click(Object sender, EventArgs e)
        {

            // Does nothing unless a DataSet is already cached and both dates are filled in.
            if (Session["dsContacts"] != null && txtFromDate.Text != "" && txtToDate.Text != "")
            {

                DateTime dtDateFrom;
                if (txtFromDate.Text != null && txtFromDate.Text != "" && txtFromDate.Text != string.Empty)
                {
                    dtDateFrom = Convert.ToDateTime(txtFromDate.Text);
                }
                else
                {
                    dtDateFrom = Convert.ToDateTime("01/01/1900");
                }
                DateTime dtDateTo;
                if (txtToDate.Text != null && txtToDate.Text != "" && txtToDate.Text != string.Empty)
                {
                    dtDateTo = Convert.ToDateTime(txtToDate.Text);
                }
                else
                {
                    dtDateTo = DateTime.Now;
                }

                System.Data.DataSet ds = sr.TotalSalesByProduct(PortalId, dtDateFrom, dtDateTo);
                Session["dsContacts"] = ds;

                // Goes back to the first page so that a shorter result does not leave the grid on
                // a page that no longer exists.
                DataGrid1.CurrentPageIndex = 0;
                // Binds the DataSet directly, so rows appear in query order until a later sort or
                // page change applies the saved sort.
                DataGrid1.DataSource = ds;
                DataGrid1.DataBind();
                System.Data.DataTable dt = ds.Tables[0];
                object objSumTotalSales;
                objSumTotalSales = dt.Compute("Sum (TotalSales)",null);
                lblTotal.Text = string.Format("{0:c}", objSumTotalSales);
            }
        }

        protected void txtShowAll_Click(Object sender, EventArgs e)
        {
            if (Session["dsContacts"] != null)
            {
                // Uses the same full range that BindData uses when both dates are empty, and empties
                // them so that a page change keeps to it.
                txtFromDate.Text = "";
                txtToDate.Text = "";
                DateTime dtDateFrom = Convert.ToDateTime("01/01/1900");
                DateTime dtDateTo = DateTime.Now;

                System.Data.DataSet ds = sr.TotalSalesByProduct(PortalId, dtDateFrom, dtDateTo);
                Session["dsContacts"] = ds;

                DataGrid1.DataSource = ds;
                DataGrid1.DataBind();
                System.Data.DataTable dt = ds.Tables[0];
                object objSumTotalSales;
                objSumTotalSales = dt.Compute("Sum (TotalSales)",null);
                lblTotal.Text = string.Format("{0:c}", objSumTotalSales);
            }
        }

        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // Set before BindData, because DataBind uses it to choose which rows to show.
            DataGrid1.CurrentPageIndex = (e.NewPageIndex);
            BindData();
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            // Goes to the module control registered under the "StoreReportsMenu" key; Redirect
            // ends this response.
            Response.Redirect(EditUrl("StoreReportsMenu"));
        }

        #endregion
    }
}
