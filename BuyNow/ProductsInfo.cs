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
        public int CategoryID { get; set; }
        public string Summary { get; set; }
        /// <summary>The texts of the description tabs 1 to 5 and their titles; a tab without a title isn't shown.</summary>
        public string Description { get; set; }
        public string Description2 { get; set; }
        public string Description3 { get; set; }
        public string Description4 { get; set; }
        public string Description5 { get; set; }
        public string TabName1 { get; set; }
        public string TabName2 { get; set; }
        public string TabName3 { get; set; }
        public string TabName4 { get; set; }
        public string TabName5 { get; set; }
        /// <summary>The picture and the five more of the gallery (files under the portal's ValvilioCart/Images and
        /// ValvilioCart/Thumbnails), with their alternate texts.</summary>
        public string ProductImage { get; set; }
        public string ProductImage2 { get; set; }
        public string ProductImage3 { get; set; }
        public string ProductImage4 { get; set; }
        public string ProductImage5 { get; set; }
        public string ProductImage6 { get; set; }
        public string AltTag1 { get; set; }
        public string AltTag2 { get; set; }
        public string AltTag3 { get; set; }
        public string AltTag4 { get; set; }
        public string AltTag5 { get; set; }
        public string AltTag6 { get; set; }
        /// <summary>The page's title and the description and keywords of its meta tags.</summary>
        public string TitleTag { get; set; }
        public string DescriptionTag { get; set; }
        public string KeywordTag { get; set; }
        /// <summary>The unit the price is for, shown beside it (e.g. "per metre").</summary>
        public string PriceUnits { get; set; }
        public string LeadTime { get; set; }
        public bool HidePrice { get; set; }
        public bool HideQuantity { get; set; }
        /// <summary>The shopper enters the amount to pay.</summary>
        public bool UserEnteredAmount { get; set; }
        /// <summary>Signed-in shoppers see their company logo as the top picture.</summary>
        public bool UseCompanyLogo { get; set; }
        /// <summary>The product page shows the list box of the module's settings.</summary>
        public bool ShowPDUDF { get; set; }
        /// <summary>The product is booked for a period.</summary>
        public bool Booking { get; set; }
        /// <summary>Where "add to cart" sends the shopper instead, when set.</summary>
        public string AffiliateUrl { get; set; }
    }
}
