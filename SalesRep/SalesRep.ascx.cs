/*
 * Greets a signed-in sales representative, shows the quantity of their orders for the current
 * month, and lets them open a commission report in a new window. On first load it parses the
 * purchase page's tab id from module settings and asks the toolbox which profile field holds the
 * rep's name. It then sends the portal, the zero-padded month, the year and that name to the
 * controller's monthly query. Anonymous users, or a missing field setting, see a login message
 * with the total and report button hidden.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Localization;
using System.Data.SqlClient;
using Valvilio.DNN.Modules.BuyNow;
using System.Globalization;
using DotNetNuke.Services.Exceptions;
using ASP;

namespace Valvilio.DNN.Modules.SalesRep
{
	public class SalesRep : PortalModuleBase
	{
		protected Label lblWelcomeRep;
		protected Label lblTotal;
		protected ImageButton ibRunSalesReport;
		protected LinkButton lbRunSalesReport;
		protected HtmlGenericControl dvReportButton;

		protected DefaultProfile Profile { get { return (DefaultProfile)Context.Profile; } }
		protected global_asax ApplicationInstance { get { return (global_asax)Context.ApplicationInstance; } }

		DotNetNuke.Services.Log.EventLog.EventLogController objEventLog = new DotNetNuke.Services.Log.EventLog.EventLogController();
		ValvilioController sc = new ValvilioController();
		MyToolBox scToolBox = new MyToolBox();

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				// The related purchase page's tab id comes from module settings; its settings name
				// which profile field holds the representative's name, and without that setting
				// the signed-in view is skipped. An empty or "<None Specified>" setting names no page.
				int my_buynow_tab_id = 0;
				// TryParse leaves the id at 0 when the setting is missing or not numeric.
				int.TryParse(Convert.ToString(Settings["SRBuyNowPage"]), out my_buynow_tab_id);

				String SaveDNNProfileField = scToolBox.GetValvilioSettingString(my_buynow_tab_id, "SaveDNNProfileField");

				if ((HttpContext.Current.User.Identity.IsAuthenticated) && (SaveDNNProfileField != null))
				{

					// From here the variable holds the representative's name taken from the
					// profile, not the field name, and that name filters the query.
					SaveDNNProfileField = UserInfo.Profile.GetPropertyValue(SaveDNNProfileField).ToString();

					String MonthString;

					//get orders total
					String MonthlyQtyTotal = "0";
					DataSet dsMonthOrders;

					//Get current month
					DateTime dDateTimeNow = DateTime.Today;
					int MonthInt = dDateTimeNow.Month;

					MonthString = MonthInt.ToString();
					// Pads single-digit months, so March becomes "03" while December stays "12".
					if (MonthString.Length == 1)
					{
						MonthString = "0" + MonthString;
					}

					String YearString = DateTime.Now.Year.ToString();

					MonthlyQtyTotal = "0";
					dsMonthOrders = sc.SalesRepMonthlyQtyTotalByRep(PortalId, MonthString, YearString, SaveDNNProfileField);
					// Each row overwrites the total, so only the last row's value is shown, and an
					// empty result keeps "0".
					foreach (DataRow drMonthOrder in dsMonthOrders.Tables[0].Rows)
					{
						// The "#,0" format groups thousands, so 12345 shows as "12,345", and zero
						// shows as "0".
						MonthlyQtyTotal = String.Format("{0:#,0}", drMonthOrder["MonthlyQtyTotal"]);
					}

					// A null or DBNull total formats as an empty string, so this restores "0".
					if (String.IsNullOrEmpty(MonthlyQtyTotal))
					{
						MonthlyQtyTotal = "0";
					}

					lblWelcomeRep.Text = String.Format(Localization.GetString("WelcomRepMessage.Text", LocalResourceFile), SaveDNNProfileField);
					lblTotal.Text = String.Format(Localization.GetString("RepMonthlyOrdersMsg.Text", LocalResourceFile), MonthlyQtyTotal);

				}
				else
				{
					lblWelcomeRep.Text = Localization.GetString("PleaseLoginMessage.Text", LocalResourceFile);
					lblTotal.Visible = false;
					dvReportButton.Visible = false;
				}
			}
		}


		protected void RunSalesReport()
		{
			// EditUrl gives the URL of the module's "SalesRepCommissionRpt" control, and the
			// script written into the postback response opens it in a new browser window.
			Response.Write("<script>window.open('" + EditUrl("SalesRepCommissionRpt") + "');</script>");
		}
		protected void lbRunSalesReport_Click(object sender, EventArgs e)
		{
			// The report runs only when the setting is neither null, empty nor "<None Specified>".
			// Otherwise an alert is attached to the button's onclick, so it appears from the next
			// click, after the page re-renders.
			if ((Settings["SRBuyNowPage"] != null) && (Settings["SRBuyNowPage"].ToString() != "") && (Settings["SRBuyNowPage"].ToString() != "<None Specified>"))
			{
				RunSalesReport();
			}
			else
			{
				var lb = (LinkButton)sender;

				if (lb != null)
				{
					lb.Attributes.Add("onclick", "javascript:return alert('Please configure the BuyNow Page Name in the module settings.');");
				}

			}

		}
		/// <summary>
		/// Applies the same settings check and alert as the link button, for the image button.
		/// </summary>
		protected void ibRunSalesReport_Click(object sender, EventArgs e)
		{
			if ((Settings["SRBuyNowPage"] != null) && (Settings["SRBuyNowPage"].ToString() != "") && (Settings["SRBuyNowPage"].ToString() != "<None Specified>"))
			{
				RunSalesReport();
			}
			else
			{
				var ib = (ImageButton)sender;

				if (ib != null)
				{
					ib.Attributes.Add("onclick", "javascript:return alert('Please configure the BuyNow Page Name in the module settings.');");
				}

			}
		}


		/// <summary>
		/// Currency Code of the Customer from session
		/// </summary>
		public NumberFormatInfo GetMyCurrency()
		{
			// Returns whatever NumberFormatInfo the session holds under "CurrencyFormat", or null
			// when nothing is stored there.
			return (NumberFormatInfo)Session["CurrencyFormat"];
		}
	}

}
