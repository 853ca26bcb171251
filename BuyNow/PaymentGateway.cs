using System;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Web;

namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>Payment of an order that was to be paid later: through PayPal Website Payments Standard
    /// (appSettings PayPal.Url, the shop's PayPal account in the BuyNow setting PayPalID), or by a card kept
    /// for the shop to charge (MANUAL).</summary>
    public class PaymentGateway
    {
        static string PayPalUrl
        {
            get { return ConfigurationManager.AppSettings["PayPal.Url"]; }
        }

        /// <summary>Records the payment of the order and marks the order open (paid).</summary>
        static void Paid(CustomerInfo customer, int orderId, string payType, decimal amount, string acctNo, string expRoute, string transId, string status)
        {
            int payHistId = new RegistrationController().AddPaymentHistory(customer.CustomerID, payType, amount, acctNo, expRoute, "", customer.Address1,
                customer.City, customer.State, customer.Zip, customer.Country, "", status, transId, customer.FirstName + " " + customer.LastName, "", "", "");
            Data.Execute("UPDATE PaymentHistory SET OrderID = @p0 WHERE PayHistID = @p1; UPDATE StoreOrders SET Status = 'Open', PayHistID = @p1 WHERE OrderID = @p0",
                orderId, payHistId);
        }

        /// <summary>Sends the shopper to PayPal to pay the total; PayPal sends them back to returnUrl.</summary>
        public void RedirectPayPalStandard(int buyNowTabId, CustomerInfo customer, int orderId, decimal total, string returnUrl)
        {
            var context = HttpContext.Current;
            var toolBox = new MyToolBox();
            string currency = new RegionInfo(toolBox.GetValvilioSettingString(buyNowTabId, "StoreCurrency") ?? "en-US").ISOCurrencySymbol;
            context.Session["BankHosted_Redirect"] = "PayPal";
            context.Response.Redirect(PayPalUrl + "?cmd=_xclick&business=" + HttpUtility.UrlEncode(toolBox.GetValvilioSettingString(buyNowTabId, "PayPalID"))
                + "&invoice=" + orderId + "&item_name=" + HttpUtility.UrlEncode("Order " + orderId) + "&amount=" + total.ToString("0.00", CultureInfo.InvariantCulture)
                + "&currency_code=" + currency + "&return=" + HttpUtility.UrlEncode(new Uri(context.Request.Url, returnUrl).ToString()));
        }

        /// <summary>Asks PayPal whether the payment it returned the shopper with (query tx) was made; if so records it.</summary>
        /// <returns>Whether the order is paid.</returns>
        public bool HandlePayPalReturn(int customerId, int orderId, int payHistId, string paymentMessage)
        {
            string tx = HttpContext.Current.Request.QueryString["tx"];
            string[] answer;
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                answer = client.UploadString(PayPalUrl, "cmd=_notify-synch&tx=" + HttpUtility.UrlEncode(tx) + "&at="
                    + HttpUtility.UrlEncode(ConfigurationManager.AppSettings["PayPal.PDTToken"])).Split('\n');
            }
            if (answer[0].Trim() != "SUCCESS")
                return false;
            string gross = answer.Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith("mc_gross="));
            Paid(new RegistrationController().GetCustomerByID(customerId), orderId, "PAYPAL",
                decimal.Parse(gross == null ? "0" : gross.Substring("mc_gross=".Length), CultureInfo.InvariantCulture), "", "", tx, "Approved");
            return true;
        }

        /// <summary>Keeps the card (encrypted) and its expiry (MMyy) with the order's payment, for the shop to charge.</summary>
        public void ProcessManual(int buyNowTabId, CustomerInfo customer, int orderId, decimal total, string accountNumber, string expiryDate)
        {
            string key = ConfigurationManager.AppSettings["EncryptionKeyPrefix"] + "<ENCRYPTION_KEY_SUFFIX>";
            Paid(customer, orderId, "MANUAL", total, new Encryption().EncryptData(key, accountNumber), expiryDate, "", "Pending");
        }
    }
}
