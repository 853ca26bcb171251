/*
 * Drives the product detail page end to end. Each test seeds products and related rows through
 * Site, creates a product page with its settings, opens it in a Browser and checks the page text
 * flattened by Text. Open can reuse a browser, so its sign-in and remembered product carry over,
 * and the caller can still read its raw Html or session afterwards. Steps within a test depend on
 * their order, since each one sees the cookies, session and rows the earlier steps left.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using DotNetNuke.Entities.Modules;
using Xunit;

namespace Valvilio.Tests
{
    public class ProductDetailTests
    {
        /// <summary>
        /// Reduces the page to plain text for Contains checks. The greedy Singleline match keeps
        /// everything from the content div to the last &lt;/form&gt;. Script blocks go first so
        /// their code never reaches the text. Every tag then becomes a space, entities are decoded,
        /// and whitespace runs shrink to one space, so "&lt;b&gt;Price:&lt;/b&gt;\n
        /// &lt;span&gt;$30.00&lt;/span&gt;" gives " Price: $30.00 ". Decoding comes after tag
        /// stripping, so encoded markup survives as text instead of being stripped as a tag.
        /// </summary>
        static string Text(Browser browser)
        {
            string content = Regex.Match(browser.Html, "<div class=\"content\">.*</form>", RegexOptions.Singleline).Value;
            return Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(content, "<script.*?</script>", "", RegexOptions.Singleline), "<[^>]*>", " ")),
                "\\s+", " ");
        }

        /// <summary>
        /// Without a browser this opens the product in a fresh, signed-out one. Passing a browser
        /// keeps its state and leaves its Html readable to the caller.
        /// </summary>
        static string Open(ModuleInfo page, int product, Browser browser = null)
        {
            browser = browser ?? new Browser();
            browser.Open(page.TabID, "&ProductID=" + product);
            return Text(browser);
        }

        [Fact]
        public void ShowsTheProductWithItsTabsCustomFieldsRelatedProductsReviewsAndDiscounts()
        {
            string name = "Hose " + Site.Tag();
            // In the column text, @p1 takes the first value after it, so the summary is "A green
            // hose". Tab 2 ("Staff") is limited to Administrators below, so its text must stay
            // hidden from this signed-out browser.
            int hose = Site.AddProduct(name, 30, "Summary = @p1, TabName1 = 'Details', Description = '20 metres', TabName2 = 'Staff', Description2 = 'Cost 12', " +
                "PriceUnits = 'each', QuantityOnHand = 5", "A green hose");
            int rake = Site.AddProduct("Rake " + Site.Tag(), 15, "QuantityOnHand = 0");
            // Two reviews rated 4 and 2 give the average of 3, and the discount covers quantities
            // 5 to 9 at 10. The custom field is inserted in a CTE, and its returned CustomFieldID
            // links the value '20 m' to the hose.
            Site.Table("INSERT INTO ProductTabRoles VALUES (@p0, 2, 'Administrators'); INSERT INTO RelatedProducts VALUES (@p0, @p1); " +
                "INSERT INTO ProductReviews (ProductID, Rate, NickName, Comments) VALUES (@p0, 4, 'Ann', 'Works'), (@p0, 2, 'Bob', 'Leaks'); " +
                "INSERT INTO QtyDiscounts (ProductID, QtyFrom, QtyTo, Discount) VALUES (@p0, 5, 9, 10); WITH f AS (INSERT INTO CustomFields (TabName, Label) " +
                "VALUES ('Specs', 'Length') RETURNING CustomFieldID) INSERT INTO ProductCustomFieldValues SELECT @p0, CustomFieldID, '20 m' FROM f", hose, rake);
            // After the empty first array come module settings as name/value pairs. Here they turn
            // on SKU, summary, reviews, discounts and the sold-out notice.
            var page = Site.AddProductPage(new object[0], "ShowPDSKU", true, "ShowPDSummary", true, "ShowReviews", true, "ShowDiscounts", true, "ShowSoldOutPD", true);

            var browser = new Browser();
            string text = Open(page, hose, browser);
            Assert.Contains(name + " ", text);
            // The SKU is the product name plus "-SKU", as AddProduct gives it. The summary and the
            // price with its "each" units follow it.
            Assert.Contains("SKU: " + name + "-SKU A green hose Price: $30.00 each", text);
            Assert.Contains("Details 20 metres", text);
            Assert.DoesNotContain("Cost 12", text);
            Assert.Contains("Specs Length: 20 m", text);
            Assert.Contains("Rake ", text);
            Assert.Contains("Customer reviews: 2 reviews", text);
            Assert.Contains("Average 3 stars", text);
            Assert.Contains("Quantity from Quantity to Discount 5 9 10 %", text);
            // The hose has 5 on hand, so it shows no notice. The rake has 0, so it shows "Sold
            // out" below.
            Assert.DoesNotContain("Sold out", text);
            // No picture is set, so the placeholder image is expected. This is checked in raw Html
            // because Text strips the tag.
            Assert.Contains("src=\"DesktopModules/Valvilio.BuyNow/images/no_picture_large.jpg\"", browser.Html);
            // Opening the page without ProductID in the same browser still shows the hose, so the
            // last product viewed is remembered for that browser. A new browser has nothing
            // remembered and gets the error text.
            browser.Open(page.TabID);
            Assert.Contains(name + " ", Text(browser));
            Assert.Contains("Sold out", Open(page, rake));
            var visitor = new Browser();
            visitor.Open(page.TabID);
            Assert.Contains("No ProductID Exists.", Text(visitor));
        }

        [Fact]
        public void PricesShowTheSaleMemberRoleAndVatInclusivePricesAsTheStoreSays()
        {
            // List price 30, sale 25, member 27.
            int product = Site.AddProduct("Lamp " + Site.Tag(), 30, "SalePrice = 25, MemberPrice = 27");
            var browser = new Browser();
            Assert.Contains("Price: $30.00 Sale price: $25.00 Member price: $27.00 Quantity", Open(Site.AddProductPage(new object[] { "EnableSalePrices", "True",
                "ValvilioMemberPricing", "ShowMemberPrice" }), product, browser));
            // The list price is marked for strike-through when a sale price shows.
            Assert.Contains("class=\"ValvilioPriceStrike\"", browser.Html);
            // With "true" in lower case, no sale price appears, so only the exact value "True"
            // turns sale prices on. No member price shows either, since this page sets no member
            // pricing.
            Assert.Contains("Price: $30.00 Quantity", Open(Site.AddProductPage(new object[] { "EnableSalePrices", "true" }), product));
            // At a 20% VAT rate, 30 × 1.2 = 36. Option 3 shows both prices, and option 1 below
            // shows only the inclusive one.
            Assert.Contains("Price: $30.00 ($36.00 incl. VAT) Quantity", Open(Site.AddProductPage(new object[] { "ValvilioTax", "EUVAT", "EUVATRate", "20",
                "EUVATPriceShowOption", "3" }), product));
            Assert.Contains("Price: $36.00 Quantity", Open(Site.AddProductPage(new object[] { "ValvilioTax", "EUVAT", "EUVATRate", "20", "EUVATPriceShowOption", "1" }), product));

            string role = "Gold" + Site.Tag(), member = "member-" + Site.Tag();
            Site.AddUser(member, role);
            Site.Table("INSERT INTO MemberPricing (ProductID, RoleName, MemberPriceLabel1, MemberPrice1) VALUES (@p0, @p1, 'Gold', 22)", product, role);
            var rolePage = Site.AddProductPage(new object[] { "ValvilioMemberPricing", "ShowMemberPriceByRole" });
            // A signed-out visitor belongs to no role, so they see only the list price.
            Assert.Contains("Price: $30.00 Quantity", Open(rolePage, product));
            browser = new Browser();
            browser.SignIn(member);
            string text = Open(rolePage, product, browser);
            // The role's price replaces the list price altogether for a member.
            Assert.Contains("Member price: $22.00 Quantity", text);
            Assert.DoesNotContain("$30.00", text);
            Site.Table("UPDATE MemberPricing SET MemberPriceLabel2 = 'Gold bulk', MemberPrice2 = 20 WHERE ProductID = @p0", product);
            // With a second label set, each label is shown with its own price.
            Assert.Contains("Gold $22.00 Gold bulk $20.00 Quantity", Open(rolePage, product, browser));
        }

        /// <summary>
        /// Returns the text inside the element whose id ends in lblQty, or "" when there is none.
        /// </summary>
        static string MiniCartQuantity(Browser browser)
        {
            return Regex.Match(browser.Html, "id=\"[^\"]*lblQty\">([^<]*)<").Groups[1].Value;
        }

        [Fact]
        public void AddToCartKeepsToTheOrderLimitsAndPutsTheProductIntoTheSessionCart()
        {
            string name = "Lamp " + Site.Tag();
            // MinOrderQty 2 and MaxOrderQty 10 are the limits the next clicks test against.
            int product = Site.AddProduct(name, 30, "Weight = 2.5, MinOrderQty = 2, MaxOrderQty = 10, QuantityOnHand = 50");
            var page = Site.AddProductPage(new object[0]);
            // The in-process browser is the one whose Session the tests read.
            var browser = new Browser(inProcess: true);
            browser.Open(page.TabID, "&ProductID=" + product);
            browser.Click("Add to cart", "txtQuantity", "1");
            Assert.Contains("The smallest quantity you can order is 2", Text(browser));
            browser.Click("Add to cart", "txtQuantity", "11");
            Assert.Contains("The largest quantity you can order is 10", Text(browser));
            // Neither rejected quantity (1 or 11) may create the session cart.
            Assert.Null(browser.Session("_ProductList"));
            browser.Click("Add to cart", "txtQuantity", "3");
            // An accepted add goes on to the Cart control.
            Assert.Contains("&ctl=Cart&mid=", browser.Address.Query);
            var cart = (DataTable)browser.Session("_ProductList");
            // The cart row holds decimals, and the SKU is the product name plus "-SKU".
            Assert.Equal(new object[] { product, 3m, 30m, name, name + "-SKU", 2.5m },
                new[] { "ProductID", "Quantity", "UnitCost", "ProductName", "ProductSKU", "Weight" }.Select(c => cart.Rows[0][c]));

            // With the built-in mini cart, adding stays on the product page. The second add of 2
            // raises the same row from 3 to 5 instead of adding a row.
            Site.Setting(page, "PDMiniCart", "ShowBuiltinMiniCart");
            browser.Open(page.TabID, "&ProductID=" + product);
            Assert.Equal("3", MiniCartQuantity(browser));
            browser.Click("Add to cart", "txtQuantity", "2");
            Assert.DoesNotContain("ctl=Cart", browser.Address.Query);
            Assert.Equal("5", MiniCartQuantity(browser));
            Assert.Equal(5m, ((DataTable)browser.Session("_ProductList")).Rows[0]["Quantity"]);
        }

        [Fact]
        public void SettingsLoadAndSaveEveryOption()
        {
            var page = Site.AddProductPage(new object[0]);
            var browser = new Browser();
            browser.Open(page.TabID, "&ctl=Settings&mid=" + page.ModuleID);
            // A tab width that is not a whole number must be refused.
            browser.Submit("cmdUpdate", "txtTabWidth", "wide");
            Assert.Contains("Enter a whole number.", browser.Html);
            string[] values = { "ddlPDTheme", "orange", "ddlBuyNowPage", page.TabID.ToString(), "txtTabWidth", "300", "txtPDLBLabel", "Gift wrap",
                "txtPDTBLabel", "Engraving", "txtIconHeight", "40", "rblPDMiniCart", "ShowBuiltinMiniCart", "rblImageGallery", "Zoom",
                "rblOrderAsIs", "ShowOrderAsIsByProduct" };
            string[] boxes = { "chkShowPDSKU", "chkShowReviews", "chkHideTabs", "chkShowDiscountsInTab", "chkHideSkuMatrix", "chkAutoPopulateEventDate", "chkShowShareBarPD" };
            // Each checkbox is posted checked as "on".
            browser.Submit("cmdUpdate", values.Concat(boxes.SelectMany(b => new[] { b, "on" })).ToArray());
            browser.Open(page.TabID, "&ctl=Settings&mid=" + page.ModuleID);
            Assert.Equal(Enumerable.Range(0, values.Length / 2).Select(i => values[2 * i + 1]), Enumerable.Range(0, values.Length / 2).Select(i => browser.Value(values[2 * i])));
            // A checked box shows as its field name being present. chkHidePrice was never posted,
            // so it must be absent.
            Assert.All(boxes, b => Assert.True(browser.Fields().ContainsKey(browser.Name(b)), b));
            Assert.False(browser.Fields().ContainsKey(browser.Name("chkHidePrice")));
        }

        [Fact]
        public void ShareBarMailsTheProductPageToTheAddressGiven()
        {
            string tag = Site.Tag();
            var page = Site.AddProductPage(new object[0], "ShowShareBarPD", true, "MailFromEmailAddress", "shop-" + tag + "@example.com");
            var browser = new Browser();
            browser.Open(page.TabID, "&ProductID=" + Site.AddProduct("Vase " + tag, 10));
            browser.Submit("btnProductEmailSend", "txtEmailTo", "friend-" + tag + "@example.com", "txtEmailMessage", "Look at <b>this</b>");
            // A signed-out visitor is sent to the login page instead of mailing.
            Assert.Contains("&ctl=Login?ReturnUrl=", browser.Address.Query);
            // Reads the mail files from VALVILIO_MAIL, or the default folder, and keeps only those
            // addressed to this test's friend. That way other tests' mails don't count.
            Func<string[]> mails = () => Directory.GetFiles(Environment.GetEnvironmentVariable("VALVILIO_MAIL") ?? "/tmp/valvilio-test-mail").Select(File.ReadAllText)
                .Where(m => m.Contains("To: friend-" + tag + "@example.com")).ToArray();
            Assert.Empty(mails());

            Site.AddUser("sharer-" + tag);
            // Signs in within the same browser, and the send is then repeated.
            browser.Submit("cmdLogin", "txtUsername", "sharer-" + tag, "txtPassword", "password");
            browser.Submit("btnProductEmailSend", "txtEmailTo", "friend-" + tag + "@example.com", "txtEmailMessage", "Look at <b>this</b>");
            // Single requires exactly one mail, so the first, signed-out attempt sent nothing.
            string mail = mails().Single();
            Assert.Contains("From: shop-" + tag + "@example.com", mail);
            // The message's markup arrives HTML-encoded in the mail.
            Assert.Contains("Look at &lt;b&gt;this&lt;/b&gt;", mail);
        }

        [Fact]
        public void VisitorsSignInToWriteAReviewThatThenShowsWithTheAverage()
        {
            string name = "Kettle " + Site.Tag(), user = "reviewer-" + Site.Tag();
            Site.AddUser(user);
            int product = Site.AddProduct(name, 40);
            // The existing rating of 1, together with the new 5, gives the average of 3 expected
            // at the end.
            Site.Table("INSERT INTO ProductReviews (ProductID, Rate, NickName, Comments) VALUES (@p0, 1, 'Bob', 'Slow')", product);
            var page = Site.AddProductPage(new object[0], "ShowReviews", true);
            var browser = new Browser();
            browser.Open(page.TabID, "&ProductID=" + product);
            browser.Click("Write a review");
            Assert.Contains("&ctl=Login?ReturnUrl=", browser.Address.Query);
            browser.Submit("cmdLogin", "txtUsername", user, "txtPassword", "password");
            // After login the browser returns to the product through ReturnUrl.
            Assert.Equal("?tabid=" + page.TabID + "&ProductID=" + product, browser.Address.Query);
            browser.Click("Write a review");
            Assert.Contains("&ctl=WriteReviews&mid=" + page.ModuleID, browser.Address.Query);
            Assert.Contains(">" + name + "<", browser.Html);
            Assert.Contains("no_picture_large.jpg", browser.Html);
            // Submitting the empty form must show both required-field messages.
            browser.Submit("IbSubmitReview");
            Assert.Contains("Enter a nickname.", browser.Html);
            Assert.Contains("Enter your comments.", browser.Html);
            // Sets the star rating through a raised postback event, since it has no plain text
            // field.
            browser.Raise("Rating1", "5");
            browser.Submit("IbSubmitReview", "txtNickName", "Cara", "txtComments", "Boils fast");
            // The stored review records the signed-in user in DNNUserName alongside the nickname
            // and rate.
            Assert.Equal(new object[] { "Cara", user, "Boils fast", 5 }, Site.Table("SELECT NickName, DNNUserName, Comments, Rate FROM ProductReviews " +
                "WHERE ProductID = @p0 AND NickName = 'Cara'", product).Rows[0].ItemArray);
            string text = Text(browser);
            Assert.Contains("Cara: 5/5 Boils fast", text);
            Assert.Contains("Customer reviews: 2 reviews", text);
            Assert.Contains("Average 3 stars", text);
        }
    }
}
