/*
 * Holds the captions of the order's HTML; the invoice fills only some of them and HTML-encodes
 * each one.
 */
namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>The captions of the order e-mail.</summary>
    public class EmailLabelInfo
    {
        public string ProductName { get; set; }
        public string Sku { get; set; }
        public string Quantity { get; set; }
        public string UnitCost { get; set; }
        public string RequestQuote { get; set; }
        public string ShipMethod { get; set; }
        public string SubTotal { get; set; }
        public string Discount { get; set; }
        public string Shipping { get; set; }
        public string Handling { get; set; }
        /// <summary>
        /// Caption of the single line that sums shipping and handling when CombineSH is on.
        /// </summary>
        public string SNH { get; set; }
        public string Tax { get; set; }
        public string VAT { get; set; }
        public string GSTIncl { get; set; }
        public string VATTotal { get; set; }
        public string GSTTotal { get; set; }
        public string PST { get; set; }
        public string Surcharge { get; set; }
        public string Total { get; set; }
        /// <summary>
        /// Used as a format string with the VAT rate as {0}, so a text without {0} drops the rate
        /// and a stray brace makes string.Format throw.
        /// </summary>
        public string EUVAT { get; set; }
        public string EUVATID { get; set; }
        public string ProductVATRate { get; set; }
    }
}
