using System;

namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>A product in a vendor's store or registry (table VendorProducts), with the vendor's name; QtyCount
    /// is the quantity ordered of it for the vendor.</summary>
    public class VendorProductInfo
    {
        public int VendorProductID { get; set; }
        public int VendorID { get; set; }
        public string VendorName { get; set; }
        public int ProductID { get; set; }
        public string ProductName { get; set; }
        public int PortalID { get; set; }
        public int QtyLimit { get; set; }
        public int QtyPurchased { get; set; }
        public int QtyRefunded { get; set; }
        public int QtyReturned { get; set; }
        public DateTime ReturnDate { get; set; }
        public string ReturnShipper { get; set; }
        public string ReturnNotes { get; set; }
        public string AdjustedNotes { get; set; }
        public string Comments { get; set; }
        public decimal QtyCount { get; set; }
    }
}
