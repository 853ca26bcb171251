/*
 * Drives the Valvilio.AddressBook module through a Browser against the stub host and checks both
 * the rendered HTML and the rows left in the database. Every test creates its own users,
 * customers, roles and module, putting a random tag or GUID into their names so that runs can
 * share one database and the assertions can filter out rows that other runs left behind. The tests
 * cover choosing a customer to order for, which depends on the signed-in user's roles; adding,
 * editing and deleting customers with their logins and country-dependent state lists; managing
 * buyers; and saving the module's settings. Only the first test opens its Browser with inProcess:
 * true and reads session values through it.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using DotNetNuke.Entities.Modules;
using Xunit;

namespace Valvilio.Tests
{
    public class AddressBookTests
    {
        /// <summary>
        /// Inserts a customer whose first name is always Pat, so it shows in the list as "Pat "
        /// plus lastName; login may be null, as it is for the West customer, which has no site
        /// account.
        /// </summary>
        static int Customer(string lastName, string buyerRole, string login)
        {
            return Site.Id("INSERT INTO Customers (FirstName, LastName, BuyerRole, DNNLogin) VALUES ('Pat', @p0, @p1, @p2) RETURNING CustomerID", lastName, buyerRole, login);
        }

        /// <summary>
        /// Takes the first select whose name ends in ddlCustomer, matching non-greedily across
        /// lines so it stops at its own &lt;/select&gt;, and returns each option's text in order;
        /// with no such select the outer match is empty, and so is the result.
        /// </summary>
        static string[] Choices(Browser browser)
        {
            return Regex.Matches(Regex.Match(browser.Html, "<select name=\"[^\"]*ddlCustomer\".*?</select>", RegexOptions.Singleline).Value, ">([^<]+)</option>")
                .Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        [Fact]
        public void CustomersShowByTheBuyerRoleAndChoosingOneOrdersOnItsBehalf()
        {
            // Eight hex digits of a GUID make this run's user, customer and role names unique; the
            // Where(c => c.Contains(tag)) filters below drop customers that other runs left in the
            // list.
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = Site.AddUser("east-customer-" + tag);
            Customer("East " + tag, "SCBUYER-East" + tag, login.Username);
            Customer("West " + tag, "SCBUYER-West" + tag, null);
            // The clerk carries the string equal to the East customer's BuyerRole, and no user
            // carries the West one; the assertions below expect the clerk to see East only and the
            // administrator to see both.
            Site.AddUser("clerk-" + tag, "Sales" + tag, "SCBUYER-East" + tag);
            Site.AddUser("ab-admin-" + tag, "Administrators");
            var book = Site.AddModule("Valvilio.AddressBook");

            var browser = new Browser(inProcess: true);
            browser.Open(book.TabID);
            // Signed out, the list holds only its placeholder, so no customer is offered without a
            // login.
            Assert.Contains("To request a license key", browser.Html);
            Assert.Equal(new[] { "-- Select a customer --" }, Choices(browser));
            browser.SignIn("clerk-" + tag);
            browser.Open(book.TabID);
            Assert.Equal(new[] { "Pat East " + tag }, Choices(browser).Where(c => c.Contains(tag)));
            // Only the administrator, further down, gets the Manage customers link.
            Assert.DoesNotContain("Manage customers", browser.Html);
            // Posting Select with nothing chosen must show the prompt and leave the AddressBook
            // session value unset.
            browser.Click("Select");
            Assert.Contains("Please choose a customer.", browser.Html);
            Assert.Null(browser.Session("AddressBook"));
            // The East option's value is scraped from the page and posted as ddlCustomer;
            // afterwards CustomerInfo in the session holds the user ID of the customer's own
            // login, not the clerk's.
            browser.Click("Select", "ddlCustomer", Regex.Match(browser.Html, "value=\"(\\d+)\">Pat East").Groups[1].Value);
            Assert.Contains("You are now ordering for this customer.", browser.Html);
            Assert.Equal("Yes", browser.Session("AddressBook"));
            Assert.Equal(login.UserID, browser.Session("CustomerInfo", "DNNUserID"));

            // The administrator also sees West, which has no login and a role no user carries, and
            // can order for it too.
            browser.SignIn("ab-admin-" + tag);
            browser.Open(book.TabID);
            Assert.Equal(new[] { "Pat East " + tag, "Pat West " + tag }, Choices(browser).Where(c => c.Contains(tag)));
            Assert.Contains("Manage customers", browser.Html);
            browser.Click("Select", "ddlCustomer", Regex.Match(browser.Html, "value=\"(\\d+)\">Pat West").Groups[1].Value);
            Assert.Contains("You are now ordering for this customer.", browser.Html);
        }

        /// <summary>
        /// Signs in a new administrator under a GUID name in a fresh Browser, opens the module's
        /// page and submits the named control, leaving the browser on whatever screen that control
        /// leads to.
        /// </summary>
        static Browser Admin(ModuleInfo book, string control)
        {
            string admin = "book-admin-" + Guid.NewGuid().ToString("N");
            Site.AddUser(admin, "Administrators");
            var browser = new Browser();
            browser.SignIn(admin);
            browser.Open(book.TabID);
            browser.Submit(control);
            return browser;
        }

        [Fact]
        public void ManagingCustomersMakesTheLoginFirstAndFollowsTheCountrysStates()
        {
            var book = Site.AddModule("Valvilio.AddressBook");
            int portal = Site.NewPortal(book);
            string login = "ab-" + Guid.NewGuid().ToString("N");
            // The role is made in that portal; the form posts its RoleID in ddlBuyerRole, and the
            // check after saving expects the role's name, SCBUYER-North, in Customers.BuyerRole.
            int role = Site.Id("INSERT INTO Roles (RoleName, PortalID) VALUES ('SCBUYER-North', @p0) RETURNING RoleID", portal);
            var browser = Admin(book, "IbManageABCustomers");
            browser.Submit("btnAddCustomerNav");
            // Canada lists its provinces in ddlState, Germany has no list and falls back to the
            // txtState text box, and the country goes back to US so that MA is among the choices
            // the form posts.
            browser.Change("ddlCountry", "CA");
            Assert.Contains(">Ontario</option>", browser.Html);
            browser.Change("ddlCountry", "DE");
            Assert.DoesNotContain(">Ontario</option>", browser.Html);
            Assert.Contains("txtState", browser.Html);
            browser.Change("ddlCountry", "US");
            // Field names and values alternate; the same array is posted again below to test a
            // taken login.
            string[] form = { "txtFirstName", "Carl", "txtLastName", "Cole", "txtCity", "Boston", "ddlState", "MA", "txtZip", "02101",
                "txtDNNLogin", login, "txtNewPassword", "secret", "txtConfirmPassword", "secret", "ddlBuyerRole", role.ToString() };
            browser.Submit("btnAddShipTo", form);
            Assert.Contains("The customer and its login were added.", browser.Html);
            Assert.Equal("SCBUYER-North", Site.Scalar("SELECT BuyerRole FROM Customers WHERE DNNLogin = @p0", login));
            // A separate Browser signs in with the new login and password, exercising the account
            // the form created.
            new Browser().SignIn(login, "secret");

            // The same form posted again must be refused on the login, and the count of 1 shows
            // that no second customer row was written either.
            browser.Submit("btnAddCustomerNav");
            browser.Change("ddlCountry", "US");
            browser.Submit("btnAddShipTo", form);
            Assert.Contains("That login is taken; please choose another.", browser.Html);
            Assert.Equal(1L, Site.Scalar("SELECT count(*) FROM Customers WHERE DNNLogin = @p0", login));

            // Edit fills the form from the saved row and offers no password fields; posting only
            // txtCity changes just the city.
            browser.Submit("btnEditCustomerNav");
            browser.ClickInRow(login, "Edit");
            Assert.Equal(new[] { "Boston", "MA" }, new[] { "txtCity", "ddlState" }.Select(browser.Value));
            Assert.DoesNotContain("txtNewPassword", browser.Html);
            browser.Submit("btnAddShipTo", "txtCity", "Salem");
            Assert.Contains("The customer was updated.", browser.Html);
            Assert.Equal("Salem", Site.Scalar("SELECT City FROM Customers WHERE DNNLogin = @p0", login));

            // Moving the row to Canada and a province behind the module's back checks that Edit
            // builds the province list for the stored country before selecting NS, and that saving
            // keeps it.
            Site.Table("UPDATE Customers SET Country = 'CA', State = 'NS' WHERE DNNLogin = @p0", login);
            browser.ClickInRow(login, "Edit");
            Assert.Equal("NS", browser.Value("ddlState"));
            browser.Submit("btnAddShipTo", "txtCity", "Halifax");
            Assert.Equal(new object[] { "Halifax", "NS" }, Site.Table("SELECT City, State FROM Customers WHERE DNNLogin = @p0", login).Rows[0].ItemArray);

            // Add after an Edit must start a new customer: the first one still has Halifax after
            // the second is saved.
            browser.ClickInRow(login, "Edit");
            browser.Submit("btnAddCustomerNav");
            browser.Change("ddlCountry", "US");
            string second = "ab-" + Guid.NewGuid().ToString("N");
            // Only the login is swapped; the query below expects the new login's stored password
            // to equal the lowercase hex SHA-256 of secret, which is what UserController.Hash
            // writes.
            browser.Submit("btnAddShipTo", form.Select(f => f == login ? second : f).ToArray());
            Assert.Contains("The customer and its login were added.", browser.Html);
            Assert.Equal("Halifax", Site.Scalar("SELECT City FROM Customers WHERE DNNLogin = @p0", login));
            Assert.Equal(true, Site.Scalar("SELECT u.Password = encode(sha256('secret'), 'hex') FROM Users u JOIN Customers c ON c.DNNLogin = u.Username " +
                "WHERE u.Username = @p0", second));

            // Delete must remove the customer both from the grid and from Customers.
            browser.ClickInRow(login, "Delete");
            Assert.DoesNotContain(login, browser.Html);
            Assert.Equal(0L, Site.Scalar("SELECT count(*) FROM Customers WHERE DNNLogin = @p0", login));
        }

        [Fact]
        public void ManagingBuyersAddsEditsAndDeletes()
        {
            string login = "buyer-" + Guid.NewGuid().ToString("N");
            var browser = Admin(Site.AddModule("Valvilio.AddressBook"), "IbManageBuyers");
            // Saving a new buyer closes the form, as btnAddBuyer is gone from the page; Edit then
            // shows the stored e-mail.
            browser.Submit("btnAddBuyer", "txtFirstName", "Bea", "txtLastName", "Byer", "txtDNNLogin", login, "txtEmail", "bea@example.com");
            Assert.Contains("Buyer Saved", browser.Html);
            Assert.DoesNotContain("btnAddBuyer", browser.Html);
            browser.ClickInRow(login, "Edit");
            Assert.Equal("bea@example.com", browser.Value("txtEmail"));
            // Posting only the phone keeps the other fields, as the FirstName check shows.
            browser.Submit("btnAddBuyer", "txtPhone", "555 0100");
            Assert.Contains("Buyer Saved", browser.Html);
            Assert.Equal(new object[] { "Bea", "555 0100" }, Site.Table("SELECT FirstName, Phone FROM Buyers WHERE DNNLogin = @p0", login).Rows[0].ItemArray);
            browser.ClickInRow(login, "Delete");
            Assert.Equal(0L, Site.Scalar("SELECT count(*) FROM Buyers WHERE DNNLogin = @p0", login));
            // Back returns to the module's main view, recognised by its customer list.
            browser.Submit("btnBack");
            Assert.Contains("ddlCustomer", browser.Html);
        }

        [Fact]
        public void SettingsKeepShopPageAndThemeAndCancelGoesBack()
        {
            var shop = Site.AddShop();
            var book = Site.AddModule("Valvilio.AddressBook");
            var browser = Admin(book, "IbABSettings");
            browser.Submit("btnSave", "ddlBuyNowPage", shop.TabID.ToString(), "ddlAddressBookTheme", "orange");
            Assert.Contains("Settings saved.", browser.Html);
            // Opening the AddressBookSettings control directly, by ctl and mid, must show both
            // saved values; Cancel must then land on the module's page with no other query
            // parameters.
            browser.Open(book.TabID, "&ctl=AddressBookSettings&mid=" + book.ModuleID);
            Assert.Equal(new[] { shop.TabID.ToString(), "orange" }, new[] { "ddlBuyNowPage", "ddlAddressBookTheme" }.Select(browser.Value));
            browser.Submit("btnCancel");
            Assert.Equal("?tabid=" + book.TabID, browser.Address.Query);
        }
    }
}
