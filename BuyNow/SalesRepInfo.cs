namespace Valvilio.BuyNow.Objects
{
    /// <summary>A sales organisation or rep (table SalesRep); its OrgName is the value of the rep's profile
    /// field that the orders carry.</summary>
    public class SalesRepInfo
    {
        public int SalesRepID { get; set; }
        public int PortalID { get; set; }
        public string OrgName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string Zip { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Notes { get; set; }
        public string IDNumber { get; set; }
    }
}
