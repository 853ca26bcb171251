/*
 * Holds the switches and texts that shape the invoice and the order e-mail.
 */
namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>The BuyNow module's settings that the order e-mail and the invoice follow.</summary>
    public class BuyNowSettingsInfo
    {
        public bool ShowProductSKU { get; set; }
        public bool ShowSurcharge { get; set; }
        public bool EmailLink { get; set; }
        public bool EmailDescription { get; set; }
        public bool HidePrice { get; set; }
        public bool EmailManufacturer { get; set; }
        public bool HideSubTotal { get; set; }
        public bool HideShipping { get; set; }
        /// <summary>
        /// Takes effect only when HideShipping is false; then one summed shipping-and-handling line
        /// replaces the two separate ones.
        /// </summary>
        public bool CombineSH { get; set; }
        public bool EnableWebService { get; set; }
        public string ThirdPartyEmail { get; set; }
        public string SendFromEmail { get; set; }
        public string SendToEmail { get; set; }
        /// <summary>
        /// The invoice compares it with "EUVATBYPRODUCT", "EUVAT" and "VATProdInclusive"; any other
        /// value, null included, prints one plain tax line.
        /// </summary>
        public string ValvilioTax { get; set; }
        public string VATGST { get; set; }
    }
}
