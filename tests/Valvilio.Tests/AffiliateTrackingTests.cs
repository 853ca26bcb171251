/*
 * Exercises the affiliate tracking module end to end: its settings page, capturing an affiliate
 * code from the query string into the session, and handling signed ClickBank sale notices. Each
 * test adds a fresh module on its own page through Site and drives it with a Browser. It then
 * checks the rendered fields, the session or the database rows. ClickBankSale is the one shared
 * path for making a sale, and a caller can spoil its signature by passing another key. The
 * ClickBank tests differ only in the products set up beforehand and in what they query afterwards.
 */
using System;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DotNetNuke.Entities.Modules;
using Xunit;

namespace Valvilio.Tests
{
    public class AffiliateTrackingTests
    {
        [Fact]
        public void SettingsPageStoresTheDefaultThenTheParameterNameOfThatTabModule()
        {
            var module = Site.AddModule("Valvilio.AffiliateTracking");
            var browser = new Browser();
            // ctl=Settings with mid picks the settings view of this module on its page.
            string settings = "&ctl=Settings&mid=" + module.ModuleID;

            browser.Open(module.TabID, settings);
            Assert.Equal("AffiliateId", browser.Value("txtAffiliateIdName"));
            // Opening the settings page is enough to write the default into TabModuleSettings, so
            // the default is a stored value and not only a display fallback.
            Assert.Equal("AffiliateId", Site.Scalar("SELECT SettingValue FROM TabModuleSettings WHERE TabModuleID = @p0", module.TabModuleID));

            browser.Submit("cmdUpdate", "txtAffiliateIdName", "ref");
            browser.Open(module.TabID, settings);
            Assert.Equal("ref", browser.Value("txtAffiliateIdName"));

            // An empty name is saved and shown as empty; it does not fall back to AffiliateId.
            browser.Submit("cmdUpdate", "txtAffiliateIdName", "");
            browser.Open(module.TabID, settings);
            Assert.Equal("", browser.Value("txtAffiliateIdName"));
        }

        [Fact]
        public void CaptureKeepsTheLatestAffiliateCodeUnderTheSessionKeyAffiliateId()
        {
            var module = Site.AddModule("Valvilio.AffiliateTracking");
            // The name is written straight into the tab module settings, so capture on the next
            // request looks for the ref parameter.
            new ModuleController().UpdateTabModuleSetting(module.TabModuleID, "AffiliateIdName", "ref");
            var browser = new Browser(inProcess: true);
            browser.Open(module.TabID, "&ref=abc");
            Assert.Equal("abc", browser.Session("AffiliateId"));
            // With both parameters present, the configured name wins: ref=xyz replaces abc and
            // AffiliateId=other is ignored.
            browser.Open(module.TabID, "&ref=xyz&AffiliateId=other");
            Assert.Equal("xyz", browser.Session("AffiliateId"));
            // A request with no affiliate parameter leaves the last captured code in the session.
            browser.Open(module.TabID);
            Assert.Equal("xyz", browser.Session("AffiliateId"));

            // A new browser starts with an empty session. The new module has no saved name, so it
            // reads the default AffiliateId parameter and ignores ref=abc.
            browser = new Browser(inProcess: true);
            browser.Open(Site.AddModule("Valvilio.AffiliateTracking").TabID, "&AffiliateId=def&ref=abc");
            Assert.Equal("def", browser.Session("AffiliateId"));
        }

        /// <summary>ClickBank's notice, signed with the secret key (by default the module's), of a sale of the product
        /// with that SKU to the customer of that e-mail.</summary>
        static ModuleInfo ClickBankSale(string sku, string email, string key = "SECRET7")
        {
            var module = Site.AddModule("Valvilio.AffiliateTracking");
            // The module's key is always SECRET7, so only the key argument decides whether the
            // signature matches.
            Site.Setting(module, "ClickBankSecretKey", "SECRET7");
            // Flat name/value pairs, with the SKU feeding both the receipt and the item fields so
            // each sale gets its own TransID.
            var fields = new[] { "ccustname", "Jo Smith", "ccuststate", "CA", "ccustcc", "US", "ccustemail", email, "ctransamount", "19.95",
                "ctranspaymentmethod", "VISA", "ctransreceipt", "R-" + sku, "ctransaffiliate", "aff7", "cprodtitle", "Guide", "cproditem", sku };
            // Values are taken in ordinal order of their names, each followed by a bar: ccustcc,
            // ccustemail, ccustname, ccuststate, cproditem, cprodtitle, ctransaffiliate,
            // ctransamount, ctranspaymentmethod, ctransreceipt. This gives "US|email|Jo
            // Smith|CA|sku|Guide|aff7|19.95|VISA|R-sku|".
            string pop = string.Concat(Enumerable.Range(0, fields.Length / 2).OrderBy(i => fields[2 * i], StringComparer.Ordinal).Select(i => fields[2 * i + 1] + "|"));
            // SHA-1 over the UTF-8 bytes of the joined values with the key appended, written as
            // uppercase hex without dashes and cut to its first eight characters.
            string verify = BitConverter.ToString(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(pop + key))).Replace("-", "").Substring(0, 8);
            // cverify goes last, after the signed fields.
            new Browser().Post("Default.aspx?tabid=" + module.TabID, fields.Concat(new[] { "cverify", verify }).ToArray());
            return module;
        }

