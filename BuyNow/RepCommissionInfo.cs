namespace Valvilio.BuyNow.Objects
{
    /// <summary>A commission tier of a sales rep (table RepCommission): the percent paid when the rep's
    /// monthly quantity lies between QtyFrom and QtyTo.</summary>
    public class RepCommissionInfo
    {
        public int RepCommissionID { get; set; }
        public int SalesRepID { get; set; }
        public int PortalID { get; set; }
        public int QtyFrom { get; set; }
        public int QtyTo { get; set; }
        public decimal CommissionPercent { get; set; }
    }
}
