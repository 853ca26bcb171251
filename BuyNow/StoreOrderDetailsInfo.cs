/*
 * One order line as filled by column name; Quantity is decimal, so fractional quantities can be
 * stored.
 */
using System;

namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>An order line (table StoreOrderDetails).</summary>
    public class StoreOrderDetailsInfo
    {
        public int OrderDetailID { get; set; }
        public int OrderID { get; set; }
        public int PortalID { get; set; }
        public int ProductID { get; set; }
        public string ProductName { get; set; }
        public string ProductSKU { get; set; }
        public decimal Quantity { get; set; }
        public decimal UnitCost { get; set; }
        /// <summary>
        /// TaxRate is a double while the money fields are decimal, so combining them needs an
        /// explicit conversion.
        /// </summary>
        public double TaxRate { get; set; }
        public string WebServiceData { get; set; }
        public Guid OrderDetailGUID { get; set; }
    }
}
