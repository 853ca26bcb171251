namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>A product (table Products).</summary>
    public class ProductsInfo
    {
        public int ProductID { get; set; }
        /// <summary>The SKU.</summary>
        public string ModelNumber { get; set; }
        /// <summary>Role ids given to a buyer, each followed by a comma ("3,5,").</summary>
        public string AddDnnRole { get; set; }
        /// <summary>Days each of those roles lasts, each followed by a comma.</summary>
        public string RoleExpireDays { get; set; }
    }
}
