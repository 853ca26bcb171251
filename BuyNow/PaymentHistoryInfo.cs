namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>A payment (table PaymentHistory). AcctNo holds the card number encrypted.</summary>
    public class PaymentHistoryInfo
    {
        public int PayHistID { get; set; }
        public int CustomerID { get; set; }
        public int OrderID { get; set; }
        public string PayType { get; set; }
        public decimal Amount { get; set; }
        public string AcctNo { get; set; }
        public string ExpRoute { get; set; }
        public string AuthCode { get; set; }
        public string TransID { get; set; }
        /// <summary>"Approved" (or "True") once the payment is taken.</summary>
        public string Status { get; set; }
    }
}
