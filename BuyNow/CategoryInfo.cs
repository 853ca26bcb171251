namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>A product category (table Categories).</summary>
    public class CategoryInfo
    {
        /// <summary>The category's search-friendly address part; empty when it has none.</summary>
        public string CatSEOURL { get; set; }
    }
}
