/*
 * Reads and writes customers and payments through Data. Inserts hand back their new IDs through
 * RETURNING, and lookups return null when nothing matches. The address-book add and update share
 * one ordered value array. The methods keep no state, so each call runs one independent statement.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>Customers and their payments.</summary>
    public class RegistrationController
    {
        /// <returns>The new CustomerID.</returns>
        public int AddCustomer(string firstName, string lastName, string address1, string address2, string city, string country, string state,
            string zip, string workPhone, string homePhone, string email, string dnnLogin, bool contact, string ipAddress, string udf,
            string udtb1, string udtb2, string companyName, int portalId, DateTime udDate)
        {
            // Arguments bind in order as @p0 to @p19, so their order must follow the column list;
            // RETURNING hands the new ID back through Scalar.
            return Convert.ToInt32(Data.Scalar("INSERT INTO Customers (FirstName, LastName, Address1, Address2, City, Country, State, Zip, WorkPhone, " +
                "HomePhone, Email, DNNLogin, Contact, IPAddress, UDF, UDTB1, UDTB2, CompanyName, PortalID, UDDate) VALUES (@p0, @p1, @p2, @p3, @p4, " +
                "@p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18, @p19) RETURNING CustomerID",
                firstName, lastName, address1, address2, city, country, state, zip, workPhone, homePhone, email, dnnLogin, contact, ipAddress, udf,
                udtb1, udtb2, companyName, portalId, udDate));
        }

        /// <summary>Records a payment. The callers pass the fields 12 and 16 to 18 empty; what they hold isn't known.</summary>
        /// <returns>The new PayHistID.</returns>
        public int AddPaymentHistory(int customerId, string payType, decimal amount, string acctNo, string expRoute, string authCode, string address,
            string city, string state, string zip, string country, string field12, string status, string transId, string nameOnCard,
            string field16, string field17, string field18)
        {
            // Fourteen values are bound, @p0 to @p13, with status as @p11 right after country.
            return Convert.ToInt32(Data.Scalar("INSERT INTO PaymentHistory (CustomerID, PayType, Amount, AcctNo, ExpRoute, AuthCode, Address, City, " +
                "State, Zip, Country, Status, TransID, NameOnCard) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13) " +
                "RETURNING PayHistID", customerId, payType, amount, acctNo, expRoute, authCode, address, city, state, zip, country, status, transId, nameOnCard));
        }

        /// <summary>The customer whose site login is dnnLogin (the latest), or null.</summary>
        public CustomerInfo GetCustomer(string dnnLogin)
        {
            // Several customers may share a login; the highest CustomerID is returned.
            return Data.Fill<CustomerInfo>("SELECT * FROM Customers WHERE DNNLogin = @p0 ORDER BY CustomerID DESC LIMIT 1", dnnLogin);
        }

        /// <summary>The customers for the address book's list: every one of the portal for "SCBUYER", those of that
        /// buyer role for a role name, none for "NoRole"; each with CustomerShipTo, its name and address.</summary>
        public DataSet ListABCustomers(string buyerRole, int portalId)
        {
            // With @p1 = 'SCBUYER' every customer of the portal passes, any other role needs a
            // matching BuyerRole, and 'NoRole' fails the last test for every row. concat_ws skips
            // NULLs and nullif turns empty fields into NULL, so names "A" and "B" with no company,
            // Address1 "1 Main St" and City "X" give "A B, 1 Main St, X"; if either name is NULL,
            // the name part is NULL and is dropped.
            return Data.DataSet("SELECT CustomerID, concat_ws(', ', FirstName || ' ' || LastName, nullif(CompanyName, ''), nullif(Address1, ''), nullif(City, '')) " +
                "AS CustomerShipTo FROM Customers WHERE PortalID = @p0 AND (@p1 = 'SCBUYER' OR BuyerRole = @p1) AND @p1 <> 'NoRole' ORDER BY LastName, FirstName",
                portalId, buyerRole);
        }

        public List<CustomerInfo> ListCustomers(int portalId)
        {
            return Data.List<CustomerInfo>("SELECT * FROM Customers WHERE PortalID = @p0 ORDER BY LastName, FirstName", portalId);
        }

        /// <summary>The customer, with StateText the name of the state (where its country has a list of states).</summary>
        public CustomerInfo GetCustomerByID(int customerId)
        {
            // The LEFT JOIN keeps customers whose country and code have no States row; StateText
            // is then the stored State code itself.
            return Data.Fill<CustomerInfo>("SELECT c.*, coalesce(s.State, c.State) AS StateText FROM Customers c LEFT JOIN States s " +
                "ON s.CountryCode = c.Country AND s.StateCode = c.State WHERE c.CustomerID = @p0", customerId);
        }

        const string AddressBookColumns = "FirstName = @p1, LastName = @p2, CompanyName = @p3, Address1 = @p4, Address2 = @p5, City = @p6, State = @p7, " +
            "Country = @p8, Zip = @p9, HomePhone = @p10, WorkPhone = @p11, Email = @p12, DNNLogin = @p13, BuyerRole = @p14, PortalID = @p15";

        static object[] AddressBookValues(CustomerInfo c)
        {
            return new object[] { c.CustomerID, c.FirstName, c.LastName, c.CompanyName, c.Address1, c.Address2, c.City, c.State, c.Country, c.Zip,
                c.HomePhone, c.WorkPhone, c.Email, c.DNNLogin, c.BuyerRole, c.PortalID };
        }

        public void AddABCustomer(CustomerInfo customer)
        {
            // CustomerID is bound as @p0 but not named in the INSERT.
            Data.Execute("INSERT INTO Customers (FirstName, LastName, CompanyName, Address1, Address2, City, State, Country, Zip, HomePhone, WorkPhone, " +
                "Email, DNNLogin, BuyerRole, PortalID) VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15)",
                AddressBookValues(customer));
        }

        public void UpdateABCustomer(CustomerInfo customer)
        {
            Data.Execute("UPDATE Customers SET " + AddressBookColumns + " WHERE CustomerID = @p0", AddressBookValues(customer));
        }

        public void DeleteCustomer(int customerId)
        {
            Data.Execute("DELETE FROM Customers WHERE CustomerID = @p0", customerId);
        }

        /// <summary>The EU VAT of the order, or null.</summary>
        public InvoiceToInfo GetInvoiceToForOrder(int orderId)
        {
            return Data.Fill<InvoiceToInfo>("SELECT * FROM InvoiceTo WHERE OrderID = @p0", orderId);
        }

        public PaymentHistoryInfo GetPaymentHistory(int payHistId)
        {
            return Data.Fill<PaymentHistoryInfo>("SELECT * FROM PaymentHistory WHERE PayHistID = @p0", payHistId);
        }
    }
}
