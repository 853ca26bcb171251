namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>A payment (table PaymentHistory).</summary>
    public class PaymentHistoryInfo
    {
        public int PayHistID { get; set; }
        public int CustomerID { get; set; }
        public string PayType { get; set; }
        public decimal Amount { get; set; }
        public string TransID { get; set; }
    }
}
