using System;

namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>A store customer (table Customers).</summary>
    public class CustomerInfo
    {
        public int CustomerID { get; set; }
        public int PortalID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CompanyName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        /// <summary>The state's name (where the country has a list of states, State holds its code).</summary>
        public string StateText { get; set; }
        public string Country { get; set; }
        public string Zip { get; set; }
        public string WorkPhone { get; set; }
        public string HomePhone { get; set; }
        public string Email { get; set; }
        public string DNNLogin { get; set; }
        public bool Contact { get; set; }
        public string IPAddress { get; set; }
        public string UDF { get; set; }
        public string UDTB1 { get; set; }
        public string UDTB2 { get; set; }
        public DateTime UDDate { get; set; }
        /// <summary>The name of the role whose members may order for this customer in the address book.</summary>
        public string BuyerRole { get; set; }
        /// <summary>The site user of DNNLogin; not stored.</summary>
        public int DNNUserID { get; set; }
    }
}
