using System;

namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>An order (table StoreOrders).</summary>
    public class StoreOrdersInfo
    {
        public int OrderID { get; set; }
        public DateTime OrderDate { get; set; }
        public string Status { get; set; }
        public string AffiliateId { get; set; }
        public string ShipFirstName { get; set; }
        public string ShipState { get; set; }
        public string ShipCountry { get; set; }
    }
}
