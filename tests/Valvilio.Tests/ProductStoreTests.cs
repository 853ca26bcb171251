/*
 * Drives the product page through a browser for the registry, booking and reservation store types
 * and for the wish list, checking the rendered HTML and what the page writes. Each test builds its
 * own products, vendors and pages through Site. It opens the page with a ProductID query argument,
 * clicks or submits, and then reads the database, the session or the redirect address. Tests that
 * read or set the session open their browser in process. A user must be signed in before the page
 * is opened.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using DotNetNuke.Entities.Modules;
using Xunit;

namespace Valvilio.Tests
{
    /// <summary>The product page in a registry, booking or reservation store, and its wish list and edit links.</summary>
    public class ProductStoreTests
    {
        /// <summary>
        /// Signs in first, when a user is given, so the product page is requested as that user; the
        /// product id travels as the ProductID query argument after the tab id.
        /// </summary>
        static Browser Open(ModuleInfo page, int product, string user = null, bool inProcess = false)
        {
            var browser = new Browser(inProcess);
            if (user != null)
                browser.SignIn(user);
            browser.Open(page.TabID, "&ProductID=" + product);
            return browser;
        }

        /// <summary>
        /// Creates a user holding the given roles, or no roles when none are passed, and returns
        /// the name that SignIn takes.
        /// </summary>
        static string User(params string[] roles)
        {
            string name = "store-user-" + Site.Tag();
            Site.AddUser(name, roles);
            return name;
        }

        /// <summary>A vendor (of the login) whose event runs from 1 to 5 March 2027.</summary>
        static int Vendor(string login = null)
        {
            // Both dates fall in the week the booking test's calendar shows, 1 to 5 March; the
            // login goes into DNNLogin, which is how the first test's registrant is tied to this
            // vendor.
            return Site.Id("INSERT INTO Vendors (VendorName, DNNLogin, StartDate, EndDate) VALUES (@p0, @p1, '2027-03-01', '2027-03-05') RETURNING VendorID",
                "Vendor " + Site.Tag(), login);
        }

        static string BookingMessage(Browser browser)
        {
            // Returns the text of the label whose id ends in _lblBookingMsg; when no such label is
            // rendered, the failed match yields an empty string.
            return Regex.Match(browser.Html, "id=\"[^\"]*_lblBookingMsg\">([^<]*)<").Groups[1].Value;
        }

        [Fact]
        public void ARegistrantAddsAProductToTheRegistryAndRemovesIt()
        {
            string registrant = User("SCRegistrant");
            int vendor = Vendor(registrant), product = Site.AddProduct("Vase " + Site.Tag(), 10);
            var page = Site.AddProductPage(new object[] { "VendorStoreType", "EnableRegistry" });
            // An anonymous visitor is not offered the registry button, even with the registry
            // enabled.
            Assert.DoesNotContain("Add to registry", Open(page, product).Html);
            var browser = Open(page, product, registrant);
            browser.Click("Add to registry", "txtQuantity", "3");
            // The quantity typed with the click becomes QtyLimit on the vendor's registry row,
            // here 3.
            Assert.Equal(new object[] { product, 3 }, Site.Table("SELECT ProductID, QtyLimit FROM VendorProducts WHERE VendorID = @p0", vendor).Rows[0].ItemArray);
            browser.Open(page.TabID, "&ProductID=" + product);
            // Once the product is in the registry, the page offers removal instead of adding.
            Assert.DoesNotContain("Add to registry", browser.Html);
            browser.Click("Remove from registry");
            Assert.Contains("The product has been removed from your registry.", browser.Html);
            Assert.Equal(0L, Site.Scalar("SELECT count(*) FROM VendorProducts WHERE VendorID = @p0", vendor));
            // Adding again after the removal creates exactly one row, this time with no quantity
            // typed.
            browser.Click("Add to registry");
            Assert.Equal(1L, Site.Scalar("SELECT count(*) FROM VendorProducts WHERE VendorID = @p0", vendor));

            // A registrant without a vendor record adds under vendor 0.
            string thanks = "/Default.aspx?tabid=" + page.TabID + "&added=1";
            // The VendorSuccessRedirectURL setting sends the browser to the thanks address once
            // the product is added.
            browser = Open(Site.AddProductPage(new object[] { "VendorStoreType", "EnableRegistry", "VendorSuccessRedirectURL", thanks }), product, User("SCRegistrant"));
            browser.Click("Add to registry");
            Assert.Equal(thanks, browser.Address.PathAndQuery);
        }

        [Fact]
        public void BookingsMarkTheEventDaysAndPutTheBookingIntoTheSessionWithTheProduct()
        {
            string model = "Gloves " + Site.Tag();
            int product = Site.AddProduct(model, 8, "Booking = true, QuantityOnHand = 2"), vendor = Vendor();
            int vendorProduct = Site.Id("INSERT INTO VendorProducts (VendorID, ProductID, ProductName) VALUES (@p0, @p1, @p2) RETURNING VendorProductID", vendor, product, model);
            // With 2 on hand, both units are purchased on 2 March, and one is reserved and one
            // purchased on 3 March; 1, 4 and 5 March have no bookings.
            Site.Table("INSERT INTO VendorBookings (VendorID, VendorProductID, StartDate, EndDate, BookQtyReserved, BookQtyPurchased) VALUES " +
                "(@p0, @p1, '2027-03-02', '2027-03-02', 0, 2), (@p0, @p1, '2027-03-03', '2027-03-03', 1, 1)", vendor, vendorProduct);
            var page = Site.AddProductPage(new object[] { "VendorStoreType", "EnableBookings" });
            var browser = Open(page, product, null, true);
            // Each calendar cell carries its state in the class and the day of the month as text,
            // so sold-out 2 March shows as Purchased, 3 March as Reserved and the other days as
            // Available.
            Assert.Equal(new[] { "Available 1", "Purchased 2", "Reserved 3", "Available 4", "Available 5" },
                Regex.Matches(browser.Html, "class=\"scBooking(\\w+)\">(\\d+)<").Cast<Match>().Select(m => m.Groups[1].Value + " " + m.Groups[2].Value));
            browser.Click("Book now");
            // With no dates, and next with the start after the end, the page stays and shows the
            // same message.
            Assert.Equal("Please choose a start and an end date; the start may not be after the end.", BookingMessage(browser));
            browser.Click("Book now", "RadDatePicker1", "2027-03-05T10:00", "RadDatePicker2", "2027-03-04T10:00");
            Assert.Equal("Please choose a start and an end date; the start may not be after the end.", BookingMessage(browser));
            browser.Click("Book now", "RadDatePicker1", "2027-03-04T10:00", "RadDatePicker2", "2027-03-05T10:00");
            // A valid range leads to the shop's Cart control.
            Assert.Contains("&ctl=Cart&mid=", browser.Address.Query);
            // The booking held in the session reserves one unit of the vendor product for exactly
            // the chosen times.
            Assert.Equal(new object[] { vendor, vendorProduct, new DateTime(2027, 3, 4, 10, 0, 0), new DateTime(2027, 3, 5, 10, 0, 0), 1 },
                new[] { "VendorID", "VendorProductID", "StartDate", "EndDate", "BookQtyReserved" }.Select(m => browser.Session("_VendorBooking", m)));
            Assert.Equal(product, browser.Session("ProductID"));
            // The cart's product name is the model followed by the chosen range in US date format.
            Assert.Equal(model + " (3/4/2027 10:00:00 AM - 3/5/2027 10:00:00 AM)", ((DataTable)browser.Session("_ProductList")).Rows[0]["ProductName"]);

            int unsold = Site.AddProduct("Tent " + Site.Tag(), 50, "Booking = true");
            browser = Open(page, unsold, null, true);
            browser.Click("Book now", "RadDatePicker1", "2027-03-04T10:00", "RadDatePicker2", "2027-03-05T10:00");
            // A booking product that no VendorProducts row links to a vendor cannot be booked.
            Assert.Equal("This product has no vendor to book with.", BookingMessage(browser));
        }

        [Fact]
        public void ARegistrantReservesTheProductOfTheChosenVendor()
        {
            string registrant = User("SCRegistrant");
            int product = Site.AddProduct("Chair " + Site.Tag(), 5, "Booking = true, QuantityOnHand = 10"), vendor = Vendor();
            var page = Site.AddProductPage(new object[] { "VendorStoreType", "EnableReservations" });
            var browser = new Browser(inProcess: true);
            browser.SignIn(registrant);
            // SearchVID in the session picks the vendor whose product is reserved; no
            // VendorProducts row exists beforehand, so the join below also shows that reserving
            // creates one.
            browser.SetSession("SearchVID", vendor);
            browser.Open(page.TabID, "&ProductID=" + product);
            browser.Click("Reserve", "RadDatePicker1", "2027-03-02T09:00", "RadDatePicker2", "2027-03-03T17:00", "txtQuantity", "4");
            Assert.Equal("Your reservation has been made.", BookingMessage(browser));
            // Four units are reserved and none purchased, for exactly the chosen times.
            Assert.Equal(new object[] { new DateTime(2027, 3, 2, 9, 0, 0), new DateTime(2027, 3, 3, 17, 0, 0), 4, 0 }, Site.Table("SELECT b.StartDate, b.EndDate, " +
                "b.BookQtyReserved, b.BookQtyPurchased FROM VendorBookings b JOIN VendorProducts vp USING (VendorProductID) WHERE vp.VendorID = @p0 AND vp.ProductID = @p1",
                vendor, product).Rows[0].ItemArray);
        }

        [Fact]
        public void TheWishListGoesToTheShopsSavedCartAndTheEditLinkShowsToThoseAllowed()
        {
            int product = Site.AddProduct("Lamp " + Site.Tag(), 30);
            // No store type is set; only the wish list button is turned on.
            var page = Site.AddProductPage(new object[0], "ShowAddToWishlistBtnPD", true);
            var browser = Open(page, product, User());
            // A user without the SCAddProducts role gets no edit link.
            Assert.DoesNotContain("Edit product", browser.Html);
            browser.Click("Add to wishlist");
            // The shop tab is read from the page's PDBuyNowPage setting, so the redirect can be
            // checked against it.
            var shop = Site.Id("SELECT SettingValue::int FROM TabModuleSettings WHERE TabModuleID = @p0 AND SettingName = 'PDBuyNowPage'", page.TabModuleID);
            Assert.Matches("^\\?tabid=" + shop + "&ctl=SavedCart&mid=\\d+$", browser.Address.Query);

            browser = Open(page, product, User("SCAddProducts"));
            // A user in SCAddProducts gets the ibEditProduct button, which opens AddProducts on
            // the same shop tab.
            browser.Submit("ibEditProduct");
            Assert.Matches("^\\?tabid=" + shop + "&ctl=AddProducts&mid=\\d+$", browser.Address.Query);
        }
    }
}
