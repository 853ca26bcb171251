/*
 * Exercises the sales rep dashboard and commission report a signed-in rep sees, the admin screens
 * for reps and commission tiers, and the total sales by product report. Order writes orders
 * straight to the database, each on a new product at 15.00 with wholesale 10.00. Each order is
 * tied to a rep through DNNProfileField, which RepPage matches to the signed-in user's RepName
 * profile value. Tier and AddRep set up commission bands, and Rows turns a rendered grid into text
 * lines so that rows, footers and pagers can be compared. Admin reports run in a new portal, so
 * only the test's own orders count.
 */
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using DotNetNuke.Entities.Modules;
using Xunit;

namespace Valvilio.Tests
{
    public class SalesRepTests
    {
        /// <summary>The SalesRep page of a shop whose setting SaveDNNProfileField names "RepName" (or is unset), and a
        /// signed-in user whose RepName is the rep's organisation.</summary>
        static ModuleInfo RepPage(Browser browser, string org, bool profileFieldSet = true)
        {
            // Without SaveDNNProfileField the shop has no profile field linking orders to a rep,
            // which the log-in test relies on.
            var shop = profileFieldSet ? Site.AddShop("SaveDNNProfileField", "RepName") : Site.AddShop();
            var page = Site.AddModule("Valvilio.SalesRep");
            Site.Setting(page, "SRBuyNowPage", shop.TabID);
            var user = Site.AddUser("rep-" + Site.Tag());
            // This value must equal the DNNProfileField on the rep's orders for them to count as
            // the rep's.
            Site.Table("INSERT INTO UserProfile (UserID, PropertyName, PropertyValue) VALUES (@p0, 'RepName', @p1)", user.UserID, org);
            browser.SignIn(user.Username);
            return page;
        }

        /// <summary>
        /// One customer, created on first use and shared by every order in this class, supplies the
        /// Carla Buyer shown in the reports.
        /// </summary>
        static readonly Lazy<int> Customer = new Lazy<int>(() => Site.Id("INSERT INTO Customers (FirstName, LastName) VALUES ('Carla', 'Buyer') RETURNING CustomerID"));

        /// <summary>An order of the rep with one line of the product (at 15.00, wholesale 10.00).</summary>
        static int Order(string rep, DateTime date, decimal quantity, int portal = 0, string product = "Widget")
        {
            // Every order adds its own product row, so two orders never share a product id, even
            // under the same name.
            int productId = Site.AddProduct(product, 15, "WholesaleCost = @p1", 10m);
            int order = Site.Id("INSERT INTO StoreOrders (PortalID, OrderDate, DNNProfileField, CustomerID) VALUES (@p0, @p1, @p2, @p3) RETURNING OrderID",
                portal, date, rep, Customer.Value);
            // UnitCost is fixed at 15, so a line totals 15 × quantity in price and 10 × quantity
            // in wholesale.
            Site.Table("INSERT INTO StoreOrderDetails (OrderID, PortalID, ProductID, ProductName, ProductSKU, Quantity, UnitCost) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, 15)",
                order, portal, productId, product, product + "-SKU", quantity);
            return order;
        }

        static void Tier(string rep, int from, int to, decimal percent)
        {
            // Finds the rep by organisation name, falling back to SalesRepID 0 when no rep has
            // that name.
            Site.Table("INSERT INTO RepCommission (SalesRepID, QtyFrom, QtyTo, CommissionPercent) VALUES (@p0, @p1, @p2, @p3)",
                Site.Id("SELECT SalesRepID FROM SalesRep WHERE OrgName = @p0 UNION ALL SELECT 0 LIMIT 1", rep), from, to, percent);
        }

        static string AddRep(string org)
        {
            Site.Table("INSERT INTO SalesRep (OrgName) VALUES (@p0)", org);
            return org;
        }

        /// <summary>The text of each row of the grid, cells separated by " | ".</summary>
        static string[] Rows(Browser browser, string grid = "DataGrid1")
        {
            // Takes the first table whose opening tag mentions the grid name, up to its first
            // closing tag.
            string table = Regex.Match(browser.Html, "<table[^>]*" + grid + ".*?</table>", RegexOptions.Singleline).Value;
            // Every row, header and pager included, becomes its cells' text with tags stripped,
            // entities decoded and whitespace trimmed; empty cells stay empty, giving footers such
            // as " |  |  |  | $150.00".
            return Regex.Matches(table, "<tr.*?</tr>", RegexOptions.Singleline).Cast<Match>().Select(row => string.Join(" | ",
                Regex.Matches(row.Value, "<t[dh].*?</t[dh]>", RegexOptions.Singleline).Cast<Match>()
                    .Select(cell => WebUtility.HtmlDecode(Regex.Replace(cell.Value, "<[^>]*>", "")).Trim()))).ToArray();
        }

