/*
 * Tests product options, the option grid, the price matrix, bundles and order-again. Each test
 * seeds tables through Site, opens the product in an in-process browser, drives postbacks and
 * checks the shown price and the session cart lines. Group and Option give each new row a
 * SortOrder equal to how many siblings already exist, so the order of calls sets the display
 * order. An optional SQL assignment is then applied, with @p0 as the new id and @p1 onward as the
 * extra values. Cart and Line turn the session cart into arrays that can be compared.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DotNetNuke.Entities.Modules;
using Xunit;

namespace Valvilio.Tests
{
    public class ProductOptionTests
    {
        static int Group(int product, string name, string displayType, string columns = "", params object[] values)
        {
            int group = Site.Id("INSERT INTO VariantGroups (ProductID, VariantGroup, VariantDisplayType, SortOrder) VALUES (@p0, @p1, @p2, " +
                "(SELECT count(*) FROM VariantGroups WHERE ProductID = @p0)) RETURNING VariantGroupID", product, name, displayType);
            // An empty columns string skips the update.
            if (columns != "")
                Site.Table("UPDATE VariantGroups SET " + columns + " WHERE VariantGroupID = @p0", new object[] { group }.Concat(values).ToArray());
            return group;
        }

        /// <summary>
        /// Same scheme for options within a group. The price and weight adjustments default to 0.
        /// </summary>
        static int Option(int group, string name, decimal price = 0, decimal weight = 0, string columns = "", params object[] values)
        {
            int option = Site.Id("INSERT INTO Variants (VariantGroupID, VariantName, PriceAdjustment, WeightAdjustment, SortOrder) VALUES (@p0, @p1, @p2, @p3, " +
                "(SELECT count(*) FROM Variants WHERE VariantGroupID = @p0)) RETURNING VariantID", group, name, price, weight);
            if (columns != "")
                Site.Table("UPDATE Variants SET " + columns + " WHERE VariantID = @p0", new object[] { option }.Concat(values).ToArray());
            return option;
        }

        /// <summary>A browser (signed in as the user, if one is given) on the product on the page (by default a new one).</summary>
        static Browser Open(int product, ModuleInfo page = null, string user = null)
        {
            var browser = new Browser(inProcess: true);
            if (user != null)
                browser.SignIn(user);
            browser.Open((page ?? Site.AddProductPage(new object[0])).TabID, "&ProductID=" + product);
            return browser;
        }

        static string Price(Browser browser)
        {
            // Returns the text of the element whose id ends in _lblPrice, or "" when there is
            // none.
            return Regex.Match(browser.Html, "id=\"[^\"]*_lblPrice\"[^>]*>([^<]*)<").Groups[1].Value;
        }

        static DataRow[] Cart(Browser browser)
        {
            // A session cart is required here: with none, the cast yields null and Select throws.
            // With no filter, Select returns every row in table order.
            return ((DataTable)browser.Session("_ProductList")).Select();
        }

        static object[] Line(DataRow line)
        {
            // A fixed column order, so a whole line compares against one expected array.
            return new[] { "ProductName", "ProductSKU", "Quantity", "UnitCost", "Weight" }.Select(c => line[c]).ToArray();
        }

        [Fact]
        public void OptionsOfEveryKindNameAndPriceTheCartLineAndUploadTheFile()
        {
            string model = "Shirt " + Site.Tag(), file = "logo-" + Site.Tag() + ".png";
            int product = Site.AddProduct(model, 20, "Weight = 1, QuantityOnHand = 100");
            // Size is required, so adding without it must fail.
            int size = Group(product, "Size", "DropdownList", "VariantRequired = true");
            Option(size, "S");
            int large = Option(size, "L", 5, 0.5m);
            int color = Group(product, "Color", "RadioButtons");
            Option(color, "Red");
            int blue = Option(color, "Blue", 2);
            int wrap = Option(Group(product, "Extras", "CheckBox"), "Gift wrap", 3, 0.2m);
            // Letter is priced 0.5. With the entry 4 it adds 2, which makes the expected unit cost
            // 20 + 5 (L) + 2 (Blue) + 3 (wrap) + 2 + 1 (Striped) = 33.
            Option(Group(product, "Letters", "TextBox"), "Letter", 0.5m);
            Option(Group(product, "Notes", "MultiLineTextBox"), "Note");
            Option(Group(product, "Logo", "FileUpload"), "Logo");
            // The icon options each have an icon, and Striped also has the large image shown once
            // it is chosen.
            int style = Group(product, "Style", "Icon", "IconImageOption = 'NoCustomImageOptions'");
            Option(style, "Plain", 0, 0, "VariantIconImage = 'plain.png'");
            int striped = Option(style, "Striped", 1, 0, "VariantIconImage = 'striped-icon.png', VariantImage = 'striped.png'");
            // The inventory row is keyed by the full option text, and it supplies the SKU SHIRT-LB
            // to the matching cart line.
            Site.Table("INSERT INTO VariantInventory VALUES (@p0, 'Size=L, Color=Blue, Extras=Gift wrap, Letter=4, Note=For Ann, Style=Striped', 'SHIRT-LB', 5)", product);

            var browser = Open(product);
            Assert.Equal("$20.00", Price(browser));
            browser.Click("Add to cart");
            Assert.Contains("VariantRequiredMessage\" style=\"color:Red;\">Required<", browser.Html);
            Assert.Null(browser.Session("_ProductList"));
            // Choosing L raises 20 to 25, then Blue brings it to 27.
            browser.Change("ddlSize" + product, large.ToString());
            Assert.Equal("$25.00", Price(browser));
            browser.Change("rblColor" + product, blue.ToString());
            Assert.Equal("$27.00", Price(browser));
            // Clicking the second icon (ctl01) selects Striped in the style list and swaps in its
            // image.
            browser.Submit("dtVariantIcons$ctl01$ibIcon");
            Assert.Equal(striped.ToString(), browser.Value("ddlStyle" + product));
            Assert.Matches("id=\"[^\"]*_Image1\" src=\"[^\"]*striped.png\"", browser.Html);
            // Posts the file with the remaining fields in the add-to-cart request. The weight
            // becomes 1 + 0.5 + 0.2 = 1.7.
            browser.Upload("ibAddtoCart", "fuLogo" + product, file, "the logo", "cblExtras" + product + "$0", wrap.ToString(), "tblLetter" + product, "4",
                "tblNote" + product, "For Ann", "txtQuantity", "2");

            Assert.Contains("&ctl=Cart&mid=", browser.Address.Query);
            Assert.Equal(new object[] { model + ", Size=L, Color=Blue, Extras=Gift wrap, Letter=4, Note=For Ann, Style=Striped", "SHIRT-LB", 2m, 33m, 1.7m },
                Line(Cart(browser).Single()));
            // The upload is recorded as product, group name and file name. The file lands under
            // the in-process root in a folder named for the model.
            var attribute = ((DataTable)browser.Session("_CartAttributes")).Rows[0];
            Assert.Equal(new object[] { product, "Logo", file }, attribute.ItemArray);
            Assert.Equal("the logo", File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("VALVILIO_INPROCESS") ?? "/tmp/valvilio-test-inprocess",
                "Portals/0/ValvilioCart/CustomerUploads", model, file)));
        }

        [Fact]
        public void AConditionalGroupShowsAndCountsOnlyAfterItsOptionIsChosen()
        {
            string model = "Coat " + Site.Tag();
            int product = Site.AddProduct(model, 50, "Weight = 2");
            int size = Group(product, "Size", "DropdownList");
            int small = Option(size, "S");
            // Lining starts hidden, and only option L points to it through ConditionalGroupID.
            int lining = Group(product, "Lining", "DropdownList", "Hide = true");
            Option(lining, "Silk", 7, 0.3m);
            int large = Option(size, "L", 5, 0, "ConditionalGroupID = @p1", lining);
            Option(Group(product, "Pattern", "DropdownList"), "Camo", 4, 0.5m);
            // A 10% discount for 3 to 6 items, applied because the page sets ValvilioDiscounts to
            // ProductDiscounts.
            Site.Table("INSERT INTO QtyDiscounts (ProductID, QtyFrom, QtyTo, Discount) VALUES (@p0, 3, 6, 10)", product);

            var page = Site.AddProductPage(new object[] { "ValvilioDiscounts", "ProductDiscounts" });
            var browser = Open(product, page);
            Assert.DoesNotContain("Lining:", browser.Html);
            browser.Change("ddlSize" + product, large.ToString());
            Assert.Contains("Lining:", browser.Html);
            // With L, its Lining and the default Camo: 50 + 5 + 7 + 4 = 66.
            Assert.Equal("$66.00", Price(browser));
            browser.Change("ddlSize" + product, small.ToString());
            Assert.DoesNotContain("Lining:", browser.Html);
            // Back to S, the hidden Lining no longer counts: 50 + 4 = 54.
            Assert.Equal("$54.00", Price(browser));
            browser.Change("txtQuantity", "3");
            // Quantity 3 is within 3 to 6, so 54 × 0.9 = 48.60. Quantity 4 stays within, and the
            // non-number "four" falls back to the undiscounted price.
            Assert.Equal("$48.60", Price(browser));
            browser.Change("txtQuantity", "4");
            Assert.Equal("$48.60", Price(browser));
            browser.Change("txtQuantity", "four");
            Assert.Equal("$54.00", Price(browser));
            // Two separate adds of 2 merge into one line of 4. That falls within the discount
            // range, so the line is priced 48.6, at weight 2 + 0.5 = 2.5.
            browser.Click("Add to cart", "txtQuantity", "2");
            browser.Open(page.TabID, "&ProductID=" + product);
            browser.Click("Add to cart", "txtQuantity", "2");
            Assert.Equal(new object[] { model + ", Size=S, Pattern=Camo", model + "-SKU", 4m, 48.6m, 2.5m }, Line(Cart(browser).Single()));
        }

        [Fact]
        public void TheOptionGridAddsALinePerOptionAtTheMembersPrice()
        {
            string model = "Seeds " + Site.Tag(), role = "Growers" + Site.Tag(), member = "grower-" + Site.Tag();
            int product = Site.AddProduct(model, 0);
            int pack = Group(product, "Pack", "Grid");
            int small = Option(pack, "Small", 10), large = Option(pack, "Large", 15);
            Site.AddUser(member, role);
            Site.Table("INSERT INTO VariantMemberPricing (ProductID, VariantID, RoleName, MemberPrice) VALUES (@p0, @p1, @p2, 8)", product, small, role);

            var page = Site.AddProductPage(new object[] { "ShowVariantGridMemberPrice", "True" });
            var browser = Open(product, page);
            // Grid rows are numbered from ctl02, so ctl02 is Small and ctl03 is Large. Each row
            // given a quantity becomes its own line at base 0 plus its adjustment.
            browser.Click("Add to cart", "grdVariantGrid$ctl02$txtQty", "3", "grdVariantGrid$ctl03$txtQty", "1");
            Assert.Equal(new[] { new object[] { model + ", Pack=Small", model + "-SKU", 3m, 10m, 0m }, new object[] { model + ", Pack=Large", model + "-SKU", 1m, 15m, 0m } },
                Cart(browser).Select(Line));

            browser = Open(product, page, member);
            // The grower's role has 8 for Small, so the grid shows it and the line is priced 8
            // instead of 10.
            Assert.Contains("$8.00", browser.Html);
            browser.Click("Add to cart", "grdVariantGrid$ctl02$txtQty", "2");
            Assert.Equal(8m, Cart(browser).Single()["UnitCost"]);
        }

        [Fact]
        public void MatrixCellsAddALinePerCellAtTheStoredPrice()
        {
            string model = "Tiles " + Site.Tag();
            int product = Site.AddProduct(model, 0, "Weight = 0.5");
            Site.Table("INSERT INTO VMatrix (ProductID, XOuterLabel, YOuterLabel, xAxisTitle1, xAxisTitle2, Footer) VALUES (@p0, 'Colour', 'Size', 'White', 'Black', 'Per box')",
                product);
            // Each cell is a row and column of the matrix with its own SKU, price and description.
            string insert = "INSERT INTO VMatrixItems (ProductID, RowNumber, yAxisTitle, ColNumber, Sku, Price, Description) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6) RETURNING MatrixItemID";
            int white = Site.Id(insert, product, 1, "10 cm", 1, "T-W-" + product, 20m, "Small white");
            int black = Site.Id(insert, product, 1, "10 cm", 2, "T-B-" + product, 22m, "Small black");
            int big = Site.Id(insert, product, 2, "20 cm", 1, "T-BW-" + product, 30m, "Big white");

            var browser = Open(product);
            // The html is flattened without decoding, so &nbsp; from the empty corner cell stays
            // in the text.
            string text = Regex.Replace(Regex.Replace(Regex.Replace(browser.Html, "<script.*?</script>", "", RegexOptions.Singleline), "<[^>]*>", " "), "\\s+", " ");
            Assert.Contains("Colour Size &nbsp; White Black 10 cm T-W-" + product + " $20.00 Add to cart T-B-" + product + " $22.00 Add to cart 20 cm T-BW-" + product + " $30.00", text);
            foreach (int cell in new[] { white, white, black })
            {
                // Posts the AddToMiniCart event for the cell, then reopens the first address so
                // the next post starts from a clean form. Clicking white twice gives one line of
                // 2.
                browser.Change("__EVENTTARGET", "AddToMiniCart", "__EVENTARGUMENT", cell.ToString(), "hdAddMiniCartClick", "True");
                browser.Open(browser.Visited[0].PathAndQuery);
            }
            Assert.Equal(new[] { new object[] { model + " - Small white", "T-W-" + product, 2m, 20m, 0.5m }, new object[] { model + " - Small black", "T-B-" + product, 1m, 22m, 0.5m } },
                Cart(browser).Select(Line));

            // With the popup on, a cell click only shows the popup. The raised popup button then
            // adds the quantity posted in hdPopupQty.
            browser = Open(product, Site.AddProductPage(new object[] { "DefaultCountry", "US" }, "EnablePopup", true));
            browser.Change("__EVENTTARGET", "AddToMiniCart", "__EVENTARGUMENT", big.ToString(), "hdAddMiniCartClick", "True");
            Assert.Contains("showPayPopup();", browser.Html);
            browser.Raise("ibAddToCartPopup", "", "hdPopupQty", "3");
            Assert.Equal(new object[] { model + " - Big white", "T-BW-" + product, 3m, 30m, 0.5m }, Line(Cart(browser).Single()));
        }

        [Fact]
        public void ABundleAddsItsItemsPricedByThePrimaryProductWhereItSaysSo()
        {
            string trowelName = "Trowel " + Site.Tag(), glovesName = "Gloves " + Site.Tag();
            int trowel = Site.AddProduct(trowelName, 12, "Weight = 0.4"), gloves = Site.AddProduct(glovesName, 8, "Weight = 0.2");
            // The next free BundleID is the current maximum plus 1, or 1 when there are none.
            int bundle = Site.Id("SELECT coalesce(max(BundleID), 0) + 1 FROM BundleDetails");
            Site.Table("INSERT INTO BundleDetails (BundleID, ProductID, UnitCost, Weight) VALUES (@p0, @p1, 9, 0.4), (@p0, @p2, 6, 0.2)", bundle, trowel, gloves);
            string model = "Tool set " + Site.Tag();
            int set = Site.AddProduct(model, 50, "Weight = 3, BundleID = @p1", bundle);

            var browser = Open(set);
            // Adding 2 sets gives the set's line plus one line per item, each at quantity 2 with
            // the bundle's price and weight, and all tagged with the BundleID.
            browser.Click("Add to cart", "txtQuantity", "2");
            var lines = Cart(browser);
            Assert.Equal(new object[] { model, trowelName, glovesName }, lines.Select(l => l["ProductName"]));
            Assert.Equal(new object[] { 2m, 50m, 3m, 2m, 9m, 0.4m, 2m, 6m, 0.2m }, lines.SelectMany(l => new[] { l["Quantity"], l["UnitCost"], l["Weight"] }));
            Assert.All(lines, l => Assert.Equal(bundle, l["BundleID"]));

            // A trowel already in the cart on its own keeps its line, price and weight.
            Site.Table("UPDATE Products SET UsePriPriceWght = true WHERE ProductID = @p0", set);
            browser = Open(trowel);
            browser.Click("Add to cart");
            browser.Open(Site.AddProductPage(new object[0]).TabID, "&ProductID=" + set);
            browser.Click("Add to cart");
            // In order: the lone trowel at 12/0.4, the set at 50/3, then the bundled trowel and
            // gloves at 0/0 now that the set supplies price and weight.
            Assert.Equal(new object[] { 12m, 0.4m, 50m, 3m, 0m, 0m, 0m, 0m }, Cart(browser).SelectMany(l => new[] { l["UnitCost"], l["Weight"] }));
        }

        [Fact]
        public void OrderAsIsRepeatsTheOptionsOfTheUsersLastOrder()
        {
            string model = "Shirt " + Site.Tag(), user = "buyer-" + Site.Tag();
            int product = Site.AddProduct(model, 20, "Weight = 1");
            Site.Table("INSERT INTO VariantInventory VALUES (@p0, 'Size=L, Color=Blue', 'SHIRT-LB', 5)", product);
            Site.AddUser(user);
            // A customer tied to the user's login, with one order a day old, so that the user has
            // a last order.
            int order = Site.Id("WITH c AS (INSERT INTO Customers (FirstName, DNNLogin) VALUES ('Ada', @p0) RETURNING CustomerID) " +
                "INSERT INTO StoreOrders (CustomerID, OrderDate) SELECT CustomerID, now() - interval '1 day' FROM c RETURNING OrderID", user);
            Site.Table("INSERT INTO StoreOrderDetails (OrderID, ProductID, ProductName, Quantity, UnitCost) VALUES (@p0, @p1, @p2, 1, 27)",
                order, product, model + ", Size=L, Color=Blue");

            var page = Site.AddProductPage(new object[0], "ShowOrderAsIs", "ShowOrderAsIsAll");
            // A signed-out visitor has no last order, so no "Order again" appears.
            Assert.DoesNotContain("Order again", Open(product, page).Html);
            var browser = Open(product, page, user);
            Assert.Contains("Size: L", Regex.Replace(Regex.Replace(browser.Html, "<[^>]*>", ""), "(&nbsp;|\\s)+", " "));
            browser.Click("Order again", "txtOrderAsIsQty", "2");
            // The options come from the stored product name, and the SKU from the inventory row.
            // The unit cost is the product's 20, not the 27 stored on the old order line.
            Assert.Equal(new object[] { model + ", Size=L, Color=Blue", "SHIRT-LB", 2m, 20m, 1m }, Line(Cart(browser).Single()));
        }
    }
}
