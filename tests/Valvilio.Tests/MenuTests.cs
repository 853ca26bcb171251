/*
 * Tests the category and manufacturer menus and the quick order settings. CategoryMenuTests builds
 * a small catalogue tree per test with Catalogue, and Menu places a menu pointing at it. The tests
 * then expand branches by clicking expand images by their alt text, follow category links, and
 * read the address the browser lands on. ManufacturerMenuTests checks that choosing a manufacturer
 * puts its product ids into the session and sends the shopper to the shop page. Each settings test
 * saves values through its settings page and reads them back from a fresh load.
 */
using System.Linq;
using System.Text.RegularExpressions;
using DotNetNuke.Entities.Modules;
using Xunit;

namespace Valvilio.Tests
{
    public class CategoryMenuTests
    {
        /// <summary>A catalogue (a BuyNow module on its own page) with Shoes (Boots with Winter boots; Sandals,
        /// which has an SEO address) and Hats; returns the catalogue and the category ids by name.</summary>
        static ModuleInfo Catalogue(out int boots, out int sandals)
        {
            // Categories belong to this catalogue through its TabModuleID.
            var shop = Site.AddModule("Valvilio.BuyNow");
            string insert = "INSERT INTO Categories (TabModuleID, ParentID, CategoryName, CatSEOURL) VALUES (@p0, @p1, @p2, @p3) RETURNING CategoryID";
            // ParentID 0 makes a root category.
            int shoes = Site.Id(insert, shop.TabModuleID, 0, "Shoes", "");
            Site.Id(insert, shop.TabModuleID, 0, "Hats", "");
            boots = Site.Id(insert, shop.TabModuleID, shoes, "Boots", "");
            // Only Sandals gets SEO text; the others have an empty one.
            sandals = Site.Id(insert, shop.TabModuleID, shoes, "Sandals", "sandals");
            Site.Id(insert, shop.TabModuleID, boots, "Winter boots", "");
            return shop;
        }

        static ModuleInfo Menu(ModuleInfo shop, string startOption = null)
        {
            var menu = Site.AddModule("Valvilio.CategoryMenu");
            Site.Setting(menu, "CatBuyNowPage", shop.TabID);
            // Without a start option no CatMenuSetup setting is written at all.
            if (startOption != null)
                Site.Setting(menu, "CatMenuSetup", startOption);
            return menu;
        }

        [Fact]
        public void TreeShowsRootsLoadsABranchOnOpeningAndSendsTheChoiceToTheShopPage()
        {
            int boots, sandals;
            var shop = Catalogue(out boots, out sandals);
            var browser = new Browser();
            browser.Open(Menu(shop).TabID);
            Assert.Contains(">Hats</a>", browser.Html);
            // Only roots with children get an expand image, so Hats has none.
            Assert.Contains("alt=\"Expand Shoes\"", browser.Html);
            Assert.DoesNotContain("alt=\"Expand Hats\"", browser.Html);
            // Children are not rendered until their branch is opened.
            Assert.DoesNotContain("Boots", browser.Html);

            browser.Click("Expand Shoes");
            Assert.Contains(">Boots</a>", browser.Html);
            Assert.Contains(">Sandals</a>", browser.Html);
            // Expanding loads one level only, so the grandchild stays hidden.
            Assert.DoesNotContain("Winter boots", browser.Html);

            browser.Click("Boots");
            // The link goes to the shop page with the category id and nothing else, since Boots
            // has no SEO text.
            Assert.Equal("?tabid=" + shop.TabID + "&categoryid=" + boots, browser.Address.Query);
        }

        [Fact]
        public void ChosenPathIsRestoredOnTheNextVisitAndAnSeoAddressGoesAlong()
        {
            int boots, sandals;
            var shop = Catalogue(out boots, out sandals);
            var menu = Menu(shop);
            var browser = new Browser();
            browser.Open(menu.TabID);
            browser.Click("Expand Shoes");
            browser.Click("Expand Boots");
            browser.Click("Winter boots");
            // A fresh visit in the same browser reopens the chosen path, with Shoes and Boots
            // expanded.
            browser.Open(menu.TabID);
            Assert.Contains(">Winter boots</a>", browser.Html);
            Assert.Contains("alt=\"Collapse Boots\"", browser.Html);
            // Once the chosen category is deleted, the next visit still renders and shows Boots.
            Site.Table("DELETE FROM Categories WHERE CategoryName = 'Winter boots' AND TabModuleID = @p0", shop.TabModuleID);
            browser.Open(menu.TabID);
            Assert.Contains(">Boots</a>", browser.Html);

            browser.Click("Sandals");
            // The SEO text follows the category id as a bare query item.
            Assert.Equal("?tabid=" + shop.TabID + "&categoryid=" + sandals + "&sandals", browser.Address.Query);
        }