        /// <summary>
        /// Midnight on the first day of the current month.
        /// </summary>
        static DateTime ThisMonth { get { return new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1); } }

        [Fact]
        public void SettingsLoadAndSaveTheShopPage()
        {
            var shop = Site.AddShop();
            var page = Site.AddModule("Valvilio.SalesRep");
            var browser = new Browser();
            browser.Open(page.TabID, "&ctl=Settings&mid=" + page.ModuleID);
            browser.Submit("cmdUpdate", "ddlBuyNowPage", shop.TabID.ToString());
            browser.Open(page.TabID, "&ctl=Settings&mid=" + page.ModuleID);
            Assert.Equal(shop.TabID.ToString(), browser.Value("ddlBuyNowPage"));
        }

        [Fact]
        public void DashboardGreetsTheRepWithTheMonthsQuantityAndOpensTheReport()
        {
            string rep = "North " + Site.Tag();
            // Quantities 5 (now) and 7 (the first instant of the month) count, making 12; the 30
            // on the last day of last month and another rep's 9 do not.
            Order(rep, DateTime.Now, 5);
            Order(rep, ThisMonth, 7);
            Order(rep, ThisMonth.AddDays(-1), 30);
            Order("Other " + rep, DateTime.Now, 9);
            var browser = new Browser();
            var page = RepPage(browser, rep);
            browser.Open(page.TabID);
            Assert.Contains("Welcome, " + rep, browser.Html);
            Assert.Contains("Quantity ordered this month: 12", browser.Html);
            browser.Click("Commission report");
            // The report button opens the commission report in a new window by script instead of
            // navigating.
            Assert.Contains("window.open('/Default.aspx?tabid=" + page.TabID + "&ctl=SalesRepCommissionRpt&mid=" + page.ModuleID + "')", browser.Html);
        }

        [Fact]
        public void DashboardAsksToLogInWhenAnonymousOrWithoutTheProfileFieldSetting()
        {
            var browser = new Browser();
            // A linked rep still gets the prompt when the shop lacks the profile field setting,
            // and again below when SRBuyNowPage names no page.
            var page = RepPage(browser, "West " + Site.Tag(), profileFieldSet: false);
            browser.Open(page.TabID);
            Assert.Contains("Please log in as a sales rep to see your sales.", browser.Html);
            Assert.DoesNotContain("Commission report", browser.Html);
            Site.Setting(page, "SRBuyNowPage", "<None Specified>");
            browser.Open(page.TabID);
            Assert.Contains("Please log in as a sales rep to see your sales.", browser.Html);
            var anonymous = new Browser();
            anonymous.Open(RepPage(new Browser(), "East " + Site.Tag()).TabID);
            Assert.Contains("Please log in as a sales rep to see your sales.", anonymous.Html);
            Assert.DoesNotContain("Quantity ordered", anonymous.Html);
        }

        [Fact]
        public void CommissionReportShowsTheChosenMonthWithFooterSumsSortingAndPages()
        {
            string rep = AddRep("South " + Site.Tag());
            // The 11 single-unit orders below make the month's quantity 11, so every line falls in
            // the 8% tier.
            Tier(rep, 1, 10, 5);
            Tier(rep, 11, 100, 8);
            int[] orders = Enumerable.Range(0, 11).Select(i => Order(rep, ThisMonth.AddHours(i), 1)).ToArray();
            var last = ThisMonth.AddDays(-1);
            int earlier = Order(rep, last, 2);
            var browser = new Browser();
            var page = RepPage(browser, rep);
            browser.Open(page.TabID, "&ctl=SalesRepCommissionRpt&mid=" + page.ModuleID);
            var rows = Rows(browser);
            // One header, ten data rows, a footer and a pager: the grid shows ten rows a page.
            Assert.Equal(13, rows.Length);
            // Commission is taken on wholesale: 8% of $10.00 is $0.80.
            Assert.Equal(orders[0] + " | " + ThisMonth.ToString("M/d/yyyy") + " | Carla Buyer | Widget | $15.00 | $10.00 | 8.00 | $0.80", rows[1]);
            // The footer sums only this page's ten lines, $150.00, $100.00 and $8.00, not all
            // eleven.
            Assert.Equal(" |  |  |  | $150.00 | $100.00 |  | $8.00", rows[11]);
            Assert.Contains("window.print()", browser.Html);
            // The first click on Order puts the last order first; the second restores ascending
            // order.
            browser.Click("Order");
            Assert.StartsWith(orders[10] + " |", Rows(browser)[1]);
            browser.Click("Order");
            Assert.StartsWith(orders[0] + " |", Rows(browser)[1]);
            browser.Click("&gt;");
            Assert.StartsWith(orders[10] + " |", Rows(browser)[1]);

            browser.Submit("btnFilter", "ddlMonth", last.Month.ToString("00"), "ddlYear", last.Year.ToString());
            rows = Rows(browser);
            // Last month's quantity is 2, in the 1–10 tier at 5%: two units give $30.00 and
            // $20.00, and 5% of $20.00 is $1.00.
            Assert.Equal(earlier + " | " + last.ToString("M/d/yyyy") + " | Carla Buyer | Widget | $30.00 | $20.00 | 5.00 | $1.00", rows[1]);
            Assert.Equal(" |  |  |  | $30.00 | $20.00 |  | $1.00", rows[2]);
            browser.Submit("btnBack");
            Assert.Contains("self.close();", browser.Html);
        }

