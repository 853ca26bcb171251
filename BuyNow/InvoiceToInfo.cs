namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>The EU VAT of an order (table InvoiceTo): the store's rate, or up to three product rates with their amounts.</summary>
    public class InvoiceToInfo
    {
        public decimal EUVATRate { get; set; }
        public decimal EUVATRate0 { get; set; }
        public decimal EUVATAmount0 { get; set; }
        public decimal EUVATRate1 { get; set; }
        public decimal EUVATAmount1 { get; set; }
        public decimal EUVATRate2 { get; set; }
        public decimal EUVATAmount2 { get; set; }
    }
}