        [Fact]
        public void WithoutAShopPageTheMenuStaysAndShowsTheCatalogueOfItsOwnPage()
        {
            int boots, sandals;
            var shop = Catalogue(out boots, out sandals);
            // The menu shares the catalogue's page and has no CatBuyNowPage.
            var menu = Site.AddModule("Valvilio.CategoryMenu", shop.TabID);
            var browser = new Browser();
            browser.Open(menu.TabID);
            browser.Click("Expand Shoes");
            browser.Click("Boots");
            // Boots stays on the page without a category id in the address, yet its branch is
            // open.
            Assert.Equal("?tabid=" + shop.TabID, browser.Address.Query);
            Assert.Contains(">Winter boots</a>", browser.Html);
            browser.Click("Sandals");
            // A category with SEO text still links with its id and SEO text.
            Assert.Equal("?tabid=" + shop.TabID + "&categoryid=" + sandals + "&sandals", browser.Address.Query);
        }

        [Fact]
        public void StartOptionExpandsNothingTheFirstRootOrEveryRoot()
        {
            int boots, sandals;
            var shop = Catalogue(out boots, out sandals);
            // Caps goes under Hats, so it shows only when Hats is expanded.
            Site.Id("INSERT INTO Categories (TabModuleID, ParentID, CategoryName) VALUES (@p0, (SELECT CategoryID FROM Categories " +
                "WHERE CategoryName = 'Hats' AND TabModuleID = @p0), 'Caps') RETURNING CategoryID", shop.TabModuleID);
            var browser = new Browser();
            browser.Open(Menu(shop, "CollapseAll").TabID);
            Assert.DoesNotContain("Caps", browser.Html);
            Assert.DoesNotContain("Boots", browser.Html);
            // ExpandFirst opens Hats but not Shoes, even though Shoes was inserted first.
            browser.Open(Menu(shop, "ExpandFirst").TabID);
            Assert.Contains(">Caps</a>", browser.Html);
            Assert.DoesNotContain("Boots", browser.Html);
            // ExpandAll opens every root one level deep, so Boots shows and Winter boots does not.
            browser.Open(Menu(shop, "ExpandAll").TabID);
            Assert.Contains(">Caps</a>", browser.Html);
            Assert.Contains(">Boots</a>", browser.Html);
            Assert.DoesNotContain("Winter boots", browser.Html);
        }

        [Fact]
        public void ACategoryLimitedToARoleShowsOnlyToItsHolders()
        {
            int boots, sandals;
            var shop = Catalogue(out boots, out sandals);
            int wholesale = Site.Id("INSERT INTO Categories (TabModuleID, CategoryName) VALUES (@p0, 'Wholesale') RETURNING CategoryID", shop.TabModuleID);
            // Wholesale is tied to the Traders role through CategoryRoles.
            Site.Id("INSERT INTO CategoryRoles (CategoryID, RoleID) VALUES (@p0, @p1) RETURNING CategoryID", wholesale, Site.Role("Traders"));
            Site.AddUser("trader", "Traders");
            Site.AddUser("shopper");
            var menu = Menu(shop);
            var browser = new Browser();
            browser.Open(menu.TabID);
            Assert.DoesNotContain("Wholesale", browser.Html);
            browser.SignIn("shopper");
            browser.Open(menu.TabID);
            // Signing in without the role is not enough.
            Assert.DoesNotContain("Wholesale", browser.Html);
            // A new browser gives the trader a session of their own.
            browser = new Browser();
            browser.SignIn("trader");
            browser.Open(menu.TabID);
            Assert.Contains(">Wholesale</a>", browser.Html);
        }

        [Fact]
        public void SettingsLoadAndSaveShopPageStartOptionAndImages()
        {
            var menu = Site.AddModule("Valvilio.CategoryMenu");
            var shop = Site.AddModule("Valvilio.BuyNow");
            var browser = new Browser();
            browser.Open(menu.TabID, "&ctl=Settings&mid=" + menu.ModuleID);
            // With nothing saved, the shop page list shows the "<None Specified>" entry.
            Assert.Equal("<None Specified>", browser.Value("ddlBuyNowPage"));
            browser.Submit("cmdUpdate", "ddlBuyNowPage", shop.TabID.ToString(), "rblCatMenuSetup", "ExpandAll", "rblCatMenuImage", "NoImage");
            browser.Open(menu.TabID, "&ctl=Settings&mid=" + menu.ModuleID);
            Assert.Equal(new[] { shop.TabID.ToString(), "ExpandAll", "NoImage" },
                new[] { "ddlBuyNowPage", "rblCatMenuSetup", "rblCatMenuImage" }.Select(browser.Value));
        }
    }