        [Fact]
        public void TheTierIsChosenByTheRepsWholeMonthQuantityWithBothBoundsIncluded()
        {
            string rep = AddRep("Central " + Site.Tag());
            Tier(rep, 1, 9, 5);
            Tier(rep, 10, 20, 8);
            // Another rep's 30% tier must not apply to this rep.
            Tier(AddRep("Other " + rep), 1, 20, 30);
            Order(rep, DateTime.Now, 4);
            Order(rep, DateTime.Now, 6);
            var browser = new Browser();
            var page = RepPage(browser, rep);
            browser.Open(page.TabID, "&ctl=SalesRepCommissionRpt&mid=" + page.ModuleID);
            // Quantities 4 and 6 make 10, the 8% tier's lower bound: 8% of $40.00 is $3.20, of
            // $60.00 is $4.80, and the footer shows $8.00.
            Assert.EndsWith("| $40.00 | 8.00 | $3.20", Rows(browser)[1]);
            Assert.EndsWith("| $60.00 | 8.00 | $4.80", Rows(browser)[2]);
            Assert.EndsWith("| $8.00", Rows(browser)[3]);
            Order(rep, DateTime.Now, 10);
            browser.Submit("btnFilter");
            // Another 10 makes 20, the upper bound, still at 8%: the footer shows wholesale
            // $200.00 and commission $16.00.
            Assert.EndsWith("| $200.00 |  | $16.00", Rows(browser)[4]);
            Order(rep, DateTime.Now, 1);
            browser.Submit("btnFilter");
            // At 21 no tier matches, and none of the month's lines are listed.
            Assert.DoesNotContain("Widget", browser.Html);
        }

        /// <summary>A shop alone in a new portal.</summary>
        static ModuleInfo PortalShop(out int portal)
        {
            var shop = Site.AddShop();
            portal = Site.NewPortal(shop);
            return shop;
        }

        /// <summary>An administrator's browser on the shop's control.</summary>
        static Browser Admin(ModuleInfo shop, string control)
        {
            string admin = "store-admin-" + Site.Tag();
            Site.AddUser(admin, "Administrators");
            var browser = new Browser();
            browser.SignIn(admin);
            browser.Open(shop.TabID, "&ctl=" + control + "&mid=" + shop.ModuleID);
            return browser;
        }

        [Fact]
        public void ManagingRepsAndTheirTiers()
        {
            int portal;
            var browser = Admin(PortalShop(out portal), "ManageSalesRep");
            // No country is chosen, and the rep is stored with US, as the database check shows.
            browser.Submit("btnAddSalesRep", "txtOrgName", "North Sales", "txtCity", "Boston", "ddlState", "MA", "txtIDNumber", "R-1");
            Assert.Contains("Sales Rep Saved", browser.Html);
            browser.ClickInRow("North Sales", "Edit");
            Assert.Equal("North Sales", browser.Value("txtOrgName"));
            Assert.Equal("MA", browser.Value("ddlState"));
            // With a rep loaded for editing, the same button saves the change instead of adding.
            browser.Submit("btnAddSalesRep", "txtCity", "Cambridge");
            browser.Change("ddlCountry", "DE");
            // After DE is chosen, the state is typed into txtState instead of picked from
            // ddlState.
            browser.Submit("btnAddSalesRep", "txtOrgName", "South Sales", "txtState", "Bayern");
            browser.ClickInRow("South Sales", "Edit");
            Assert.Equal(new[] { "DE", "Bayern" }, new[] { "ddlCountry", "txtState" }.Select(browser.Value));
            browser.Submit("btnAddSalesRep", "txtCity", "");
            // nullif turns the empty city and ID number into null, so concat_ws leaves them out.
            Assert.Equal(new[] { "North Sales | Cambridge | MA | US | R-1", "South Sales | Bayern | DE" }, Site.Table("SELECT concat_ws(' | ', OrgName, " +
                "nullif(City, ''), State, Country, nullif(IDNumber, '')) FROM SalesRep WHERE PortalID = @p0 ORDER BY OrgName", portal).Rows.Cast<DataRow>().Select(r => r[0]));
            browser.ClickInRow("South Sales", "Delete");
            // The second cell of each grid row holds the organisation name.
            Assert.Equal(new[] { "North Sales" }, Rows(browser, "grdSalesRep").Skip(1).Select(r => r.Split('|')[1].Trim()));

            browser.Submit("btnCommissions");
            Assert.DoesNotContain("South Sales", browser.Html);
            // The option value for North Sales is its SalesRepID, read from the HTML.
            string north = Regex.Match(browser.Html, "value=\"(\\d+)\">North Sales").Groups[1].Value;
            browser.Submit("btnAddCommission", "ddlSalesRep", north, "txtQtyFrom", "1", "txtQtyTo", "10", "txtCommissionPercent", "5");
            Assert.Contains("Sales Rep Commission Saved", browser.Html);
            browser.Submit("btnAddCommission", "ddlSalesRep", north, "txtQtyFrom", "11", "txtQtyTo", "99", "txtCommissionPercent", "7");
            // Rows are found by their QtyFrom cell; the edit changes only the percentage, shown
            // with two decimals.
            browser.ClickInRow("<td>11</td>", "Edit");
            browser.Submit("btnAddCommission", "txtCommissionPercent", "8.5");
            browser.ClickInRow("<td>1</td>", "Delete");
            Assert.Equal(new[] { "Edit | North Sales | 11 | 99 | 8.50 | Delete" }, Rows(browser, "grdCommission").Skip(1));
            browser.Submit("btnAdminMenu");
            Assert.Contains("ctl=StoreAdminMenu", browser.Address.Query);
        }

