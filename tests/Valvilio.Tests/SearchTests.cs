/*
 * Checks the search module. It stores the matching product ids in the session under SearchPID and
 * redirects to the shop page named by SearchBuyNowPage. Shop builds three products in two
 * categories, one of them limited to a role, with two search keys per product. SearchBox adds a
 * search module pointing at that shop, with further settings passed as name and value pairs. The
 * tests cover the single-row box and its options and pop-up messages, the multi-row box with its
 * lists, keyword and sorts, and the settings page.
 */
using System;
using System.Linq;
using DotNetNuke.Entities.Modules;
using Xunit;

namespace Valvilio.Tests
{
    public class SearchTests
    {
        /// <summary>A shop whose catalogue has the categories Shoes and Hats (Hats limited to the role Milliners),
        /// with the products Red shoes, O'Brien boots (Shoes) and Blue hat (Hats) and their search keys.</summary>
        static ModuleInfo Shop(out int[] products, out int shoes)
        {
            var shop = Site.AddShop();
            // Categories belong to the shop through its TabModuleID.
            shoes = Site.Id("INSERT INTO Categories (TabModuleID, CategoryName) VALUES (@p0, 'Shoes') RETURNING CategoryID", shop.TabModuleID);
            int hats = Site.Id("INSERT INTO Categories (TabModuleID, CategoryName) VALUES (@p0, 'Hats') RETURNING CategoryID", shop.TabModuleID);
            Site.Id("INSERT INTO CategoryRoles (CategoryID, RoleID) VALUES (@p0, @p1) RETURNING CategoryID", hats, Site.Role("Milliners"));
            products = new[]
            {
                Site.AddProduct("Red shoes", 49.9m, "CategoryID = @p1", shoes),
                Site.AddProduct("O'Brien boots", 80, "CategoryID = @p1", shoes),
                Site.AddProduct("Blue hat", 15, "CategoryID = @p1", hats)
            };
            // Each product gets one row of two keys, a colour and then a material, matching the
            // values of the DD1 and DD2 lists below.
            foreach (var keys in products.Zip(new[] { "Red,Leather", "Brown,Leather", "Blue,Wool" }, (p, k) => new { p, k = k.Split(',') }))
                Site.Id("INSERT INTO SearchModuleKeys VALUES (@p0, @p1, @p2) RETURNING ProductID", keys.p, keys.k[0], keys.k[1]);
            return shop;
        }

        static ModuleInfo SearchBox(ModuleInfo shop, params object[] namesAndValues)
        {
            var search = Site.AddModule("Valvilio.Search");
            Site.Setting(search, "SearchBuyNowPage", shop.TabID);
            // Names sit at even indexes with each value right after, so the array must hold an
            // even count.
            for (int i = 0; i < namesAndValues.Length; i += 2)
                Site.Setting(search, (string)namesAndValues[i], namesAndValues[i + 1]);
            return search;
        }

        [Fact]
        public void SingleRowSearchFindsByKeywordAndRoleAndSendsTheIdsToTheShop()
        {
            int[] products;
            int shoes;
            var shop = Shop(out products, out shoes);
            var search = SearchBox(shop);
            Site.AddUser("milliner", "Milliners");
            var browser = new Browser(inProcess: true);
            browser.Open(search.TabID);
            // Without a license key the box shows the request notice, yet it still searches.
            Assert.Contains("To request a license key", browser.Html);
            // An anonymous search for "o" finds O'Brien boots and Red shoes but not Blue hat, and
            // lands on the shop tab.
            browser.Submit("ibSearchSL", "txtSearchSingleLayout", "o");
            Assert.Equal("?tabid=" + shop.TabID, browser.Address.Query);
            Assert.Equal(products[1] + "," + products[0], browser.Session("SearchPID"));
            // SearchModuleSort is set to "SearchModule" alongside the ids.
            Assert.Equal("SearchModule", browser.Session("SearchModuleSort"));

            browser.SignIn("milliner");
            // For the milliner, option 0 with "h" finds Blue hat and Red shoes, option 1 with "h"
            // finds only Red shoes, and option 2 with no text finds only Blue hat.
            foreach (var option in new[] { new[] { "0", "h", products[2] + "," + products[0] }, new[] { "1", "h", products[0].ToString() },
                new[] { "2", "", products[2].ToString() } })
            {
                // The page is reopened each round, so every option starts from a fresh form.
                browser.Open(search.TabID);
                browser.Submit("ibSearchSL", "rblSearchBoxSL", option[0], "txtSearchSingleLayout", option[1]);
                Assert.Equal(option[2], browser.Session("SearchPID"));
            }
        }

        [Fact]
        public void SingleRowSearchReportsNoMatchAndNothingToSearchFor()
        {
            int[] products;
            int shoes;
            var browser = new Browser();
            browser.Open(SearchBox(Shop(out products, out shoes)).TabID);
            browser.Submit("ibSearchSL", "txtSearchSingleLayout", "umbrella");
            // Both messages come back as a script call to ShowPopupMessageSL instead of a
            // redirect.
            Assert.Contains("ShowPopupMessageSL('No products match your search.')", browser.Html);
            browser.Submit("ibSearchSL", "txtSearchSingleLayout", "");
            Assert.Contains("ShowPopupMessageSL('Please enter something to search for.')", browser.Html);
        }