        [Fact]
        public void ClickBankSaleRecordsCustomerPaymentOrderAndLineOnceAndMakesTheUser()
        {
            int role = Site.Role("ClickBank buyers");
            // AddDnnRole and RoleExpireDays are comma lists ending in a comma, paired by position,
            // so this product grants the role for 30 days.
            Site.Scalar("INSERT INTO Products (ModelNumber, AddDnnRole, RoleExpireDays) VALUES ('CB-1', @p0, '30,')", role + ",");
            var module = ClickBankSale("CB-1", "smith@example.com");

            var customer = Site.Table("SELECT * FROM Customers WHERE Email = 'smith@example.com'");
            Assert.Single(customer.Rows);
            // The single ccustname value "Jo Smith" is split at the space into first and last
            // names.
            Assert.Equal(new object[] { "Jo", "Smith" }, new[] { "FirstName", "LastName" }.Select(c => customer.Rows[0][c]));
            var payment = Site.Table("SELECT * FROM PaymentHistory WHERE TransID = 'R-CB-1'");
            Assert.Single(payment.Rows);
            Assert.Equal(customer.Rows[0]["CustomerID"], payment.Rows[0]["CustomerID"]);
            // The text amount "19.95" comes back as a decimal.
            Assert.Equal(19.95m, payment.Rows[0]["Amount"]);
            var order = Site.Table("SELECT o.*, d.ProductName FROM StoreOrders o JOIN StoreOrderDetails d ON d.OrderID = o.OrderID WHERE d.ProductSKU = 'CB-1'");
            Assert.Single(order.Rows);
            // The order is Open and carries ctransaffiliate as its affiliate. Its shipping name,
            // state and country come from the customer fields, and its line takes its name from
            // cprodtitle.
            Assert.Equal(new object[] { "Open", "aff7", "Jo Smith", "CA", "US", "Guide" },
                new[] { "Status", "AffiliateId", "ShipFirstName", "ShipState", "ShipCountry", "ProductName" }.Select(c => order.Rows[0][c]));
            // The third column compares the stored password with the unsalted SHA-256 hex of
            // "password", and the assertion expects false.
            var user = Site.Table("SELECT r.RoleID, r.ExpiryDate::date - current_date, u.Password = encode(sha256('password'), 'hex') " +
                "FROM Users u JOIN UserRoles r ON r.UserID = u.UserID WHERE u.Username = 'smith@example.com'").Rows[0];
            // The expiry date less today is the 30 days from RoleExpireDays.
            Assert.Equal(new object[] { role, 30, false }, user.ItemArray);
            // Two event log rows are expected: one holding the customer name and one holding the
            // posted page address.
            Assert.Equal(2L, Site.Scalar("SELECT count(*) FROM EventLog WHERE PropertyValue IN ('Jo Smith', @p0)", "/Default.aspx?tabid=" + module.TabID));
        }

        [Fact]
        public void ClickBankNoticeWithoutTheRightSignatureRecordsNothingAndAnUnknownSkuGivesNoRole()
        {
            // Signed with OTHER while the module expects SECRET7, so the notice must not create a
            // customer or a user.
            ClickBankSale("CB-3", "forged@example.com", "OTHER");
            Assert.Equal(0L, Site.Scalar("SELECT count(*) FROM Customers WHERE Email = 'forged@example.com'"));
            Assert.Null(Site.Scalar("SELECT UserID FROM Users WHERE Username = 'forged@example.com'"));

            // A correctly signed sale of a SKU with no Products row still makes the user but gives
            // it no role.
            ClickBankSale("NO-SUCH-SKU", "unknown@example.com");
            Assert.Equal(0L, Site.Scalar("SELECT count(*) FROM UserRoles r JOIN Users u ON u.UserID = r.UserID WHERE u.Username = 'unknown@example.com'"));
            Assert.NotNull(Site.Scalar("SELECT UserID FROM Users WHERE Username = 'unknown@example.com'"));
        }

        [Fact]
        public void ClickBankBuyerGetsEveryRoleOfTheProductsCommaListForTheDaysAtItsPlace()
        {
            int first = Site.Role("Members"), second = Site.Role("Gold");
            // Worked example: roles "first,second," with days "30,60," give the first role 30 days
            // and the second 60.
            Site.Scalar("INSERT INTO Products (ModelNumber, AddDnnRole, RoleExpireDays) VALUES ('CB-2', @p0, '30,60,')", first + "," + second + ",");
            ClickBankSale("CB-2", "jones@example.com");
            Assert.Equal(new[] { first + ":30", second + ":60" }, Site.Table("SELECT r.RoleID || ':' || (r.ExpiryDate::date - current_date) FROM Users u " +
                "JOIN UserRoles r ON r.UserID = u.UserID WHERE u.Username = 'jones@example.com' ORDER BY r.RoleID").Rows.Cast<DataRow>().Select(r => r[0]));
        }
    }
}