        [Fact]
        public void TotalSalesByProductBetweenTwoDatesWithShowAllSortingAndPages()
        {
            int portal;
            var shop = PortalShop(out portal);
            for (int i = 0; i < 11; i++)
                Order(null, new DateTime(2020, 3, 1), i + 1, portal, "Product " + (char)('A' + i));
            // K gains one unit on the last March day; L's 100 units on 1 April fall outside March.
            Order(null, new DateTime(2020, 3, 31), 1, portal, "Product K");
            Order(null, new DateTime(2020, 4, 1), 100, portal, "Product L");
            var browser = Admin(shop, "TotalSalesByProduct");
            browser.Submit("btnFilter", "txtFromDate", "3/1/2020", "txtToDate", "3/31/2020");
            var rows = Rows(browser);
            Assert.Equal(new[] { "Product A-SKU | Product A | 1 | $15.00", "Product B-SKU | Product B | 2 | $30.00" }, rows.Skip(1).Take(2));
            Assert.Equal(12, rows.Length);
            // March holds 67 units (1 to 11 plus 1) at $15.00, which is $1,005.00.
            Assert.Contains(">$1,005.00<", browser.Html);
            browser.Submit("txtShowAll");
            // Show all drops the dates and adds L's $1,500.00, giving $2,505.00.
            Assert.Contains(">$2,505.00<", browser.Html);
            browser.Click("Total sales");
            Assert.Equal("Product L-SKU | Product L | 100 | $1,500.00", Rows(browser)[1]);
            browser.Click("Total sales");
            Assert.StartsWith("Product A-SKU", Rows(browser)[1]);
            browser.Click("&gt;");
            // In ascending order, page 2 starts with K: 12 units and $180.00. The grand total
            // still covers every row.
            Assert.Equal("Product K-SKU | Product K | 12 | $180.00", Rows(browser)[1]);
            Assert.Contains(">$2,505.00<", browser.Html);
            // A one-day range includes that day's orders.
            browser.Submit("btnFilter", "txtFromDate", "3/1/2020", "txtToDate", "3/1/2020");
            Assert.Equal("Product A-SKU | Product A | 1 | $15.00", Rows(browser)[1]);
            browser.Submit("btnBack");
            Assert.Contains("ctl=StoreReportsMenu", browser.Address.Query);
        }

        [Fact]
        public void AnEmptyFromMeansSince1900AndAnEmptyToMeansUntilNow()
        {
            int portal;
            var shop = PortalShop(out portal);
            // One order sits exactly on the default lower bound; the other is dated after now.
            Order(null, new DateTime(1900, 1, 1), 1, portal, "Oldest");
            Order(null, DateTime.Today.AddDays(1), 1, portal, "Tomorrow");
            var browser = Admin(shop, "TotalSalesByProduct");
            var rows = Rows(browser);
            Assert.Equal(new[] { "Oldest-SKU | Oldest | 1 | $15.00" }, rows.Skip(1).Take(rows.Length - 2));
            browser.Submit("btnFilter", "txtFromDate", "1/1/1900");
            // Entering 1/1/1900 gives the same rows as leaving From empty.
            Assert.Equal(rows, Rows(browser));
        }
    }
}
