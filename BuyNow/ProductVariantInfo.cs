/*
 * Plain holder filled by column name; the option's group appears both as an ID and as a name, and
 * ConditionalGroupID stays 0 when its column is NULL or absent.
 */
namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>An option of a product (table Variants) with its group (VariantGroups).</summary>
    public class ProductVariantInfo
    {
        public int VariantID { get; set; }
        public int VariantGroupID { get; set; }
        public string VariantGroup { get; set; }
        public string VariantName { get; set; }
        public decimal PriceAdjustment { get; set; }
        public decimal WeightAdjustment { get; set; }
        public int ConditionalGroupID { get; set; }
        public string VariantImage { get; set; }
        public string VariantIconImage { get; set; }
        public string IconImageOption { get; set; }
        public string DropDownImageOption { get; set; }
    }
}
