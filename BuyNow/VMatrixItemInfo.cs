namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>A cell of a product's variant matrix (table VMatrixItems).</summary>
    public class VMatrixItemInfo
    {
        public int MatrixItemID { get; set; }
        public string Sku { get; set; }
        public decimal Price { get; set; }
        public string UOM { get; set; }
        public int QtyOnHand { get; set; }
        public string Description { get; set; }
        public string Notes { get; set; }
    }
}
