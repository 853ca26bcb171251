/*
 * Builds an order's invoice as HTML. GenerateInvoice looks up the store currency, supplies fixed
 * English captions and wraps the body that OrderHtml builds from the order, its lines read from
 * the database, the billing block and the totals. OrderHtml takes its captions and number format
 * as arguments instead of looking them up. Every text taken from data is HTML-encoded, and amounts
 * use the currency format.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text;
using System.Web;
using DotNetNuke.Entities.Users;

namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>The printable invoice of an order.</summary>
    public class SCInvoice
    {
        /// <summary>The invoice as a whole HTML page: the payer, the order's lines and its totals.</summary>
        public string GenerateInvoice(int portalId, CustomerInfo customer, StoreOrdersInfo order, BillingAccountInfo billing, BuyNowSettingsInfo settings,
            UserInfo user, InvoiceToInfo invoiceTo, string templateName)
        {
            // When the portal has no store currency the number format is null, and ToString("C",
            // null) then uses the current culture.
            var store = new ValvilioController().GetStoreSettings(portalId);
            var labels = new EmailLabelInfo { ProductName = "Product", Sku = "SKU", Quantity = "Quantity", UnitCost = "Unit price", SubTotal = "Sub total",
                Discount = "Discount", Shipping = "Shipping", Handling = "Handling", SNH = "Shipping and handling", Tax = "Tax", EUVAT = "VAT {0}",
                Surcharge = "Surcharge", Total = "Total" };
            // StoreCurrency must be a culture name such as "en-US"; an unknown name makes new
            // CultureInfo throw. The template name is used only as the body's class,
            // attribute-encoded.
            return "<html><head><title>Invoice " + order.OrderID + "</title></head><body class=\"" + HttpUtility.HtmlAttributeEncode(templateName) + "\"><h1>Invoice "
                + order.OrderID + "</h1>" + OrderHtml(order, billing, settings, invoiceTo, labels, store == null ? null : new CultureInfo(store.StoreCurrency).NumberFormat)
                + "</body></html>";
        }

        /// <summary>The order as HTML: its date, payer, lines and totals, the totals as the tax mode of the store
        /// (settings.ValvilioTax) has them, with the given captions and currency.</summary>
        internal static string OrderHtml(StoreOrdersInfo order, BillingAccountInfo billing, BuyNowSettingsInfo settings, InvoiceToInfo invoiceTo,
            EmailLabelInfo labels, NumberFormatInfo currency)
        {
            // Convert.ToString turns null and DBNull into "", so missing fields print blank.
            Func<object, string> e = text => HttpUtility.HtmlEncode(Convert.ToString(text));
            Func<decimal, string> money = amount => amount.ToString("C", currency);
            var html = new StringBuilder("<p>" + order.OrderDate.ToString("yyyy-MM-dd") + "</p>");
            if (billing != null)
                html.Append("<p class=\"billing\">" + e(billing.NameOnAccount) + "<br />" + e(billing.CardHolderAddress) + "<br />" + e(billing.CardHolderCity) + " "
                    + e(billing.CardHolderState) + " " + e(billing.CardHolderZip) + "<br />" + e(billing.CardHolderCountry) + "</p>");
            html.Append("<table class=\"lines\"><tr><th>" + e(labels.ProductName) + "</th>" + (settings.ShowProductSKU ? "<th>" + e(labels.Sku) + "</th>" : "")
                + "<th>" + e(labels.Quantity) + "</th><th>" + e(labels.UnitCost) + "</th><th></th></tr>");
            // The last cell of each line is quantity times unit cost: 3 at 4.50 prints "3" and
            // 13.50 in the currency format, and the "0.##" pattern shows 2.50 as "2.5".
            foreach (DataRow line in new ProductsController().SA_ListStoreOrderDetail(order.OrderID).Tables[0].Rows)
                html.Append("<tr><td>" + e(line["ProductName"]) + "</td>" + (settings.ShowProductSKU ? "<td>" + e(line["ProductSKU"]) + "</td>" : "") + "<td>"
                    + Convert.ToDecimal(line["Quantity"]).ToString("0.##") + "</td><td>" + money(Convert.ToDecimal(line["UnitCost"])) + "</td><td>"
                    + money(Convert.ToDecimal(line["Quantity"]) * Convert.ToDecimal(line["UnitCost"])) + "</td></tr>");
            html.Append("</table><table class=\"totals\">");
            // Each total row has a caption cell and a money cell; rows are appended in call order,
            // which sets their order on the page.
            Action<string, decimal> total = (caption, amount) => html.Append("<tr><td>" + e(caption) + "</td><td>" + money(amount) + "</td></tr>");
            total(labels.SubTotal, order.SubTotal);
            // Discount is stored as a positive amount and shown negated; a zero or negative
            // discount prints no row.
            if (order.Discount > 0)
                total(labels.Discount, -order.Discount);
            // EUVATBYPRODUCT lists up to three VAT rows and skips rates of 0 or less; with no
            // invoiceTo it falls through to the last branch and prints one plain Tax row.
            // VATProdInclusive prints no tax row at all. The rate is divided by 100 because the P1
            // format multiplies by 100.
            if (settings.ValvilioTax == "EUVATBYPRODUCT" && invoiceTo != null)
            {
                foreach (var rate in new[] { new { Rate = invoiceTo.EUVATRate0, Amount = invoiceTo.EUVATAmount0 }, new { Rate = invoiceTo.EUVATRate1, Amount = invoiceTo.EUVATAmount1 },
                    new { Rate = invoiceTo.EUVATRate2, Amount = invoiceTo.EUVATAmount2 } })
                    if (rate.Rate > 0)
                        total(string.Format(labels.EUVAT, (rate.Rate / 100).ToString("P1")), rate.Amount);
            }
            else if (settings.ValvilioTax == "EUVAT")
                total(string.Format(labels.EUVAT, ((invoiceTo == null ? 0 : invoiceTo.EUVATRate) / 100).ToString("P1")), order.TaxTotal);
            else if (settings.ValvilioTax != "VATProdInclusive")
                total(labels.Tax, order.TaxTotal);
            // HideShipping removes both shipping and handling; otherwise CombineSH chooses one
            // summed row (shipping 5 and handling 2 show 7) or two separate rows.
            if (!settings.HideShipping && settings.CombineSH)
                total(labels.SNH, order.ShippingTotal + order.HandlingCharge);
            else if (!settings.HideShipping)
            {
                total(labels.Shipping, order.ShippingTotal);
                total(labels.Handling, order.HandlingCharge);
            }
            if (settings.ShowSurcharge && order.Surcharge > 0)
                total(labels.Surcharge, order.Surcharge);
            // Total is printed as stored on the order, not summed from the rows above.
            total(labels.Total, order.Total);
            return html.Append("</table>").ToString();
        }
    }
}
