namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>More about a product (table Products2): whether a signed-in shopper may order it again as last ordered.</summary>
    public class Products2Info
    {
        public int ProductID { get; set; }
        public bool ShowOrderAsIs { get; set; }
    }
}
