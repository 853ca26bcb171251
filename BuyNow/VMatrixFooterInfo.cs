namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>The text under a product's variant matrix (table VMatrix).</summary>
    public class VMatrixFooterInfo
    {
        public string Footer { get; set; }
    }
}
