/*
 * Drives the featured products list and the mini cart through a Browser against pages built by
 * Site. FeaturedProductsTests.List and InItem are the shared helpers. List adds a list that sells
 * for a given shop page with chosen settings, and InItem finds the posted name of a control inside
 * one product's repeated item, so clicks can target that product. MiniCartTests reuses both to
 * fill a browser's cart, then opens a separate mini cart page to read back the quantity and
 * totals, where the VAT arithmetic is checked. Shop settings are passed as name/value pairs, and
 * product names carry a random tag so that listings left by other tests don't match.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using DotNetNuke.Entities.Modules;
using Xunit;

namespace Valvilio.Tests
{
    public class FeaturedProductsTests
    {
        /// <summary>A featured products list of that query type selling for the shop, with the given settings.</summary>
        internal static ModuleInfo List(ModuleInfo shop, string queryType, params object[] namesAndValues)
        {
            // Each call makes a new list module on a page of its own, so tests never share a list.
            var list = Site.AddModule("Valvilio.FeaturedProducts");
            Site.Setting(list, "FPBuyNowPage", shop.TabID);
            Site.Setting(list, "FPQueryType", queryType);
            // namesAndValues alternates setting name and value; an odd count makes the last i + 1
            // read past the array and throw.
            for (int i = 0; i < namesAndValues.Length; i += 2)
                Site.Setting(list, (string)namesAndValues[i], namesAndValues[i + 1]);
            return list;
        }

        /// <summary>The name of the control of that id in the list's item showing the product.</summary>
        internal static string InItem(Browser browser, int productId, string id)
        {
            // Finds the hidden product-id input of the item and keeps its name up to the last $,
            // the item's naming prefix. For example, "x$ctl01$hndProductID" with this product's id
            // yields "x$ctl01$" plus id. With no such item the group is empty and only id is
            // returned.
            return Regex.Match(browser.Html, "name=\"([^\"]*\\$)hndProductID\" value=\"" + productId + "\"").Groups[1].Value + id;
        }

        [Fact]
        public void EachQueryTypeListsItsProducts()
        {
            // A random tag keeps these product names distinct from products left by other tests.
            string tag = Guid.NewGuid().ToString("N");
            int featured = Site.AddProduct("Featured " + tag, 10, "Featured = true");
            int released = Site.AddProduct("Released " + tag, 10, "NewRelease = true");
            int sold = Site.AddProduct("Sold " + tag, 10);
            int related = Site.AddProduct("Related " + tag, 10);
            Site.Id("INSERT INTO RelatedProducts (ProductID, RelatedProductID) VALUES (@p0, @p1) RETURNING ProductID", featured, related);
            // One open order holding four units makes this product a top seller.
            Site.Id("WITH o AS (INSERT INTO StoreOrders (Status) VALUES ('Open') RETURNING OrderID) INSERT INTO StoreOrderDetails (OrderID, ProductID, Quantity) " +
                "SELECT OrderID, @p0, 4 FROM o RETURNING OrderDetailID", sold);
            var shop = Site.AddShop();
            var browser = new Browser();
            // Each call builds a new list of that type and opens it, returning the page text with
            // every tag replaced by a space.
            Func<string, string, string> show = (type, query) => Regex.Replace(browser.Open(List(shop, type).TabID, query), "<[^>]*>", " ");

            // The method group binds to a single page, so show runs once. Only the bare word
            // Featured may appear on the featured list.
            Assert.Equal(new[] { "Featured" }, new[] { "Featured", "Released", "Sold", "Related" }.Where(show("FeaturedProducts", "").Contains));
            // This lambda calls show once per name, building four lists, and matches the tagged
            // names.
            Assert.Equal(new[] { "Released" }, new[] { "Featured", "Released", "Sold", "Related" }.Where(n => show("NewReleases", "").Contains(n + " " + tag)));
            Assert.Contains("Sold " + tag, show("TopSellingProducts", ""));
            // browser.Html still holds the top-selling page, which must not list the featured
            // product.
            Assert.DoesNotContain("Featured " + tag, browser.Html);
            string relatedList = show("RelatedProducts", "&ProductID=" + featured);
            Assert.Contains("Related " + tag, relatedList);
            Assert.DoesNotContain("Sold " + tag, relatedList);
            // Without ProductID in the address the related list shows its empty message.
            Assert.Contains("There are no related products.", show("RelatedProducts", ""));
        }

        [Fact]
        public void PricesShowInStoreCurrencyWithSalePriceVatSkuRatingAndAPlaceholderImage()
        {
            // Net prices with VAT at 19% on top, shown with price option 3.
            var shop = Site.AddShop("ValvilioTax", "EUVAT", "EUVATRate", "19", "EUVATInputPricesVATInc", "False", "EUVATPriceShowOption", "3");
            int product = Site.AddProduct("Lamp " + Guid.NewGuid().ToString("N"), 100, "SalePrice = 80, Featured = true");
            // Two reviews rated 4 and 5 average 4.5.
            Site.Id("INSERT INTO ProductReviews (ProductID, Rate) VALUES (@p0, 4), (@p0, 5) RETURNING ReviewID", product);
            var browser = new Browser();
            // Every display option is switched on through name/value pairs.
            browser.Open(List(shop, "FeaturedProducts", "ShowSalePricesFP", true, "ShowProductSKU", true, "ShowRating", true, "HideQuantity", true, "MiniCart", true).TabID);
            // The same after a postback (an add to cart, the mini cart option on and no mini cart on the page).
            for (int load = 0; load < 2; load++)
            {
                // The item is taken from its hidden product-id input up to the end of its table
                // cell. Singleline lets the lazy match span lines.
                string item = Regex.Match(browser.Html, "value=\"" + product + "\" />.*?</td>", RegexOptions.Singleline).Value;
                // The list price of 100 shows struck through because the sale price of 80 applies.
                Assert.Matches("class=\"ValvilioPriceStrike\"[^>]*>\\$100.00<", item);
                Assert.Matches("lblSalePrice2[^>]*>\\$80.00<", item);
                Assert.Matches("lblPriceLabel2[^>]*>\\$80.00<", item);
                // 80 × 1.19 = 95.20.
                Assert.Matches("lblEUVATIncPrice2[^>]*>\\(\\$95.20 incl. VAT\\)<", item);
                Assert.Matches("lblProductSKU_[^>]*>Lamp [^<]*-SKU<", item);
                // The 4.5 average shows as four star characters.
                Assert.Equal(4, Regex.Matches(item, "&#9733;").Count);
                Assert.Contains("no_picture_small.jpg", item);
                Assert.DoesNotContain("txtQuantity", item);
                // The first pass clicks add to cart, so the second pass checks the page after that
                // postback.
                browser.Click(InItem(browser, product, "btnAddBasket"));
            }
        }

        [Fact]
        public void AddToCartPutsTheProductInTheSessionCartAddsToItsQuantityAndTellsTheMiniCart()
        {
            // Member pricing is on, showing the member price next to the normal price.
            var shop = Site.AddShop("ValvilioMemberPricing", "ShowMemberPrice");
            int product = Site.AddProduct("Mug " + Guid.NewGuid().ToString("N"), 12.5m, "Featured = true, MinOrderQty = 2, MaxOrderQty = 6, MemberPrice = 11");
            var list = List(shop, "FeaturedProducts", "MiniCart", true);
            Site.AddModule("Valvilio.MiniCart", list.TabID);
            var browser = new Browser(inProcess: true);
            browser.Open(list.TabID);
            // The quantity box in the same item is filled with 2 before the click.
            browser.Click(InItem(browser, product, "btnAddBasket"), InItem(browser, product, "txtQuantity"), "2");
            browser.Click(InItem(browser, product, "btnAddBasket"), InItem(browser, product, "txtQuantity"), "3");
            // 2 + 3 = 5 units at 12.50 each = 62.50. The anonymous shopper pays the normal price,
            // not the member price of 11.
            Assert.Matches("lblQty\">5<.*lblTotal\">\\$62.50<", Regex.Replace(browser.Html, "\\s+", " "));
            Assert.Matches("lblMemberPrice_[^>]*>\\$11.00<", browser.Html);
            var cart = (DataTable)browser.Session("_ProductList");
            // The session cart keeps one row per product, with the two adds merged into quantity
            // 5.
            Assert.Equal(new object[] { product, 5m, 12.5m }, new[] { "ProductID", "Quantity", "UnitCost" }.Select(c => cart.Rows.Cast<DataRow>().Single()[c]));

            browser.Click(InItem(browser, product, "btnAddBasket"), InItem(browser, product, "txtQuantity"), "1");
            // A quantity of 1 is below MinOrderQty 2 and is refused.
            Assert.Contains("can be ordered in quantities of at least 2 Please try again.", browser.Html);
            // A quantity of 7 is above MaxOrderQty 6 and is refused.
            browser.Click(InItem(browser, product, "btnAddBasket"), InItem(browser, product, "txtQuantity"), "7");
            Assert.Contains("can be ordered in quantities of at most 6 Please try again.", browser.Html);
            // Refused adds leave the cart at 5.
            Assert.Equal(5m, ((DataTable)browser.Session("_ProductList")).Rows[0]["Quantity"]);

            // Without the mini cart, a bundle puts its parts into the cart too before the visitor goes to the Shop's cart.
            // A part already in the cart on its own keeps its line and price.
            int set = Site.AddProduct("Set " + Site.Tag(), 30, "Featured = true"), part = Site.AddProduct("Part " + Site.Tag(), 12, "Featured = true");
            // The set is its own bundle (BundleID equals its ProductID), holding part at 10 and a
            // second new product at 7.
            Site.Table("UPDATE Products SET BundleID = @p0 WHERE ProductID = @p0; INSERT INTO BundleDetails (BundleID, ProductID, UnitCost) VALUES (@p0, @p1, 10), (@p0, @p2, 7)",
                set, part, Site.AddProduct("Part " + Site.Tag(), 9));
            browser = new Browser();
            var plainList = List(shop, "FeaturedProducts");
            browser.Open(plainList.TabID);
            // The part goes in alone first, at its own price of 12.
            browser.Click(InItem(browser, part, "btnAddBasket"));
            browser.Open(plainList.TabID);
            browser.Click(InItem(browser, set, "btnAddBasket"));
            // Without the mini cart option, adding sends the shopper on to the shop's cart view.
            Assert.Equal("?tabid=" + shop.TabID + "&ctl=Cart&mid=" + shop.ModuleID, browser.Address.Query);
            var miniCart = Site.AddModule("Valvilio.MiniCart");
            Site.Setting(miniCart, "MCBuyNowPage", shop.TabID);
            // Four lines: the lone part at 12, the set at 30, and its parts at 10 and 7, so 12 +
            // 30 + 10 + 7 = 59.
            Assert.Matches("lblQty\">4<.*lblTotal\">\\$59.00<", Regex.Replace(browser.Open(miniCart.TabID), "\\s+", " "));
        }

        [Fact]
        public void DetailsAndSelectSendTheShopperToTheProductPageWithTheProductInTheSession()
        {
            var shop = Site.AddShop();
            var detailPage = Site.AddModule("Valvilio.AffiliateTracking");
            int plain = Site.AddProduct("Pen " + Guid.NewGuid().ToString("N"), 2, "Featured = true");
            int withOptions = Site.AddProduct("Shirt " + Guid.NewGuid().ToString("N"), 20, "Featured = true");
            // The product gets a Size group with one variant, L.
            Site.Id("WITH g AS (INSERT INTO VariantGroups (ProductID, VariantGroup) VALUES (@p0, 'Size') RETURNING VariantGroupID) " +
                "INSERT INTO Variants (VariantGroupID, VariantName) SELECT VariantGroupID, 'L' FROM g RETURNING VariantID", withOptions);
            var list = List(shop, "FeaturedProducts", "FPProductDetailPage", detailPage.TabID);
            var browser = new Browser(inProcess: true);
            browser.Open(list.TabID);
            // A product with variants has no add button in the list, so its options must be chosen
            // elsewhere.
            Assert.DoesNotContain(InItem(browser, withOptions, "btnAddBasket"), browser.Html);
            browser.Click(InItem(browser, plain, "btnProductLink"));
            Assert.Equal("?tabid=" + detailPage.TabID, browser.Address.Query);
            // The product id is stored in the session as a string.
            Assert.Equal(plain.ToString(), browser.Session("ProductID"));
            browser.Open(list.TabID);
            browser.Click(InItem(browser, withOptions, "btnSelect"), InItem(browser, withOptions, "txtQuantity"), "3");
            // Select also passes the typed quantity, kept as the string "3".
            Assert.Equal(new object[] { withOptions.ToString(), "3" }, new[] { browser.Session("ProductID"), browser.Session("Qty") });
        }

        [Fact]
        public void SettingsAreForAdministratorsAndKeepEveryOption()
        {
            var shop = Site.AddShop();
            var list = List(shop, "FeaturedProducts");
            string settings = "&ctl=Settings&mid=" + list.ModuleID;
            Site.AddUser("featured-admin", "Administrators");
            var browser = new Browser();
            browser.Open(list.TabID, settings);
            // An anonymous visitor is sent to the login page.
            Assert.Contains("ctl=Login", browser.Address.Query);
            browser.SignIn("featured-admin");
            browser.Open(list.TabID, settings);
            Assert.Contains(">orange</option>", browser.Html);
            // Dropdown and radio list values, as name/value pairs.
            string[] options = { "ddlBuyNowPage", shop.TabID.ToString(), "ddlProductDetailPage", list.TabID.ToString(), "rblQueryType", "NewReleases",
                "ddlFPTheme", "orange", "ddlProductCatalogColumns", "3" };
            string[] boxes = { "chkMiniCart", "chkShowProductSKU", "chkQuantityOnHand", "chkShowRating", "chkShowSalePrices", "chkHidePrice", "chkHideQuantity", "chkHideAddToCart" };
            // Every checkbox is posted as "on".
            browser.Submit("cmdUpdate", options.Concat(boxes.SelectMany(b => new[] { b, "on" })).ToArray());
            browser.Open(list.TabID, settings);
            for (int i = 0; i < options.Length; i += 2)
                Assert.Equal(options[i + 1], browser.Value(options[i]));
            // Each saved option shows again on a fresh load of the settings.
            Assert.All(boxes, b => Assert.Equal("on", browser.Value(b)));
        }
    }

    public class MiniCartTests
    {
        /// <summary>Puts the products into the browser's cart (one each) through a featured products list of the shop.</summary>
        static void Buy(Browser browser, ModuleInfo shop, params int[] products)
        {
            // The list uses the mini cart option and gets a mini cart pointed at the shop on its
            // own page.
            var list = FeaturedProductsTests.List(shop, "FeaturedProducts", "MiniCart", true);
            Site.Setting(Site.AddModule("Valvilio.MiniCart", list.TabID), "MCBuyNowPage", shop.TabID);
            browser.Open(list.TabID);
            foreach (int product in products)
                browser.Click(FeaturedProductsTests.InItem(browser, product, "btnAddBasket"));
        }

        static string MiniCart(Browser browser, ModuleInfo shop)
        {
            var cart = Site.AddModule("Valvilio.MiniCart");
            Site.Setting(cart, "MCBuyNowPage", shop.TabID);
            // Whitespace is collapsed so the total patterns can match across lines.
            return Regex.Replace(browser.Open(cart.TabID), "\\s+", " ");
        }

        [Fact]
        public void PricesEnteredWithVatAreTotalledNetAndWithVat()
        {
            // Prices are entered including VAT at 19%.
            var shop = Site.AddShop("ValvilioTax", "EUVAT", "EUVATRate", "19", "EUVATInputPricesVATInc", "True", "EUVATPriceShowOption", "1",
                "EUVATBusinessCountry", "DE", "EUVATAllowVATExempt", "False", "EUVATOnlineVATCheck", "False");
            var browser = new Browser();
            Buy(browser, shop, Site.AddProduct("Kettle", 119, "Featured = true"));
            // 119 / 1.19 = 100 net, shown again as 119 with VAT.
            Assert.Matches("lblQty\">1<.*lblTotal\">\\$100.00<.*lblTotalEUVATInc\">\\(\\$119.00 incl. VAT\\)<", MiniCart(browser, shop));
        }

        [Fact]
        public void VatByProductIsAddedPerRateToNetPrices()
        {
            // The shop-wide rate is 0, so each product's own TaxRate applies.
            var shop = Site.AddShop("ValvilioTax", "EUVATBYPRODUCT", "EUVATRate", "0", "EUVATInputPricesVATInc", "False", "EUVATPriceShowOption", "1",
                "EUVATBusinessCountry", "DE", "EUVATAllowVATExempt", "False", "EUVATOnlineVATCheck", "False");
            var browser = new Browser();
            Buy(browser, shop, Site.AddProduct("Book", 50, "Featured = true, TaxRate = 7"), Site.AddProduct("Radio", 100, "Featured = true, TaxRate = 19"),
                Site.AddProduct("Lamp", 100, "Featured = true, TaxRate = 19"));
            // Net 50 + 100 + 100 = 250. With VAT: 53.50 + 119 + 119 = 291.50.
            Assert.Matches("lblQty\">3<.*lblTotal\">\\$250.00<.*lblTotalEUVATInc\">\\(\\$291.50 incl. VAT\\)<", MiniCart(browser, shop));
        }

        [Fact]
        public void TaxAndVatSettingsNeverSavedCountAsNone()
        {
            var browser = new Browser();
            // A bare BuyNow module has no tax settings saved, and the empty cart still renders
            // with quantity 0.
            Assert.Contains("lblQty\">0<", MiniCart(browser, Site.AddModule("Valvilio.BuyNow")));
            // Only the scheme and rate are saved; the price input and show options are left unset.
            var shop = Site.AddShop("ValvilioTax", "EUVAT", "EUVATRate", "20");
            Buy(browser, shop, Site.AddProduct("Clock", 100, "Featured = true"));
            // Unset options count as net prices: 100 net and 120 with VAT at 20%.
            Assert.Matches("lblQty\">1<.*lblTotal\">\\$100.00<.*lblTotalEUVATInc\">\\(\\$120.00 incl. VAT\\)<", MiniCart(browser, shop));
        }

        [Fact]
        public void CheckoutGoesToTheShopsCartOrWarnsWithoutAShopPage()
        {
            var shop = Site.AddShop();
            var browser = new Browser();
            MiniCart(browser, shop);
            // This mini cart has MCBuyNowPage set, so checkout leads to the shop's cart view.
            browser.Click("Checkout");
            Assert.Equal("?tabid=" + shop.TabID + "&ctl=Cart&mid=" + shop.ModuleID, browser.Address.Query);
            // A mini cart with no MCBuyNowPage warns instead of redirecting.
            browser.Open(Site.AddModule("Valvilio.MiniCart").TabID);
            browser.Click("Checkout");
            Assert.Contains("Please configure the BuyNow Page Name in the module settings.", browser.Html);
        }

        [Fact]
        public void SettingsKeepPageThemeAndTextColour()
        {
            var cart = Site.AddModule("Valvilio.MiniCart");
            var shop = Site.AddShop();
            var browser = new Browser();
            browser.Open(cart.TabID, "&ctl=Settings&mid=" + cart.ModuleID);
            browser.Submit("cmdUpdate", "ddlBuyNowPage", shop.TabID.ToString(), "ddlMCTheme", "orange", "txtMCTextColor", "#336699");
            browser.Open(cart.TabID, "&ctl=Settings&mid=" + cart.ModuleID);
            Assert.Equal(new[] { shop.TabID.ToString(), "orange", "#336699" }, new[] { "ddlBuyNowPage", "ddlMCTheme", "txtMCTextColor" }.Select(browser.Value));
            // Spaces are removed before looking for the saved colour in the page's inline style.
            Assert.Contains("color:#336699", browser.Open(cart.TabID).Replace(" ", ""));
        }
    }
}