        [Fact]
        public void MultiRowSearchNarrowsByListsCategoryAndKeywordAndSortsAsChosen()
        {
            int[] products;
            int shoes;
            var shop = Shop(out products, out shoes);
            var search = SearchBox(shop, "SearchLayout", "MultiRow", "ShowSearchDD1", true, "SearchDD1Label", "Colour", "SearchDD1Values", "Red,Brown,Blue",
                "ShowSearchDD2", true, "SearchDD2Label", "Material", "SearchDD2Values", "Leather,Wool", "ShowSearchCatDD", true, "SearchCatLabel", "Category",
                "ShowSearchTB", true, "SearchTBLabel", "Keyword", "ShowSortDD", true, "SearchSortLabel", "Sort", "ShowSortPrice", true, "ShowSortDD1", true);
            var browser = new Browser(inProcess: true);
            // Each search starts from a freshly opened page and returns the ids left in the
            // session.
            Func<string[], string> find = fields =>
            {
                browser.Open(search.TabID);
                browser.Click("Search", fields);
                return (string)browser.Session("SearchPID");
            };
            // Leather matches boots and shoes; descending price puts boots at 80 before shoes at
            // 49.90.
            Assert.Equal(products[1] + "," + products[0], find(new[] { "ddlDD2", "Leather", "ddlSort", "PriceDESC" }));
            Assert.Equal(products[0] + "," + products[1], find(new[] { "ddlCategory", shoes.ToString(), "ddlSort", "PriceASC" }));
            // Sorting by the first list orders by colour key: Brown before Red.
            Assert.Equal(products[1] + "," + products[0], find(new[] { "ddlDD2", "Leather", "ddlSort", "DD1" }));
            // The keyword matches regardless of case, apostrophe included.
            Assert.Equal(products[1].ToString(), find(new[] { "txtSearchTB", "o'brien", "ddlDD1", "Brown" }));
            browser.Open(search.TabID);
            browser.Click("Search", "ddlDD1", "Blue", "ddlDD2", "Leather");
            Assert.Contains("No products match your search.", browser.Html);

            // Without the category list, sorted by category: Hats before Shoes.
            int straw = Site.AddProduct("Straw hat", 20, "CategoryID = (SELECT CategoryID FROM Products WHERE ProductID = @p1)", products[2]);
            var byCategory = SearchBox(shop, "SearchLayout", "MultiRow", "ShowSearchTB", true, "SearchTBLabel", "Keyword", "ShowSortDD", true,
                "SearchSortLabel", "Sort", "ShowSortCat", true);
            browser.Open(byCategory.TabID);
            browser.Click("Search", "txtSearchTB", "h", "ddlSort", "Category");
            // The two hats may come in either order, so their ids are sorted before comparing.
            Assert.Equal(new[] { products[2], straw }, ((string)browser.Session("SearchPID")).Split(',').Take(2).Select(int.Parse).OrderBy(id => id));
        }

        [Fact]
        public void SettingsKeepEveryOptionAndShowThePanelOfTheLayout()
        {
            var shop = Site.AddShop();
            var search = Site.AddModule("Valvilio.Search");
            var browser = new Browser();
            browser.Open(search.TabID, "&ctl=Settings&mid=" + search.ModuleID);
            // SingleRow is the default and hides the multi-row fields; MultiRow shows them and
            // hides the single-row ones.
            Assert.DoesNotContain("txtDD1Label", browser.Html);
            browser.Change("rblSearchLayout", "MultiRow");
            Assert.Contains("txtDD1Label", browser.Html);
            Assert.DoesNotContain("txtAllLabel", browser.Html);
            string[] texts = { "ddlBuyNowPage", shop.TabID.ToString(), "ddlSearchTheme", "orange", "txtDD1Label", "Colour", "txtDD1Values", "Red,Blue",
                "txtDD2Label", "Material", "txtDD2Values", "Wool", "txtCatLabel", "Category", "txtSearchTBLabel", "Keyword", "txtSortLabel", "Sort" };
            string[] boxes = { "chkShowDD1", "chkShowDD2", "chkShowCatDD", "chkShowSearchTB", "chkShowSortDD", "chkShowSortDD1", "chkShowSortDD2",
                "chkShowSortCat", "chkShowSortPrice" };
            // Every text field and check box is saved at once, each box posted as "on".
            browser.Submit("cmdUpdate", texts.Concat(boxes.SelectMany(b => new[] { b, "on" })).ToArray());
            browser.Open(search.TabID, "&ctl=Settings&mid=" + search.ModuleID);
            Assert.Equal("MultiRow", browser.Value("rblSearchLayout"));
            for (int i = 0; i < texts.Length; i += 2)
                Assert.Equal(texts[i + 1], browser.Value(texts[i]));
            Assert.All(boxes, b => Assert.Equal("on", browser.Value(b)));

            browser.Change("rblSearchLayout", "SingleRow");
            browser.Submit("cmdUpdate", "chkAllOption", "on", "txtAllLabel", "Everything", "chkRoleOnlyOption", "on", "txtRoleOnlyLabel", "Mine",
                "chkShowCatalogByRole", "on");
            browser.Open(search.TabID, "&ctl=Settings&mid=" + search.ModuleID);
            Assert.Equal(new[] { "SingleRow", "on", "Everything", "on", "Mine", "on" },
                new[] { "rblSearchLayout", "chkAllOption", "txtAllLabel", "chkRoleOnlyOption", "txtRoleOnlyLabel", "chkShowCatalogByRole" }.Select(browser.Value));
            // The multi-row label is still stored after switching to SingleRow and saving.
            Assert.Equal("Colour", Site.Scalar("SELECT SettingValue FROM TabModuleSettings WHERE TabModuleID = @p0 AND SettingName = 'SearchDD1Label'", search.TabModuleID));
        }
    }
}
