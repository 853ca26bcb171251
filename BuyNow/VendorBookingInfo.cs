using System;

namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>A booking of a vendor's product (table VendorBookings): the quantity reserved for the period
    /// and the quantity of it purchased.</summary>
    public class VendorBookingInfo
    {
        public int VendorBookingID { get; set; }
        public int VendorID { get; set; }
        public int VendorProductID { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int BookQtyReserved { get; set; }
        public int BookQtyPurchased { get; set; }
        public bool AllDay { get; set; }
    }
}
