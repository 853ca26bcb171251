namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>A product of a bundle (table BundleDetails), with its price and weight in the bundle.</summary>
    public class ProductBundleDetails
    {
        public int ProductID { get; set; }
        public decimal UnitCost { get; set; }
        public decimal Weight { get; set; }
    }
}
