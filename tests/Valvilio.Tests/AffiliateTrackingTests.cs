using System;
using System.Data;
using System.Linq;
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
            string settings = "&ctl=Settings&mid=" + module.ModuleID;

            browser.Open(module.TabID, settings);
            Assert.Equal("AffiliateId", browser.Value("txtAffiliateIdName"));
            Assert.Equal("AffiliateId", Site.Scalar("SELECT SettingValue FROM TabModuleSettings WHERE TabModuleID = @p0", module.TabModuleID));

            browser.Submit("cmdUpdate", "txtAffiliateIdName", "ref");
            browser.Open(module.TabID, settings);
            Assert.Equal("ref", browser.Value("txtAffiliateIdName"));

            browser.Submit("cmdUpdate", "txtAffiliateIdName", "");
            browser.Open(module.TabID, settings);
            Assert.Equal("", browser.Value("txtAffiliateIdName"));
        }

        [Fact]
        public void CaptureKeepsTheLatestAffiliateCodeUnderTheSessionKeyAffiliateId()
        {
            var module = Site.AddModule("Valvilio.AffiliateTracking");
            new ModuleController().UpdateTabModuleSetting(module.TabModuleID, "AffiliateIdName", "ref");
            var browser = new Browser(inProcess: true);
            browser.Open(module.TabID, "&ref=abc");
            Assert.Equal("abc", browser.Session("AffiliateId"));
            browser.Open(module.TabID, "&ref=xyz&AffiliateId=other");
            Assert.Equal("xyz", browser.Session("AffiliateId"));
            browser.Open(module.TabID);
            Assert.Equal("xyz", browser.Session("AffiliateId"));

            browser = new Browser(inProcess: true);
            browser.Open(Site.AddModule("Valvilio.AffiliateTracking").TabID, "&AffiliateId=def&ref=abc");
            Assert.Equal("def", browser.Session("AffiliateId"));
        }

        /// <summary>ClickBank's notice of a sale of the product with that SKU to the customer of that e-mail.</summary>
        static ModuleInfo ClickBankSale(string sku, string email)
        {
            var module = Site.AddModule("Valvilio.AffiliateTracking");
            new Browser().Post("Default.aspx?tabid=" + module.TabID, "ccustname", "Smith", "ccuststate", "CA", "ccustcc", "US", "ccustemail", email,
                "ctransamount", "19.95", "ctranspaymentmethod", "VISA", "ctransreceipt", "R-" + sku, "ctransaffiliate", "aff7",
                "cprodtitle", "Guide", "cproditem", sku);
            return module;
        }

        [Fact]
        public void ClickBankSaleRecordsCustomerPaymentOrderAndLineOnceAndMakesTheUser()
        {
            int role = Site.Role("ClickBank buyers");
            Site.Scalar("INSERT INTO Products (ModelNumber, AddDnnRole, RoleExpireDays) VALUES ('CB-1', @p0, '30,')", role + ",");
            var module = ClickBankSale("CB-1", "smith@example.com");

            var customer = Site.Table("SELECT * FROM Customers WHERE Email = 'smith@example.com'");
            Assert.Single(customer.Rows);
            Assert.Equal("Smith", customer.Rows[0]["LastName"]);
            var payment = Site.Table("SELECT * FROM PaymentHistory WHERE TransID = 'R-CB-1'");
            Assert.Single(payment.Rows);
            Assert.Equal(customer.Rows[0]["CustomerID"], payment.Rows[0]["CustomerID"]);
            Assert.Equal(19.95m, payment.Rows[0]["Amount"]);
            var order = Site.Table("SELECT o.*, d.ProductName FROM StoreOrders o JOIN StoreOrderDetails d ON d.OrderID = o.OrderID WHERE d.ProductSKU = 'CB-1'");
            Assert.Single(order.Rows);
            Assert.Equal(new object[] { "Open", "aff7", "Smith", "CA", "US", "Guide" },
                new[] { "Status", "AffiliateId", "ShipFirstName", "ShipState", "ShipCountry", "ProductName" }.Select(c => order.Rows[0][c]));
            Assert.Equal(role, Site.Scalar("SELECT r.RoleID FROM Users u JOIN UserRoles r ON r.UserID = u.UserID WHERE u.Username = 'smith@example.com'"));
            Assert.Equal(2L, Site.Scalar("SELECT count(*) FROM EventLog WHERE PropertyValue IN ('Smith', @p0)", "/Default.aspx?tabid=" + module.TabID));
        }

        [Fact]
        public void ClickBankBuyerGetsEveryRoleOfTheProductsCommaList()
        {
            int first = Site.Role("Members"), second = Site.Role("Gold");
            Site.Scalar("INSERT INTO Products (ModelNumber, AddDnnRole, RoleExpireDays) VALUES ('CB-2', @p0, '30,60,')", first + "," + second + ",");
            ClickBankSale("CB-2", "jones@example.com");
            Assert.Equal(new[] { first, second }, Site.Table("SELECT r.RoleID FROM Users u JOIN UserRoles r ON r.UserID = u.UserID " +
                "WHERE u.Username = 'jones@example.com' ORDER BY r.RoleID").Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])));
        }
    }
}