    public class ManufacturerMenuTests
    {
        [Fact]
        public void ManufacturersWithProductsShowAndChoosingOneFiltersTheShopByItsProducts()
        {
            // Random suffixes keep the names unique. Only acme gets products.
            string acme = "Acme " + System.Guid.NewGuid().ToString("N"), idle = "Idle " + System.Guid.NewGuid().ToString("N");
            Site.Id("INSERT INTO Manufacturers (ManufacturerName) VALUES (@p0), (@p1) RETURNING ManufacturerID", acme, idle);
            int first = Site.Id("INSERT INTO Products (ModelNumber, Manufacturer) VALUES ('A1', @p0) RETURNING ProductID", acme);
            int second = Site.Id("INSERT INTO Products (ModelNumber, Manufacturer) VALUES ('A2', @p0) RETURNING ProductID", acme);
            var shop = Site.AddModule("Valvilio.BuyNow");
            var menu = Site.AddModule("Valvilio.ManufacturerMenu");
            Site.Setting(menu, "ManufacturerBuyNowPage", shop.TabID);

            var browser = new Browser(inProcess: true);
            browser.Open(menu.TabID);
            // A manufacturer with no products is left out.
            Assert.DoesNotContain(idle, browser.Html);
            browser.Click(acme);
            // The session gets the manufacturer's product ids as a comma list.
            Assert.Equal(first + "," + second, browser.Session("SearchPID"));
            // The address carries the manufacturer name, unescaped here before comparing.
            Assert.Equal("?tabid=" + shop.TabID + "&manid=" + acme, System.Uri.UnescapeDataString(browser.Address.Query));

            // The setting is set to the placeholder text shown when no page is chosen.
            Site.Setting(menu, "ManufacturerBuyNowPage", "<None Specified>");
            browser = new Browser(inProcess: true);
            browser.Open(menu.TabID);
            browser.Click(acme);
            // The product ids still reach the session without a shop page.
            Assert.Equal(first + "," + second, browser.Session("SearchPID"));
        }

        [Fact]
        public void SettingsLoadAndSaveTheShopPage()
        {
            var menu = Site.AddModule("Valvilio.ManufacturerMenu");
            var browser = new Browser();
            browser.Open(menu.TabID, "&ctl=Settings&mid=" + menu.ModuleID);
            browser.Submit("cmdUpdate", "ddlBuyNowPage", menu.TabID.ToString());
            browser.Open(menu.TabID, "&ctl=Settings&mid=" + menu.ModuleID);
            Assert.Equal(menu.TabID.ToString(), browser.Value("ddlBuyNowPage"));
        }
    }

    public class QuickOrderSettingsTests
    {
        [Fact]
        public void SettingsLoadAndSaveThePageAndThePriceAndTotalOptions()
        {
            var module = Site.AddModule("Valvilio.QuickOrderEntry");
            var browser = new Browser();
            browser.Open(module.TabID);
            // The settings page is reached through the link on the module's own page, with &amp;
            // decoded.
            browser.Open(Regex.Match(browser.Html, "href=\"([^\"]*ctl=Settings[^\"]*)\"").Groups[1].Value.Replace("&amp;", "&"));
            browser.Submit("cmdUpdate", "ddlBuyNowPage", module.TabID.ToString(), "chkShowQOEPrice", "on");
            browser.Open(module.TabID, "&ctl=Settings&mid=" + module.ModuleID);
            Assert.Equal(module.TabID.ToString(), browser.Value("ddlBuyNowPage"));
            // An unchecked box is not posted, so only the checked price option appears among the
            // fields.
            Assert.True(browser.Fields().ContainsKey(browser.Name("chkShowQOEPrice")));
            Assert.False(browser.Fields().ContainsKey(browser.Name("chkShowQOETotal")));

            var gone = Site.AddModule("Valvilio.BuyNow");
            Site.Setting(module, "QOEBuyNowPage", gone.TabID);
            // The saved shop page is marked deleted, and the settings page must still load with
            // the price option kept.
            Site.Table("UPDATE Tabs SET IsDeleted = true WHERE TabID = @p0", gone.TabID);
            browser.Open(module.TabID, "&ctl=Settings&mid=" + module.ModuleID);
            Assert.True(browser.Fields().ContainsKey(browser.Name("chkShowQOEPrice")));
        }
    }
}
