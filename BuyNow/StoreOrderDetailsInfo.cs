namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>An order line (table StoreOrderDetails).</summary>
    public class StoreOrderDetailsInfo
    {
        public int OrderDetailID { get; set; }
        public int OrderID { get; set; }
        public int PortalID { get; set; }
        public string ProductName { get; set; }
        public string ProductSKU { get; set; }
    }
}
