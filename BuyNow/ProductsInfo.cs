namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>A product (table Products).</summary>
    public class ProductsInfo
    {
        public int ProductID { get; set; }
        public int PortalID { get; set; }
        /// <summary>The product's name.</summary>
        public string ModelName { get; set; }
        /// <summary>The SKU.</summary>
        public string ModelNumber { get; set; }
        /// <summary>The manufacturer's name.</summary>
        public string Manufacturer { get; set; }
        /// <summary>The product's search-friendly address part; empty when it has none.</summary>
        public string SEOURL { get; set; }
        public string ThumbnailImage { get; set; }
        public decimal UnitCost { get; set; }
        public decimal SalePrice { get; set; }
        public decimal MemberPrice { get; set; }
        /// <summary>The VAT rate in percent.</summary>
        public double TaxRate { get; set; }
        public bool TaxExempt { get; set; }
        public string PriceClass { get; set; }
        public int QuantityOnHand { get; set; }
        /// <summary>The least and most that one order may hold; 0 or -1: no limit.</summary>
        public int MinOrderQty { get; set; }
        public int MaxOrderQty { get; set; }
        public decimal Weight { get; set; }
        /// <summary>The bundle of products sold with this one; 0: none.</summary>
        public int BundleID { get; set; }
        /// <summary>The bundle is priced and weighed by this product alone.</summary>
        public bool UsePriPriceWght { get; set; }
        public bool Recurring { get; set; }
        public bool ExcludeVariantRecur { get; set; }
        /// <summary>Role ids given to a buyer, each followed by a comma ("3,5,").</summary>
        public string AddDnnRole { get; set; }
        /// <summary>Days each of those roles lasts, each followed by a comma.</summary>
        public string RoleExpireDays { get; set; }
        public string RemoveDnnRole { get; set; }
        public bool RequireLogin { get; set; }
        /// <summary>Where a buyer downloads the product; with AutoGUID the order line's GUID is appended.</summary>
        public string DownloadUrl { get; set; }
        public bool AutoGUID { get; set; }
        public string ShipCodes { get; set; }
        public string ShipText { get; set; }
        public decimal ShipCost { get; set; }
    }
}
