namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>The SKU and stock of one combination of a product's options (table VariantInventory).</summary>
    public class VariantInventoryInfo
    {
        public string Sku { get; set; }
        public int Qty { get; set; }
    }
}
