namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>How prices show under EU VAT (the BuyNow setting EUVATPriceShowOption).</summary>
    public enum VATPriceShowOption
    {
        ShowPriceVATInc = 1,
        ShowPriceVATExc = 2,
        /// <summary>The price without VAT, and beside it the price with VAT.</summary>
        ShowPriceVATIncLabel = 3
    }
}
