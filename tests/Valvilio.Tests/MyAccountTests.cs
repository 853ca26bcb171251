/*
 * Drives the My Account module end to end through Browser against a test site. Account builds a
 * shop page, a My Account page selling for it and a signed-in customer. Order needs the customer
 * id that Account returns, and seeds orders straight into the database. Each test then opens
 * pages, clicks and submits forms, and checks the flattened text from Text, database rows, event
 * log entries and mails written to disk.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using DotNetNuke.Entities.Modules;
using Xunit;

namespace Valvilio.Tests
{
    public class MyAccountTests
    {
        /// <summary>A shop (with the given settings), a My Account page selling for it, and a signed-in customer.</summary>
        static ModuleInfo Account(Browser browser, out int customer, out ModuleInfo shop, params object[] shopSettings)
        {
            shop = Site.AddShop(new object[] { "SendFromEmail", "shop@example.com" }.Concat(shopSettings).ToArray());
            var account = Site.AddModule("Valvilio.MyAccount");
            // Points the module at the shop's tab; a My Account module without this setting shows
            // the prompt to choose the shop page, as the end of the first test checks.
            Site.Setting(account, "MyAccountBuyNowPage", shop.TabID);
            Site.Setting(account, "ShowPayNow", true);
            // A Guid in N format (32 hex digits, no dashes) gives a new login on every call, so a
            // second Account call, as in the invoice test, makes a different customer.
            string login = "customer-" + Guid.NewGuid().ToString("N");
            Site.AddUser(login);
            // DNNLogin ties the customer row to the site user just created; the id from RETURNING
            // is what every order is filed under.
            customer = Site.Id("INSERT INTO Customers (FirstName, LastName, Email, DNNLogin, Address1, City, State, Country, Zip) VALUES ('Carl', 'Cole', @p0, @p1, " +
                "'1 Main St', 'Boston', 'MA', 'US', '02101') RETURNING CustomerID", login + "@example.com", login);
            browser.SignIn(login);
            return account;
        }

        /// <summary>An order of the customer with one line (2 at 25.00) and the given columns.</summary>
        static int Order(int customer, string status, string columns = "", params object[] values)
        {
            // Every order gets the same ship-to details and, below, one line of 2 Lamps at 25.00,
            // a sub total of 50.00 that the totals checks build on.
            int order = Site.Id("INSERT INTO StoreOrders (CustomerID, Status, ShipFirstName, ShipLastName, ShipAddress1, ShipCity, ShipState, ShipZipCode, ShipCountry) " +
                "VALUES (@p0, @p1, 'Carl', 'Cole', '1 Main St', 'Boston', 'Massachusetts', '02101', 'US') RETURNING OrderID", customer, status);
            Site.Id("INSERT INTO StoreOrderDetails (OrderID, ProductName, ProductSKU, Quantity, UnitCost) VALUES (@p0, 'Lamp', 'L-1', 2, 25) RETURNING OrderID", order);
            // Extra columns come as a raw SET fragment run after the inserts, with the order id as
            // @p0 and the caller's values after it, e.g. "TaxTotal = 5" gives UPDATE StoreOrders
            // SET TaxTotal = 5 WHERE OrderID = @p0.
            if (columns != "")
                Site.Table("UPDATE StoreOrders SET " + columns + " WHERE OrderID = @p0", new object[] { order }.Concat(values).ToArray());
            return order;
        }

        static string Text(Browser browser)
        {
            // Replaces each tag with a space, then decodes entities, then collapses whitespace
            // runs to one space, so adjacent cells Lamp, L-1, 2, $25.00 read as "Lamp L-1 2
            // $25.00"; decoding after stripping keeps an encoded &lt; from being taken for a tag.
            return Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(browser.Html, "<[^>]*>", " ")), "\\s+", " ");
        }

        [Fact]
        public void OrdersListOnlyTheCustomersOwnWithSearchSortAndPages()
        {
            var browser = new Browser();
            int customer;
            ModuleInfo shop;
            var account = Account(browser, out customer, out shop);
            int[] orders = Enumerable.Range(0, 12).Select(i => Order(customer, i < 3 ? "Shipped" : "Open")).ToArray();
            // An order of another customer; every count of 12 below shows it is left out.
            Order(Site.Id("INSERT INTO Customers (FirstName, DNNLogin) VALUES ('Other', 'other') RETURNING CustomerID"), "Open");
            browser.Open(account.TabID);
            // The page size starts at 10 here, so the pager reads 0-10 of 12.
            Assert.Contains("0-10 of 12", Text(browser));
            // Only the grid's markup, up to its first closing table tag, is searched, and the
            // twelfth order must not be on page one.
            Assert.DoesNotContain(">" + orders[11] + "<", Regex.Match(browser.Html, "grdOrders.*?</table>", RegexOptions.Singleline).Value);
            browser.Click(orders[9].ToString());
            browser.Click("Next");
            Assert.Contains("10-12 of 12", Text(browser));
            Assert.Contains(">" + orders[11] + "<", browser.Html);
            browser.Click(orders[11].ToString());
            browser.Click("First");
            Assert.Contains(">" + orders[0] + "<", browser.Html);
            browser.Click("Last");
            Assert.Contains(">" + orders[11] + "<", browser.Html);
            browser.Change("ddlRecords", "25");
            Assert.Contains("0-12 of 12", Text(browser));
            // Searching the Status column for "Ship" leaves just the three Shipped orders.
            browser.Submit("btnSearch", "ddlSearch", "Status", "txtSearch", "Ship");
            Assert.Contains("0-3 of 3", Text(browser));
            browser.Submit("btnSearch", "txtSearch", "");
            browser.Click("Order");
            // After the search is cleared, clicking the Order header sorts by order number
            // descending, so orders[11] comes before orders[0]; newlines become spaces because .
            // in the pattern does not match a newline.
            Assert.Matches(">" + orders[11] + "<.*>" + orders[0] + "<", browser.Html.Replace("\n", " "));

            // A new Browser has no sign-in, so the page asks the visitor to sign in and links to
            // the Login control.
            browser = new Browser();
            browser.Open(account.TabID);
            Assert.Contains("Please sign in to see your orders.", browser.Html);
            browser.Click("Please sign in to see your orders.");
            Assert.Contains("ctl=Login", browser.Address.Query);
            // A fresh My Account module with no buy-now page set shows the setup prompt instead of
            // any orders.
            browser.Open(Site.AddModule("Valvilio.MyAccount").TabID);
            Assert.Contains("Please choose the shop page in the module's settings.", Text(browser));
        }

        [Fact]
        public void AnOrderShowsItsLinesTotalsOfItsTaxModeAndPaymentsWithDownloadsOnceApproved()
        {
            // Each case is the tax setting, the expected tax text and the expected total: 50 - 2 +
            // 5 + 12 + 1 = 66 where tax is added, while with VATProdInclusive the tax is shown but
            // not added, giving 61; EUVATBYPRODUCT lists the per-rate amounts stored in InvoiceTo.
            foreach (var mode in new[] { new[] { "", "Tax $5.00", "$66.00" }, new[] { "EUVAT", "VAT 19.0 % $5.00", "$66.00" },
                new[] { "EUVATBYPRODUCT", "VAT 7.0 % $3.50 VAT 19.0 % $1.50", "$66.00" }, new[] { "VATProdInclusive", "Tax $5.00", "$61.00" } })
            {
                var browser = new Browser();
                int customer;
                ModuleInfo shop;
                var account = Account(browser, out customer, out shop, "ValvilioTax", mode[0]);
                int product = Site.AddProduct("Song", 1, "DownloadUrl = 'http://downloads.example/song'");
                int order = Order(customer, "Open", "TaxTotal = 5, ShippingTotal = 10, HandlingCharge = 2, Surcharge = 1, Discount = 2");
                Site.Id("UPDATE StoreOrderDetails SET ProductID = @p1 WHERE OrderID = @p0 RETURNING OrderID", order, product);
                // The per-rate amounts, 3.5 at 7 % and 1.5 at 19 %, add up to the tax total of 5.
                Site.Id("INSERT INTO InvoiceTo (OrderID, EUVATRate, EUVATRate0, EUVATAmount0, EUVATRate1, EUVATAmount1) VALUES (@p0, 19, 7, 3.5, 19, 1.5) RETURNING OrderID", order);
                int payment = Site.Id("INSERT INTO PaymentHistory (CustomerID, OrderID, PayType, Amount, Status) VALUES (@p0, @p1, 'VISA', 71, 'Pending') RETURNING PayHistID", customer, order);
                browser.Open(account.TabID);
                browser.Click(order.ToString());
                Assert.Contains("Lamp L-1 2 $25.00", Text(browser));
                Assert.Contains("Sub total $50.00 Discount $2.00 " + mode[1] + " Shipping and handling $12.00 Surcharge $1.00 Total " + mode[2], Text(browser));
                Assert.Contains("VISA Pending $71.00", Text(browser));
                // While the order's payment is Pending the download link is hidden; approving it
                // and reopening the order must show it.
                Assert.DoesNotContain("downloads.example", browser.Html);
                Site.Id("UPDATE PaymentHistory SET Status = 'Approved' WHERE PayHistID = @p0 RETURNING PayHistID", payment);
                browser.Click(order.ToString());
                Assert.Contains("href=\"http://downloads.example/song\"", browser.Html);
            }
        }

        static string Mail(int order)
        {
            // Reads every file in the folder named by VALVILIO_MAIL, or /tmp/valvilio-test-mail
            // when unset, and picks the one whose Subject line is exactly this order, the carriage
            // return after the number keeping order 12 from matching order 123; null when none
            // matches.
            return Directory.GetFiles(Environment.GetEnvironmentVariable("VALVILIO_MAIL") ?? "/tmp/valvilio-test-mail").Select(File.ReadAllText)
                .FirstOrDefault(m => m.Contains("Subject: Order " + order + "\r"));
        }

        [Fact]
        public void PayingByCardKeepsItEncryptedMailsTheOrderAndShowsSuccess()
        {
            var browser = new Browser();
            int customer;
            ModuleInfo shop;
            var account = Account(browser, out customer, out shop, "Gateway", "MANUAL");
            // The total to pay is 50 + shipping 10 = 60, the amount checked in the payment row.
            int order = Order(customer, "BillMeLater", "ShippingTotal = 10");
            browser.Open(account.TabID);
            browser.ClickInRow(">" + order + "<", "Pay now");
            Assert.Contains("showPayPopup();", browser.Html);
            Assert.Equal("Carl Cole", browser.Value("txtName"));
            browser.Click("Pay", "txtAccountNumber", "4000000000000002", "ddlExpireMonth", "05");
            Assert.Contains("Thank you, your payment has been received.", browser.Html);
            Assert.DoesNotContain("Pay now", browser.Html);
            // The join goes through StoreOrders.PayHistID, so finding a row also shows the order
            // was linked to the new payment.
            var payment = Site.Table("SELECT p.AcctNo, p.ExpRoute, p.Amount, o.Status FROM PaymentHistory p JOIN StoreOrders o ON o.PayHistID = p.PayHistID WHERE o.OrderID = @p0", order).Rows[0];
            Assert.DoesNotContain("4000000000000002", (string)payment["AcctNo"]);
            // ExpRoute is the chosen month followed by the current two-digit year, and paying
            // moved the order from BillMeLater to Open.
            Assert.Equal(new object[] { "05" + DateTime.Now.ToString("yy"), 60m, "Open" }, new[] { payment["ExpRoute"], payment["Amount"], payment["Status"] });
            Assert.Contains("<td>Lamp</td><td>2</td><td>$25.00</td><td>$50.00</td>", Mail(order));
        }

        [Fact]
        public void PayingThroughPayPalGoesToPayPalWithTheAmountAndReportsTheReturn()
        {
            var browser = new Browser();
            int customer;
            ModuleInfo shop;
            string seller = "seller" + Gateway.Number() + "@example.com";
            var account = Account(browser, out customer, out shop, "Gateway", "PAYPALSTD", "PayPalID", seller);
            int order = Order(customer, "BillMeLater", "ShippingTotal = 10");
            browser.Open(account.TabID);
            browser.ClickInRow(">" + order + "<", "Pay now");
            Assert.DoesNotContain("txtAccountNumber", browser.Html);
            browser.Click("Pay", "ddlState", "MA");
            // Visited lists every address the browser went through; exactly one must be the
            // /paypal redirect, and its query carries the seller, invoice and amount.
            var payPal = browser.Visited.Single(a => a.AbsolutePath == "/paypal").Query;
            Assert.Contains("business=" + seller.Replace("@", "%40"), payPal);
            Assert.Contains("invoice=" + order + "&", payPal);
            Assert.Contains("amount=60.00&", payPal);
            // Until the seller is approved the return reports no payment and the status stays
            // BillMeLater.
            Assert.Contains("The payment was not made.", browser.Html);
            Assert.Equal("BillMeLater", Site.Scalar("SELECT Status FROM StoreOrders WHERE OrderID = @p0", order));

            Gateway.Approve(seller);
            browser.ClickInRow(">" + order + "<", "Pay now");
            browser.Click("Pay", "ddlState", "MA");
            Assert.Contains("Thank you, your payment has been received.", browser.Html);
            Assert.Equal("Open", Site.Scalar("SELECT Status FROM StoreOrders WHERE OrderID = @p0", order));
            Assert.Contains("<td>Lamp</td><td>2</td><td>$25.00</td><td>$50.00</td>", Mail(order));
        }

        [Fact]
        public void ShippingAnAuthorisedOrderCapturesItsPaymentAndRecordsTheAnswer()
        {
            var browser = new Browser();
            int customer;
            ModuleInfo shop;
            var account = Account(browser, out customer, out shop, "Gateway", "MANUAL");
            // With AuthOnly the payment is only authorised; the capture is expected when the order
            // is marked Shipped.
            Site.Setting(account, "AuthOnly", true);
            int order = Order(customer, "BillMeLater");
            browser.Open(account.TabID);
            browser.ClickInRow(">" + order + "<", "Pay now");
            string card = Gateway.Approve(Gateway.Number());
            browser.Click("Pay", "txtAccountNumber", card);
            string authorisation;
            // Asks the authorizenet endpoint for an AUTH_ONLY on the same card and takes the fifth
            // ~-separated field of the answer; stored as the payment's AuthCode it is what the
            // capture on shipping refers to.
            using (var client = new WebClient())
                authorisation = client.UploadString(Gateway.Url + "authorizenet", "x_type=AUTH_ONLY&x_delim_char=~&x_card_num=" + card).Split('~')[4];
            Site.Id("UPDATE PaymentHistory SET AuthCode = @p1 WHERE OrderID = @p0 RETURNING PayHistID", order, authorisation);

            browser.ClickInRow(">" + order + "<", "Edit");
            browser.ClickInRow("ddlStatus", "Update", "ddlStatus", "Shipped");
            Assert.Equal("Shipped", Site.Scalar("SELECT Status FROM StoreOrders WHERE OrderID = @p0", order));
            // The capture answer is logged under PropertyName 'Transacion String' and found by a
            // LIKE on the authorisation code; the expected string quotes each ~-separated field.
            Assert.Equal("'1'~'1'~'1'~'This transaction has been approved.'~'" + authorisation + "'~'Y'~'" + authorisation.Substring(1) + "'",
                Site.Scalar("SELECT PropertyValue FROM EventLog WHERE PropertyName = 'Transacion String' AND PropertyValue LIKE @p0", "%" + authorisation + "%"));

            // A declined capture leaves the order open and says why; an unpaid bill-me-later order is shipped without one.
            int declined = Order(customer, "BillMeLater"), unpaid = Order(customer, "BillMeLater");
            browser.Open(account.TabID);
            browser.ClickInRow(">" + declined + "<", "Pay now");
            // This number was not approved, so the order has no authorisation for the capture to
            // use.
            browser.Click("Pay", "txtAccountNumber", Gateway.Number());
            browser.ClickInRow(">" + declined + "<", "Edit");
            browser.ClickInRow("ddlStatus", "Update", "ddlStatus", "Shipped");
            Assert.Equal("Open", Site.Scalar("SELECT Status FROM StoreOrders WHERE OrderID = @p0", declined));
            Assert.Contains("Refused: unknown authorization", browser.Html);
            browser.ClickInRow(">" + unpaid + "<", "Edit");
            browser.ClickInRow("ddlStatus", "Update", "ddlStatus", "Shipped");
            Assert.Equal("Shipped", Site.Scalar("SELECT Status FROM StoreOrders WHERE OrderID = @p0", unpaid));
            // No 'Order ID' event was logged for the unpaid order; count(*) comes back as a long,
            // hence 0L.
            Assert.Equal(0L, Site.Scalar("SELECT count(*) FROM EventLog WHERE PropertyName = 'Order ID' AND PropertyValue = @p0", unpaid.ToString()));
        }

        [Fact]
        public void TheInvoiceLinkWritesThePrintableInvoiceAsTheWholePage()
        {
            var browser = new Browser();
            int customer;
            ModuleInfo shop;
            var account = Account(browser, out customer, out shop, "ShowProductSKU", true);
            int order = Order(customer, "Open", "TaxTotal = 5");
            // The bill-to details come from this payment, not from the customer row, and its
            // amount is 55 = 50 + tax 5.
            Site.Id("INSERT INTO PaymentHistory (CustomerID, OrderID, Amount, NameOnCard, Address, City, State, Zip, Country) " +
                "VALUES (@p0, @p1, 55, 'Carla Cole', '9 Elm St', 'Salem', 'MA', '01970', 'US') RETURNING PayHistID", customer, order);
            Site.Id("UPDATE StoreOrders SET PayHistID = (SELECT max(PayHistID) FROM PaymentHistory WHERE OrderID = @p0) WHERE OrderID = @p0 RETURNING OrderID", order);
            browser.Open(account.TabID);
            // Finds the invoice link for this order on the page and opens it, turning &amp; back
            // into & since the href is HTML-encoded.
            browser.Open(Regex.Match(browser.Html, "href=\"([^\"]*MyAccountInvoice[^\"]*OrderID=" + order + ")\"").Groups[1].Value.Replace("&amp;", "&"));
            // StartsWith shows the invoice is the whole response, not wrapped in the site's page.
            Assert.StartsWith("<html><head><title>Invoice " + order + "</title>", browser.Html);
            Assert.Contains("Carla Cole<br />9 Elm St<br />Salem MA 01970<br />US", browser.Html);
            Assert.Contains("<td>Lamp</td><td>L-1</td><td>2</td><td>$25.00</td><td>$50.00</td>", browser.Html);
            Assert.Contains("<td>Tax</td><td>$5.00</td></tr><tr><td>Shipping</td><td>$0.00</td></tr><tr><td>Handling</td><td>$0.00</td></tr><tr><td>Total</td><td>$55.00</td>", browser.Html);

            var other = new Browser();
            Account(other, out customer, out shop);
            other.Open(browser.Address.PathAndQuery);
            // A second customer opening the same invoice address must not see the first order's
            // bill-to name.
            Assert.DoesNotContain("Carla Cole", other.Html);
        }

        [Fact]
        public void SettingsKeepEveryOption()
        {
            var shop = Site.AddShop();
            var account = Site.AddModule("Valvilio.MyAccount");
            var browser = new Browser();
            browser.Open(account.TabID, "&ctl=Settings&mid=" + account.ModuleID);
            Assert.Contains("<label>Sign-in address</label>", browser.Html);
            string[] boxes = { "chkShowPayNow", "chkShowWSField", "chkHideShipTo", "chkHideDownloadLink", "chkHideInvoiceLink" };
            // Posts the shop tab, theme, login address and every checkbox as "on", as a browser
            // sends a ticked box.
            browser.Submit("cmdUpdate", new[] { "ddlBuyNowPage", shop.TabID.ToString(), "ddlTheme", "orange", "txtCustomLoginURL", "/signin" }
                .Concat(boxes.SelectMany(b => new[] { b, "on" })).ToArray());
            browser.Open(account.TabID, "&ctl=Settings&mid=" + account.ModuleID);
            // After reloading, each list and text box must hold what was posted.
            Assert.Equal(new[] { shop.TabID.ToString(), "orange", "/signin" }, new[] { "ddlBuyNowPage", "ddlTheme", "txtCustomLoginURL" }.Select(browser.Value));
            Assert.All(boxes, b => Assert.Equal("on", browser.Value(b)));
        }
    }
}
