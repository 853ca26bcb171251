using System.Globalization;
using System.Linq;
using DotNetNuke.Entities.Users;
using DotNetNuke.Services.Mail;

namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>The shop's e-mails.</summary>
    public class SCMail
    {
        /// <summary>Mails the order (mailType, e.g. "Order", heads it) to the customer, with copies to the store's
        /// addresses (SendToEmail, ThirdPartyEmail), from SendFromEmail, in the currency of the BuyNow module.</summary>
        public void SendMail(int buyNowTabModuleId, CustomerInfo customer, StoreOrdersInfo order, BillingAccountInfo billing, EmailLabelInfo labels,
            BuyNowSettingsInfo settings, UserInfo user, InvoiceToInfo invoiceTo, string mailType)
        {
            var currency = new ValvilioController().GetMyTabModuleSetting(buyNowTabModuleId, "StoreCurrency").Tables[0].Rows.Cast<System.Data.DataRow>()
                .Select(r => new CultureInfo((string)r["SettingValue"]).NumberFormat).FirstOrDefault();
            string copies = string.Join(",", new[] { settings.SendToEmail, settings.ThirdPartyEmail }.Where(a => !string.IsNullOrEmpty(a)));
            Mail.SendMail(settings.SendFromEmail, customer.Email, copies, mailType + " " + order.OrderID,
                SCInvoice.OrderHtml(order, billing, settings, invoiceTo, labels, currency), "", "html", "", "", "", "");
        }
    }
}
