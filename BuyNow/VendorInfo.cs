using System;

namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>A vendor, gift registry or event (table Vendors); StartDate and EndDate 1900-01-01 stand for
    /// none. In a page of vendors, MoreRecords counts the vendors after the page and TotalRecords all of them.</summary>
    public class VendorInfo
    {
        public int VendorID { get; set; }
        public int PortalID { get; set; }
        public string VendorName { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string FirstName1 { get; set; }
        public string LastName1 { get; set; }
        public string FirstName2 { get; set; }
        public string LastName2 { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string Zip { get; set; }
        public string Email { get; set; }
        public string Phone1 { get; set; }
        public string Fax { get; set; }
        public string DNNLogin { get; set; }
        public string UDTB1 { get; set; }
        public string UDTB2 { get; set; }
        public string UDTB3 { get; set; }
        public string UDTB4 { get; set; }
        public string UDTB5 { get; set; }
        public string Comments { get; set; }
        public bool Active { get; set; }
        public string Logo { get; set; }
        public int MoreRecords { get; set; }
        public int TotalRecords { get; set; }
    }
}
