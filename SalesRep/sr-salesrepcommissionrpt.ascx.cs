/*
 * Shows a sales rep's orders for a chosen month and year, with their totals, wholesale totals and
 * commission amounts, in a DotNetNuke module. On first load it fills the year and month lists,
 * clears the saved filter and sort, and reads the rep's profile value, whose property name comes
 * from a module setting. It then binds the grid. BindData joins the rep's orders with a commission
 * percent looked up from each rep's monthly quantity total, stores the result in session and binds
 * it through a DataView. Paging and filtering query again, while sorting reuses the session copy,
 * and ItemDataBound adds up the amounts shown in the footer.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke.Common.Utilities;

namespace Valvilio.DNN.Modules.SalesRep
{
    /// <summary>
    /// Sales rep commission report
    /// </summary>
    public class SalesRepCommissionRpt : DotNetNuke.Entities.Modules.PortalModuleBase
    {
        private const string ASCENDING = " ASC";
        private const string DESCENDING = " DESC";
        private DotNetNuke.Services.Log.EventLog.EventLogController objEventLog = new DotNetNuke.Services.Log.EventLog.EventLogController();
        /// <summary>
        /// Data source for the monthly quantity totals, the commission percent lookup and the order
        /// report.
        /// </summary>
        private Valvilio.DNN.Modules.BuyNow.ValvilioController sr = new Valvilio.DNN.Modules.BuyNow.ValvilioController();
        /// <summary>
        /// Reads module settings, used here to find the name of the profile property that
        /// identifies the rep.
        /// </summary>
        private Valvilio.DNN.Modules.BuyNow.MyToolBox scToolBox = new Valvilio.DNN.Modules.BuyNow.MyToolBox();

        protected Label Label20;
        protected Label lblOrgName;
        protected Label Label1;
        protected DropDownList ddlMonth;
        protected Label Label2;
        protected DropDownList ddlYear;
        protected Button btnFilter;
        protected DataGrid DataGrid1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl PrintArticle;
        protected Button btnBack;
        protected Button btnPrint;
        protected HiddenField hdOrgName;
        /// <summary>
        /// Set by DataGrid1_SortCommand and read by BindSortData in the same request.
        /// </summary>
        protected string strOrderBy;
        /// <summary>
        /// Running sums that ItemDataBound adds to for each data row; the footer row then displays
        /// them.
        /// </summary>
        private decimal myGrandTotal;
        private decimal myWholesaleTotal;
        private decimal myCommissionTotal;

        #region "Temporary Properties"
        /// <summary>
        /// Call the profile object exposed by the base class
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        protected new global::ASP.global_asax ApplicationInstance
        {
            get { return (global::ASP.global_asax)this.Context.ApplicationInstance; }
        }
        #endregion

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // ***************on init*******************
            if (!(Page.IsPostBack))
            {
                // SetYear rebuilds the year list, and SetMonth preselects the current month,
                // before BindData reads both lists.
                SetYear();
                SetMonth();
                // Clearing these makes the first DataView in BindData unfiltered and in query
                // order.
                Session["sdavefilter"] = null;
                Session["sdavesort"] = null;
                // The module setting gives a page or module number, and the Valvilio setting
                // "SaveDNNProfileField" under that number names the profile property to read.
                int SmBuyNowPage = Convert.ToInt32(Settings["SRBuyNowPage"]);
                string saveDNNProfileField = scToolBox.GetValvilioSettingString(SmBuyNowPage, "SaveDNNProfileField");
                if (System.Web.HttpContext.Current.User.Identity.IsAuthenticated)
                {
                    // For anonymous users, or when the setting is missing, nothing is bound and
                    // the grid stays empty.
                    if (!(saveDNNProfileField == null))
                    {
                        // The user's value for that profile property is both the label text and
                        // the rep filter for the report.
                        saveDNNProfileField = UserInfo.Profile.GetPropertyValue(saveDNNProfileField).ToString();
                        lblOrgName.Text = saveDNNProfileField;
                        BindData(saveDNNProfileField);
                    }
                }
            }

        }

        private void BindData(string saveDNNProfileField)
        {
            
            // The month and the year are taken from the user's choice.
            string strMonthOfYear = ddlMonth.SelectedValue;
            // The month is read by value (two digits, as SetMonth selects it) and the year by
            // text; SetYear gives each year item the same text and value.
            string strYearOfMonth = ddlYear.SelectedItem.Text;
            DataTable RepCommission = new DataTable();
            RepCommission.Columns.Add("DNNProfileField", typeof(string));
            RepCommission.Columns.Add("CommissionPercent", typeof(decimal));
            DataRow dr;

            // Each row holds a rep's profile value and that rep's MonthlyQtyTotal for the period.
            DataSet DS = sr.SalesRepMonthlyQtyTotal(PortalId, strMonthOfYear, strYearOfMonth);

            foreach (DataRow dataRow in DS.Tables[0].Rows)
            {
                DataSet ds = new DataSet();
                // The percent depends on the rep and the quantity. Each returned row becomes its
                // own entry in RepCommission, and the join below yields one output row per
                // matching entry.
                ds = sr.GetRepCommissionPercent(dataRow["DNNProfileField"].ToString(), Convert.ToDecimal(dataRow["MonthlyQtyTotal"]), PortalId);
                foreach (DataRow drCommission in ds.Tables[0].Rows)
                {
                    dr = RepCommission.NewRow();
                    dr["DNNProfileField"] = dataRow["DNNProfileField"];
                    dr["CommissionPercent"] = Convert.ToDecimal(drCommission["CommissionPercent"]);
                    RepCommission.Rows.Add(dr);
                }
            }
            
            // Only orders for the given rep and period are returned.
            DataSet dsOrders = sr.SalesRepCommissionReport(PortalId, strMonthOfYear, strYearOfMonth, saveDNNProfileField);
            var ordersQuery = dsOrders.Tables[0];

            // This is an inner join, so an order whose rep has no RepCommission entry is left out
            // of the report.
            var list =
                from order in ordersQuery.AsEnumerable()
                join commissionpct in RepCommission.AsEnumerable() on order.Field<string>("DNNProfileField") equals commissionpct.Field<string>("DNNProfileField")
                select new
                {
                    DNNProfileField = order.Field<string>("DNNProfileField"),
                    OrderID = order.Field<int>("OrderID"),
                    OrderDate = order.Field<DateTime>("OrderDate"),
                    CustomerName = order.Field<string>("CustomerName"),
                    Productname = order.Field<string>("ProductName"),
                    Total = order.Field<Decimal?>("Total"),
                    WholesaleTotal = order.Field<Decimal?>("WholesaleTotal"),
                    CommissionPercent = commissionpct.Field<Decimal?>("CommissionPercent"),
                };
            
            // create table and use it as datasource for data grid
            DataTable dt = new DataTable("Reports");
            // MakeRepReportTable supplies typed columns in the same order as the positional values
            // in Rows.Add below.
            dt = MakeRepReportTable();
            foreach (var rpt in list)
            {
                // Values are matched to columns by position, so this order must match
                // MakeRepReportTable.
                dt.Rows.Add(rpt.DNNProfileField, rpt.OrderID, rpt.OrderDate, rpt.CustomerName, rpt.Productname, rpt.Total, rpt.WholesaleTotal, rpt.CommissionPercent);
            }

            // save result in a dataset
            DataSet ReportDS = new DataSet("table");
            ReportDS.Tables.Add(dt);
            // BindSortData sorts this session copy so it does not have to query again.
            Session["dsContacts"] = ReportDS;

            // change dataset to dataview and bind data
            DataView dav = new DataView(dt);
            // Both values are null on first load, giving no filter and no sort. After a sort,
            // "sdavesort" persists, so paging and filtering keep the chosen order.
            dav.RowFilter = (string)Session["sdavefilter"];
            dav.Sort = (string)Session["sdavesort"];
            DataGrid1.DataSource = dav;
            DataGrid1.DataBind();
        }

        protected void btnFilter_Click(object sender, System.EventArgs e)
        {
            string repProfileField = GetRepProfileField();
            if (repProfileField != null)
            {
                // Back to page one, because the new period may have fewer pages than the current
                // index.
                DataGrid1.CurrentPageIndex = 0;
                BindData(repProfileField);
            }
        }

        /// <summary>
        /// Repeats the lookup from Page_Load and returns null for anonymous users or when the
        /// setting is missing.
        /// </summary>
        private string GetRepProfileField()
        {
            int SmBuyNowPage = Convert.ToInt32(Settings["SRBuyNowPage"]);
            string saveDNNProfileField = scToolBox.GetValvilioSettingString(SmBuyNowPage, "SaveDNNProfileField");
            if (System.Web.HttpContext.Current.User.Identity.IsAuthenticated && saveDNNProfileField != null)
            {
                return UserInfo.Profile.GetPropertyValue(saveDNNProfileField).ToString();
            }
            return null;
        }

        protected void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Only data rows add to the sums; header and pager rows are skipped.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                var lbl = (Label)e.Item.FindControl("lblTotal");

                decimal iAmt = 0;
                // A DBNull Total leaves iAmt at 0, so the label keeps its template text and
                // nothing is added.
                if (!(DataBinder.Eval(e.Item.DataItem, "Total") == System.DBNull.Value))
                {
                    iAmt = System.Convert.ToDecimal(DataBinder.Eval(e.Item.DataItem, "Total"));
                }
                // Zero or negative totals are neither added nor displayed.
                if (iAmt > 0)
                {
                    myGrandTotal = myGrandTotal + iAmt;
                    lbl.Text = iAmt.ToString("C", GetMyCurrency());
                }

                // iAmt is reused here for the wholesale amount.
                if (!(DataBinder.Eval(e.Item.DataItem, "WholesaleTotal") == System.DBNull.Value))
                {
                    iAmt = System.Convert.ToDecimal(DataBinder.Eval(e.Item.DataItem, "WholesaleTotal"));
                    if (iAmt > 0)
                    {
                        myWholesaleTotal = myWholesaleTotal + iAmt;
                        lbl = (Label)e.Item.FindControl("lblWholesaleTotal");
                        lbl.Text = iAmt.ToString("C", GetMyCurrency());
                        // The commission is the wholesale amount times the percent over 100. For
                        // example, a wholesale amount of 200 at 15 percent gives 200 × 0.15 = 30.
                        decimal iCommissionTotal = iAmt * (System.Convert.ToDecimal(DataBinder.Eval(e.Item.DataItem, "CommissionPercent"))/100);
                        myCommissionTotal = myCommissionTotal + iCommissionTotal;
                        lbl = (Label)e.Item.FindControl("lblCommissionAmt");
                        lbl.Text = iCommissionTotal.ToString("C", GetMyCurrency());
                    }
                }
            }
            // The footer binds after the items, so the sums cover the rows bound in this request,
            // which is the current page when the grid pages.
            if (e.Item.ItemType == ListItemType.Footer)
            {
                var label = (Label)e.Item.FindControl("lblTotalSum");
                label.Text = myGrandTotal.ToString("C", GetMyCurrency());
                label = (Label)e.Item.FindControl("lblWholesaleTotalSum");
                label.Text = myWholesaleTotal.ToString("C", GetMyCurrency());
                label = (Label)e.Item.FindControl("lblCommissionAmtSum");
                label.Text = myCommissionTotal.ToString("C", GetMyCurrency());
            }
        }

        protected void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // The new index is set before rebinding so that DataBind renders that page.
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            string repProfileField = GetRepProfileField();
            if (repProfileField != null)
            {
                BindData(repProfileField);
            }
        }

        protected void DataGrid1_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            // Clicking the same column again toggles the direction; a new column always starts
            // descending. For example, a first click on "Total" gives "Total desc" and a second
            // gives "Total asc". Session["Order"] is always set whenever Session["Column"] is, so
            // it is non-null when the columns match.
            if (e.SortExpression.ToString() == (string)Session["Column"])
            {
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

            // Stored after the comparison so the next click is compared with this one.
            Session["Column"] = e.SortExpression.ToString();
            BindSortData();
        }

        private void BindSortData()
        {
            //retreiving the stored session dataset, built again when the session lost it
            if (Session["dsContacts"] == null) BindData(GetRepProfileField());
            // The session copy is rebuilt by BindData above if it was lost, and is then sorted
            // without another report query.
            DataSet DS = (DataSet)Session["dsContacts"];
            //converting the dataset to dataview and sorting
            DataView dav = new DataView(DS.Tables[0]);
            dav.Sort = strOrderBy;
            // Saving the sort lets BindData apply it again after paging or filtering.
            Session["sdavesort"] = strOrderBy;
            DataGrid1.DataSource = dav;
            DataGrid1.DataBind();
        }

        /// <summary>
        /// Column order and types must match the Rows.Add call in BindData, and the column names
        /// are the ones the grid binds and sorts by.
        /// </summary>
        public DataTable MakeRepReportTable()
        {
            DataTable dt = new DataTable();

            dt.Columns.Add("DNNProfileField", typeof(System.String));
            dt.Columns.Add("OrderID", typeof(System.Int32));
            dt.Columns.Add("OrderDate", typeof(System.DateTime));
            dt.Columns.Add("CustomerName", typeof(System.String));
            dt.Columns.Add("ProductName", typeof(System.String));

            // These columns are decimal, so sorting on them orders by number.
            DataColumn decimalWithDBNull = new DataColumn("Total", typeof(decimal));
            // Nullable decimals from the query are stored as DBNull, which ItemDataBound checks
            // for before converting.
            decimalWithDBNull.AllowDBNull = true;
            dt.Columns.Add(decimalWithDBNull);

            decimalWithDBNull = new DataColumn("WholesaleTotal", typeof(decimal));
            decimalWithDBNull.AllowDBNull = true;
            dt.Columns.Add(decimalWithDBNull);

            decimalWithDBNull = new DataColumn("CommissionPercent", typeof(decimal));
            decimalWithDBNull.AllowDBNull = true;
            dt.Columns.Add(decimalWithDBNull);
            
            return dt;
        }

        private void SetYear()
        {
            ddlYear.Items.Clear();

            DateTime dt = System.DateTime.Now;

            // Adds sixteen items, the current year first and then the fifteen before it. With no
            // explicit selection, the first item, the current year, is selected.
            for (int i = 0; i <= 15; i++)
            {
                dt = System.DateTime.Now.AddYears(0 - i);
                ddlYear.Items.Add(new ListItem(dt.ToString("yyyy"), dt.ToString("yyyy")));
            }
        }

        private void SetMonth()
        {
            // Pads single-digit months, so March becomes "03", to match the two-digit item values.
            string s = System.DateTime.Today.Month.ToString();
            if (s.Length == 1)
            {
                s = "0" + s;
            }
            ddlMonth.SelectedValue = s;
        }

        /// <summary>
        /// Returns an empty string for the DotNetNuke null date or null string, or for the SQL
        /// Server minimum datetime text. Any other value is shown as a short date in the current
        /// culture.
        /// </summary>
        public string loadDate(object str)
        {
            System.DateTime dt = Null.NullDate;
            string s;
            s = str.ToString();

            System.DateTime.TryParse(s, out dt);
            if (dt == Null.NullDate || str.ToString() == Null.NullString || str.ToString() == "1/1/1753 12:00:00 AM")
            {
                return Null.NullString;
            }
            else
            {
                return dt.ToShortDateString();
            }
        }

        public System.Globalization.NumberFormatInfo GetMyCurrency()
        {
            // The currency format comes from session. If it is absent the result is null, and the
            // "C" formatting then falls back to the current culture.
            return (System.Globalization.NumberFormatInfo)Session["CurrencyFormat"];
        }

        public string FormatCurrency(object str)
        {
            // Currency formatting helper that formats any value with the session currency format.
            return string.Format(GetMyCurrency(), "{0:c}", str);
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            // Registers a script that closes the current browser window once the page renders.
            Page.RegisterStartupScript("load", "<script type=\"text/javascript\">\nself.close();\n</script>");
        }
    }
}
