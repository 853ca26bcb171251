/*
 * One order row as filled by column name; the invoice reads its amounts field by field and prints
 * them as they are.
 */
using System;

namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>An order (table StoreOrders). In a page of a customer's orders, MoreRecords counts the orders
    /// after the page and TotalRecords all of them.</summary>
    public class StoreOrdersInfo
    {
        public int OrderID { get; set; }
        public int PortalID { get; set; }
        public int CustomerID { get; set; }
        public int PayHistID { get; set; }
        public DateTime OrderDate { get; set; }
        public string Status { get; set; }
        public string AffiliateId { get; set; }
        public string ShipFirstName { get; set; }
        public string ShipLastName { get; set; }
        public string ShipAddress1 { get; set; }
        public string ShipCity { get; set; }
        public string ShipState { get; set; }
        public string ShipZipCode { get; set; }
        public string ShipCountry { get; set; }
        public decimal SubTotal { get; set; }
        /// <summary>
        /// Held as a positive amount; the invoice prints it negated and skips it when it is zero.
        /// </summary>
        public decimal Discount { get; set; }
        public decimal TaxTotal { get; set; }
        public decimal ShippingTotal { get; set; }
        public decimal HandlingCharge { get; set; }
        public decimal Surcharge { get; set; }
        /// <summary>
        /// The invoice prints this as stored; nothing here ties it to the other amounts.
        /// </summary>
        public decimal Total { get; set; }
        public int MoreRecords { get; set; }
        public int TotalRecords { get; set; }
    }
}
