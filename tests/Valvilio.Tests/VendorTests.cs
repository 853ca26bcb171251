/*
 * Drives the vendor module end to end through a Browser, checking rendered HTML, resulting
 * addresses and database rows. Helpers at the top build a vendor module with settings, a signed-in
 * user holding given roles, and Vendors and VendorProducts rows inserted by SQL. They also build a
 * module control address and flatten a grid's rows into text. Each test makes its own module,
 * users and names carrying a Site.Tag value, so lookups by name, mail subject or LIKE match only
 * that test's rows. Every step sets up or checks data with SQL around the browser actions.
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
    public class VendorTests
    {
        /// <summary>A vendor module on a new page, with the given settings (name, value, ...).</summary>
        static ModuleInfo Menu(params object[] settings)
        {
            // Settings come as name/value pairs: index i is the name, cast to string, and i+1 is
            // its value, so Menu("VendorType", "Rental") stores one setting. An odd count throws
            // IndexOutOfRangeException on the last name, and Menu() leaves every setting unset.
            var menu = Site.AddModule("Valvilio.Vendor");
            for (int i = 0; i < settings.Length; i += 2)
                Site.Setting(menu, (string)settings[i], settings[i + 1]);
            return menu;
        }

        /// <summary>A browser signed in as a new user holding the roles; its user name.</summary>
        static Browser User(out string name, params string[] roles)
        {
            // The tag makes each user name distinct. The name is also handed back, so a test can
            // store it as a vendor's DNNLogin and tie that vendor to this user.
            name = "vendor-user-" + Site.Tag();
            Site.AddUser(name, roles);
            var browser = new Browser();
            // Signing in before returning means every later request from this browser runs as the
            // new user.
            browser.SignIn(name);
            return browser;
        }

        static int Vendor(string name, string login = null, int portal = 0)
        {
            // Fixed contact names and city fill the required columns; the last name and city
            // reappear in the vendor grid assertions. A null login leaves the vendor tied to no
            // user. The new VendorID comes back from the RETURNING clause.
            return Site.Id("INSERT INTO Vendors (VendorName, DNNLogin, FirstName1, LastName1, City, PortalID) VALUES (@p0, @p1, 'Rita', 'Reed', 'Boston', @p2) " +
                "RETURNING VendorID", name, login, portal);
        }

        static int VendorProduct(int vendor, int product, string name)
        {
            // Every row gets a quantity limit of 5, and the generated VendorProductID is returned.
            return Site.Id("INSERT INTO VendorProducts (VendorID, ProductID, ProductName, QtyLimit) VALUES (@p0, @p1, @p2, 5) RETURNING VendorProductID",
                vendor, product, name);
        }

        static string Control(ModuleInfo module, string key, string query = "")
        {
            // For tab 7, key "Settings" and module 9 this gives
            // "Default.aspx?tabid=7&ctl=Settings&mid=9". The query is appended verbatim, so it
            // must start with "&".
            return "Default.aspx?tabid=" + module.TabID + "&ctl=" + key + "&mid=" + module.ModuleID + query;
        }

        static string[] Rows(Browser browser, string grid)
        {
            // Takes the first table whose opening tag contains the grid text, lazily up to the
            // first closing tag. The grid text goes into the pattern unescaped. If nothing
            // matches, Value is empty and no rows are returned.
            string table = Regex.Match(browser.Html, "<table[^>]*" + grid + ".*?</table>", RegexOptions.Singleline).Value;
            // Skip(1) drops the first row as a header. Each row's td cells lose their tags, are
            // HTML-decoded and trimmed, then joined with " | ", and runs of whitespace collapse to
            // one space. An empty cell therefore reads as "| |" in the expected strings.
            return Regex.Matches(table, "<tr.*?</tr>", RegexOptions.Singleline).Cast<Match>().Skip(1).Select(row => Regex.Replace(string.Join(" | ",
                Regex.Matches(row.Value, "<td.*?</td>", RegexOptions.Singleline).Cast<Match>()
                    .Select(cell => WebUtility.HtmlDecode(Regex.Replace(cell.Value, "<[^>]*>", "")).Trim())), "\\s+", " ")).ToArray();
        }

        /// <summary>
        /// The same menu sends each kind of user somewhere different. Administrators go to the
        /// vendor list. A registrant whose login matches a vendor's DNNLogin goes to that vendor in
        /// edit mode. A registrant with no vendor gets the blank add form.
        /// </summary>
        [Fact]
        public void MenuSendsAdministratorsRegistrantsAndOtherUsersOnToTheirPages()
        {
            // Only the search module's page number is used, as the Exit button's target.
            var exit = Site.AddModule("Valvilio.Search");
            var menu = Menu("ExitButtonPage", exit.TabID);
            string name;
            var admin = User(out name, "Administrators");
            admin.Open(menu.TabID);
            admin.Click("Manage Vendors");
            Assert.Contains("ctl=ManageVendors", admin.Address.Query);

            var registrant = User(out name, "SCRegistrant");
            // Storing the registrant's own user name as DNNLogin is what links this vendor to
            // them.
            int vendor = Vendor("Registry " + name, name);
            registrant.Open(menu.TabID);
            registrant.Click("Manage Vendors");
            Assert.Contains("ctl=AddVendor&mid=" + menu.ModuleID + "&VendorID=" + vendor + "&Mode=Edit", registrant.Address.Query);
            // Once the vendor has a product row, Manage Products leads to the product page.
            VendorProduct(vendor, Site.AddProduct("Vase", 10), "Vase");
            registrant.Open(menu.TabID);
            registrant.Click("Manage Products");
            Assert.Contains("ctl=VendorProducts", registrant.Address.Query);

            var newcomer = User(out name, "SCRegistrant");
            newcomer.Open(menu.TabID);
            newcomer.Click("Manage Vendors");
            // EndsWith proves neither VendorID nor Mode is appended when the user has no vendor
            // record.
            Assert.EndsWith("ctl=AddVendor&mid=" + menu.ModuleID, newcomer.Address.Query);
            newcomer.Open(menu.TabID);
            newcomer.Click("Manage Products");
            Assert.Contains("There is no registry for your login yet.", newcomer.Html);
            newcomer.Click("Manage Bookings");
            Assert.Contains("ctl=ManageBookings", newcomer.Address.Query);
            newcomer.Open(menu.TabID);
            newcomer.Click("Exit");
            // Equal rather than Contains: Exit leads to the bare page of the configured tab and
            // nothing else.
            Assert.Equal("?tabid=" + exit.TabID, newcomer.Address.Query);
            // Opened directly, the product page still offers the add button to a user who has no
            // vendor record.
            newcomer.Open(Control(menu, "VendorProducts"));
            Assert.Contains("btnAddProductNav", newcomer.Html);
        }

        /// <summary>
        /// An anonymous browser sees menu and link titles picked by VendorType, for example
        /// "Registry Menu" and "Manage Registry" for WeddingRegistrant. Both manage links ask it to
        /// log in instead of opening a form.
        /// </summary>
        [Fact]
        public void MenuTitlesFollowTheVendorTypeAndVisitorsAreAskedToLogIn()
        {
            var browser = new Browser();
            browser.Open(Menu("VendorType", "WeddingRegistrant").TabID);
            Assert.Contains(">Registry Menu<", browser.Html);
            Assert.Contains("To request a license key", browser.Html);
            browser.Click("Manage Registry");
            Assert.Contains("Please log in to manage your record.", browser.Html);
            browser.Click("Manage Products");
            Assert.Contains("You must be logged in.", browser.Html);
            // A second module with VendorType Rental renames the menu and the manage link.
            browser.Open(Menu("VendorType", "Rental").TabID);
            Assert.Contains(">Rental Menu<", browser.Html);
            Assert.Contains(">Manage Rentals<", browser.Html);
        }

        [Fact]
        public void SettingsLoadAndSaveEveryOption()
        {
            // No settings are given, so VendorType starts unset and its absence can be checked
            // after a failed save.
            var menu = Menu();
            var shop = Site.AddShop();
            var browser = new Browser();
            browser.Open(Control(menu, "Settings"));
            // An invalid sender address blocks the whole save, so even VendorType, which this post
            // did not touch, remains unwritten.
            browser.Submit("cmdUpdate", "txtSendFromEmail", "not an address");
            Assert.Contains("Enter an e-mail address.", browser.Html);
            Assert.Null(Site.Scalar("SELECT SettingValue FROM TabModuleSettings WHERE TabModuleID = @p0 AND SettingName = 'VendorType'", menu.TabModuleID));
            // Only the second custom box is switched on; the fifth gets a label but stays
            // unchecked.
            browser.Submit("cmdUpdate", "ddlBuyNowPage", shop.TabID.ToString(), "ddlExitButtonPage", menu.TabID.ToString(), "rblVendorType", "GiftRegistrant",
                "chkShowUDTB2", "on", "txtUDTB2", "Colour", "txtUDTB5", "Size", "txtSendFromEmail", "gifts@example.com", "txtVendorEmailSubject", "Welcome");
            browser.Open(Control(menu, "Settings"));
            Assert.Equal(new[] { shop.TabID.ToString(), menu.TabID.ToString(), "GiftRegistrant", "Colour", "Size", "gifts@example.com", "Welcome" },
                new[] { "ddlBuyNowPage", "ddlExitButtonPage", "rblVendorType", "txtUDTB2", "txtUDTB5", "txtSendFromEmail", "txtVendorEmailSubject" }
                    .Select(browser.Value));
            // After the buy-now page's tab is marked deleted, the settings page must still open
            // and load the other saved values.
            Site.Table("UPDATE Tabs SET IsDeleted = true WHERE TabID = @p0", shop.TabID);
            browser.Open(Control(menu, "Settings"));
            Assert.Equal("gifts@example.com", browser.Value("txtSendFromEmail"));
            // An unchecked box is absent from the fields the form would post, so presence reads as
            // checked: only the second box is on.
            Assert.Equal(new[] { false, true, false }, new[] { "chkShowUDTB1", "chkShowUDTB2", "chkShowUDTB5" }.Select(c => browser.Fields().ContainsKey(browser.Name(c))));
        }

        [Fact]
        public void VendorListPagesSearchesSortsAndLeadsToTheVendorsPages()
        {
            var menu = Menu();
            // The vendors go into the portal number returned here, so the grid counts only these
            // twelve.
            int portal = Site.NewPortal(menu);
            // 'A' + i for i = 0..11 names the vendors A through L.
            int[] vendors = Enumerable.Range(0, 12).Select(i => Vendor("Vendor " + (char)('A' + i), null, portal)).ToArray();
            string name;
            var browser = User(out name, "Administrators");
            browser.Open(Control(menu, "ManageVendors"));
            // With the default page size of 10, twelve vendors show as 1-10 and the Next page as
            // 11-12, starting at Vendor K.
            Assert.Contains(">1-10 of 12<", browser.Html);
            Assert.StartsWith("Edit | Vendor A |", Rows(browser, "grdVendor")[0]);
            browser.Click("Next");
            Assert.Contains(">11-12 of 12<", browser.Html);
            Assert.StartsWith("Edit | Vendor K |", Rows(browser, "grdVendor")[0]);
            // The lower-case "vendor c" still finds "Vendor C", so the name search ignores case.
            browser.Submit("btnSearch", "ddlSearch", "VendorName", "txtSearch", "vendor c");
            Assert.Equal(new[] { "Edit | Vendor C | Reed | Boston | 1/1/1900 | | Products | Delete" }, Rows(browser, "grdVendor"));
            Assert.Contains(">1-1 of 1<", browser.Html);
            // Deleting from the grid removes the database row, not just the grid entry.
            browser.ClickInRow("Vendor C", "Delete");
            Assert.Empty(Rows(browser, "grdVendor"));
            Assert.Equal(0L, Site.Scalar("SELECT count(*) FROM Vendors WHERE VendorID = @p0", vendors[2]));
            browser.Submit("btnSearch", "txtSearch", "");
            // Clearing the search and showing 25 per page lists the 11 remaining vendors on one
            // page.
            browser.Change("ddlRecords", "25");
            Assert.Contains(">1-11 of 11<", browser.Html);
            // After one click on the Name header, Vendor L, the last name, comes first.
            browser.Click("Name");
            Assert.StartsWith("Edit | Vendor L |", Rows(browser, "grdVendor")[0]);

            // The row links route by VendorID: Products to the product page, Edit to the form in
            // edit mode, and the add button to Mode=Add with no VendorID.
            browser.ClickInRow("Vendor B", "Products");
            Assert.EndsWith("ctl=VendorProducts&mid=" + menu.ModuleID + "&VendorID=" + vendors[1], browser.Address.Query);
            browser.Open(Control(menu, "ManageVendors"));
            browser.ClickInRow("Vendor B", "Edit");
            Assert.EndsWith("ctl=AddVendor&mid=" + menu.ModuleID + "&VendorID=" + vendors[1] + "&Mode=Edit", browser.Address.Query);
            browser.Open(Control(menu, "ManageVendors"));
            browser.Submit("btnAddVendor");
            Assert.EndsWith("ctl=AddVendor&mid=" + menu.ModuleID + "&Mode=Add", browser.Address.Query);
        }

        [Fact]
        public void VendorFormAddsWithLogoAndWelcomeMailThenEdits()
        {
            string subject = "Welcome " + Site.Tag();
            // The sender and subject settings drive the welcome mail. ShowUDTB1 and UDTB1 make the
            // first custom field visible under the label Website.
            var menu = Menu("VendorSendFromEmail", "vendors@example.com", "VendorEmailSubject", subject, "ShowUDTB1", "True", "UDTB1", "Website");
            string admin;
            var browser = User(out admin, "Administrators");
            browser.Open(Control(menu, "AddVendor", "&Mode=Add"));
            Assert.Contains(">Website<", browser.Html);
            // Posting only a first name fails validation, and the message is rendered as a list
            // item.
            browser.Submit("btnSubmit", "txtFirstName1", "Rita");
            Assert.Contains("<li>Enter the name.</li>", browser.Html);
            // Choosing Canada reloads the state list with Canadian provinces; switching back
            // restores US states for the save.
            browser.Change("ddlCountry", "CA");
            Assert.Contains(">Ontario<", browser.Html);
            browser.Change("ddlCountry", "US");
            string logo = "logo-" + Site.Tag() + ".png";
            browser.Upload("btnSubmit", "FileUpload1", logo, "the logo", "txtVendorName", "Rita's Registry " + subject, "txtFirstName1", "Rita", "txtLastName1", "Reed",
                "txtStartDate", "1/10/2027", "txtParentAddress", "1 Main St", "txtParentCity", "Boston", "ddlParentState", "MA", "txtParentZip", "02101",
                "txtParentEmail", "rita@example.com", "txtPhone1", "555 1234", "txtDNNLogin", "rita-" + subject, "txtUDTB1", "rita.example");
            Assert.Contains("Record Saved", browser.Html);
            var row = Site.Table("SELECT * FROM Vendors WHERE VendorName = @p0", "Rita's Registry " + subject).Rows[0];
            // An end date left empty is stored as the fixed placeholder date, and a new vendor is
            // saved as active.
            Assert.Equal(new object[] { "rita-" + subject, "MA", "US", new DateTime(2027, 1, 10), new DateTime(1900, 1, 1), "rita.example", true },
                new[] { "DNNLogin", "State", "Country", "StartDate", "EndDate", "UDTB1", "Active" }.Select(c => row[c]));
            // The stored logo name is the uploaded name with a prefix ending in "_".
            Assert.EndsWith("_" + logo, (string)row["Logo"]);
            // Mail is read from files in the directory named by VALVILIO_MAIL, or the fallback
            // path. The trailing "\r" anchors the whole subject line, and Single throws unless
            // exactly one mail matches.
            string mail = Directory.GetFiles(Environment.GetEnvironmentVariable("VALVILIO_MAIL") ?? "/tmp/valvilio-test-mail").Select(File.ReadAllText)
                .Single(m => m.Contains("Subject: " + subject + "\r"));
            Assert.Contains("From: vendors@example.com", mail);
            // The welcome mail goes to the signed-in user's own address, not the parent e-mail
            // typed in the form.
            Assert.Contains("To: " + admin + "@example.com", mail);
            Assert.Contains("Thank you for registering.", mail);
            // The uploaded content is served back under the portal's image folder by the stored
            // name.
            Assert.Equal("the logo", new Browser().Open("Portals/0/ValvilioCart/Images/" + row["Logo"]));

            browser.Open(Control(menu, "AddVendor", "&VendorID=" + row["VendorID"] + "&Mode=Edit"));
            // In edit mode the placeholder end date reloads as an empty field.
            Assert.Equal(new[] { "Rita's Registry " + subject, "1/10/2027", "", "MA", "rita-" + subject },
                new[] { "txtVendorName", "txtStartDate", "txtEndDate", "ddlParentState", "txtDNNLogin" }.Select(browser.Value));
            browser.Submit("btnSubmit", "txtParentCity", "Salem");
            Assert.Contains("Record Saved", browser.Html);
            // Saving without a new upload keeps the existing logo name.
            Assert.Equal(new object[] { "Salem", row["Logo"] }, Site.Table("SELECT City, Logo FROM Vendors WHERE VendorID = @p0", row["VendorID"]).Rows[0].ItemArray);

            // Setting Canada and a province directly checks that the form loads the matching
            // province list, selects the stored province, and keeps it on save.
            Site.Table("UPDATE Vendors SET Country = 'CA', State = 'NS' WHERE VendorID = @p0", row["VendorID"]);
            browser.Open(Control(menu, "AddVendor", "&VendorID=" + row["VendorID"] + "&Mode=Edit"));
            Assert.Equal(new[] { "CA", "NS" }, new[] { "ddlCountry", "ddlParentState" }.Select(browser.Value));
            browser.Submit("btnSubmit", "txtParentCity", "Halifax");
            Assert.Equal(new object[] { "Halifax", "NS", "CA" }, Site.Table("SELECT City, State, Country FROM Vendors WHERE VendorID = @p0", row["VendorID"]).Rows[0].ItemArray);
        }

        [Fact]
        public void RegistrantsEditOnlyTheirOwnRecordKeepATypedStateAndTheirOwnLogoOfASharedFileName()
        {
            var menu = Menu();
            string name, other;
            var registrant = User(out name, "SCRegistrant");
            int own = Vendor("Own " + name, name), others = Vendor("Others " + name, "someone-" + name);
            // A registrant who opens another user's vendor gets an empty form instead of that
            // record.
            registrant.Open(Control(menu, "AddVendor", "&VendorID=" + others + "&Mode=Edit"));
            Assert.Equal("", registrant.Value("txtVendorName"));

            string logo = "shared-" + Site.Tag() + ".png";
            string[] fields = { "txtParentAddress", "1 Hauptstr.", "txtParentEmail", "reg@example.com", "txtPhone1", "555 1234" };
            registrant.Open(Control(menu, "AddVendor", "&VendorID=" + own + "&Mode=Edit"));
            Assert.Equal("Own " + name, registrant.Value("txtVendorName"));
            // For Germany the form takes a free-text state, which is saved and reloaded as typed.
            registrant.Change("ddlCountry", "DE");
            registrant.Upload("btnSubmit", "FileUpload1", logo, "own logo", fields.Concat(new[] { "txtState", "Bayern" }).ToArray());
            Assert.Contains("Record Saved", registrant.Html);
            registrant.Open(Control(menu, "AddVendor", "&VendorID=" + own + "&Mode=Edit"));
            Assert.Equal(new[] { "DE", "Bayern" }, new[] { "ddlCountry", "txtState" }.Select(registrant.Value));

            var newcomer = User(out other, "SCRegistrant");
            newcomer.Open(Control(menu, "AddVendor"));
            // The newcomer uploads a file of the same name. Each vendor must still serve its own
            // content, so stored logo names must differ.
            newcomer.Upload("btnSubmit", "FileUpload1", logo, "newcomer logo", fields.Concat(new[] { "txtVendorName", "New " + other, "txtFirstName1", "Nina",
                "txtLastName1", "Neu", "txtParentCity", "Boston", "ddlParentState", "MA", "txtParentZip", "02101" }).ToArray());
            Assert.Contains("Record Saved", newcomer.Html);
            Assert.Equal(new[] { "own logo", "newcomer logo" }, new[] { "Own " + name, "New " + other }.Select(vendor =>
                new Browser().Open("Portals/0/ValvilioCart/Images/" + Site.Scalar("SELECT Logo FROM Vendors WHERE VendorName = @p0", vendor))));
        }

        [Fact]
        public void VendorProductsAreAddedOnceEditedAndDeletedWithOrderedAndRemainingQuantities()
        {
            var menu = Menu();
            string vendorName = "Products " + Site.Tag();
            int vendor = Vendor(vendorName);
            string product = "Lamp " + Site.Tag();
            int productId = Site.AddProduct(product, 20);
            string name;
            var browser = User(out name, "Administrators");
            browser.Open(Control(menu, "VendorProducts", "&VendorID=" + vendor));
            // The add form is opened first; its fields are then posted together with the add
            // button.
            browser.Submit("btnAddProductNav");
            browser.Submit("btnAddProduct", "ddlProduct", productId.ToString(), "txtQtyLimit", "5", "txtQtyPurchased", "1", "txtReturnShipper", "UPS");
            Assert.Contains("Product Saved Successfully", browser.Html);
            browser.Submit("btnAddProductNav");
            // Reopening the add form clears fields left over from the previous product.
            Assert.Equal("", browser.Value("txtReturnShipper"));
            browser.Submit("btnAddProduct", "ddlProduct", productId.ToString(), "txtQtyLimit", "2");
            // The same product cannot be added twice to one vendor, and only one row exists
            // afterwards.
            Assert.Contains("Product already added to event.", browser.Html);
            Assert.Equal(1L, Site.Scalar("SELECT count(*) FROM VendorProducts WHERE VendorID = @p0", vendor));

            // One order of 2 units for this vendor shows up in the product grid next to the limit
            // of 5 and the purchase of 1.
            int order = Site.Id("INSERT INTO StoreOrders (VendorID) VALUES (@p0) RETURNING OrderID", vendor);
            Site.Table("INSERT INTO StoreOrderDetails (OrderID, ProductID, Quantity) VALUES (@p0, @p1, 2)", order, productId);
            browser.Open(Control(menu, "VendorProducts", "&VendorID=" + vendor));
            Assert.Equal(new[] { "Edit | " + vendorName + " | " + product + " | 5 | 2.00 | 1 | 0 | 2.00 | Delete" }, Rows(browser, "grdVendorProduct"));
            browser.Submit("btnEditProductNav");
            // Choosing the vendor in edit navigation lists the same row as opening by VendorID.
            browser.Change("ddlVendor", vendor.ToString());
            Assert.Equal(new[] { "Edit | " + vendorName + " | " + product + " | 5 | 2.00 | 1 | 0 | 2.00 | Delete" }, Rows(browser, "grdVendorProduct"));
            browser.ClickInRow(product, "Edit");
            Assert.Equal("UPS", browser.Value("txtReturnShipper"));
            // Editing updates the existing row in place: a new limit of 8 and a return date.
            browser.Submit("btnAddProduct", "txtQtyLimit", "8", "txtReturnDate", "2/1/2027");
            Assert.Equal(new object[] { 8, new DateTime(2027, 2, 1) }, Site.Table("SELECT QtyLimit, ReturnDate FROM VendorProducts WHERE VendorID = @p0", vendor).Rows[0].ItemArray);
            browser.ClickInRow(product, "Delete");
            Assert.Equal(0L, Site.Scalar("SELECT count(*) FROM VendorProducts WHERE VendorID = @p0", vendor));
        }

        [Fact]
        public void BookingsAreEditedDeletedAndPurchasedIntoTheCartUnlessAlreadyPurchased()
        {
            var shop = Site.AddShop();
            var menu = Menu("VendorBuyNowPage", shop.TabID);
            int vendor = Vendor("Bookings " + Site.Tag());
            string product = "Tent " + Site.Tag();
            int productId = Site.AddProduct(product, 50);
            int vendorProduct = VendorProduct(vendor, productId, product);
            string insert = "INSERT INTO VendorBookings (VendorID, VendorProductID, StartDate, EndDate, BookQtyReserved, BookQtyPurchased) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)";
            // The first booking is reserved but not purchased, with times of day; the second is
            // already fully purchased.
            Site.Table(insert, vendor, vendorProduct, new DateTime(2027, 1, 10, 10, 0, 0), new DateTime(2027, 1, 12, 10, 0, 0), 2, 0);
            Site.Table(insert, vendor, vendorProduct, new DateTime(2027, 3, 1), new DateTime(2027, 3, 2), 1, 1);
            string name;
            // With no roles given, the user is only signed in.
            var browser = User(out name);
            browser.Open(Control(menu, "ManageBookings"));
            browser.Change("ddlVendor", vendor.ToString());
            browser.Change("ddlProduct", productId.ToString());
            Assert.Equal(new[] { "1/10/2027 | 1/12/2027 | 2 | 0 | Edit Purchase Delete", "3/1/2027 | 3/2/2027 | 1 | 1 | Edit Purchase Delete" },
                Rows(browser, "grdBooking"));
            // Purchasing an already purchased booking is refused with a message.
            browser.ClickInRow("3/1/2027", "Purchase");
            Assert.Contains("This booking has already been purchased.", browser.Html);
            browser.ClickInRow("3/1/2027", "Delete");
            Assert.Single(Rows(browser, "grdBooking"));
            browser.ClickInRow("1/10/2027", "Edit");
            // The picker holds the stored start as a local date and time with minutes.
            Assert.Equal("2027-01-10T10:00", browser.Value("RadDatePicker1"));
            // The edit moves the start and sets the quantity to 3; the grid then shows only the
            // edited booking.
            browser.Submit("btnAddBooking", "RadDatePicker1", "2027-01-11T09:00", "txtQuantity", "3");
            Assert.Contains("Booking updated successfully", browser.Html);
            Assert.Equal(new[] { "1/11/2027 | 1/12/2027 | 3 | 0 | Edit Purchase Delete" }, Rows(browser, "grdBooking"));
            browser.ClickInRow("1/11/2027", "Purchase");
            // Purchase leads to the buy-now shop's cart control, which is the last address
            // visited.
            Assert.Contains("?tabid=" + shop.TabID + "&ctl=Cart&mid=" + shop.ModuleID, browser.Visited.Last().Query);
            // Whitespace between tags is removed so the checks do not depend on how the cart XML
            // is indented. The LIKE on the tagged product name finds this test's cart.
            string cart = Regex.Replace((string)Site.Scalar("SELECT Items FROM Carts WHERE Items LIKE @p0", "%" + product + "%"), ">\\s+<", "><");
            // The cart line carries the booking quantity of 3 and the product's price of 50 as the
            // unit cost.
            Assert.Contains("<ProductID>" + productId + "</ProductID><Quantity>3</Quantity><UnitCost>50.00</UnitCost>", cart);
            // The product name in the cart has the booking's start and end times appended in
            // parentheses.
            Assert.Contains("<ProductName>" + product + " (1/11/2027 9:00:00 AM - 1/12/2027 10:00:00 AM)</ProductName>", cart);
        }
    }
}
