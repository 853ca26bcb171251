using System;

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
            return Convert.ToInt32(Data.Scalar("INSERT INTO PaymentHistory (CustomerID, PayType, Amount, AcctNo, ExpRoute, AuthCode, Address, City, " +
                "State, Zip, Country, Status, TransID, NameOnCard) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13) " +
                "RETURNING PayHistID", customerId, payType, amount, acctNo, expRoute, authCode, address, city, state, zip, country, status, transId, nameOnCard));
        }

        /// <summary>The customer whose site login is dnnLogin (the latest), or null.</summary>
        public CustomerInfo GetCustomer(string dnnLogin)
        {
            return Data.Fill<CustomerInfo>("SELECT * FROM Customers WHERE DNNLogin = @p0 ORDER BY CustomerID DESC LIMIT 1", dnnLogin);
        }
    }
}
