namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>The store's settings.</summary>
    public class StoreSettingsInfo
    {
        /// <summary>The culture whose currency the store shows prices in, e.g. "en-US".</summary>
        public string StoreCurrency { get; set; }
    }
}
