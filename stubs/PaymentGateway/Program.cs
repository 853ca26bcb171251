// Stand-in for the payment services that can't be had here: one HTTP server on 127.0.0.1:PORT
// (mono PaymentGateway.exe PORT) answering the SOAP calls of the payment service proxies (E-xact, UGSPay,
// CreditCard, CheckVerify), dispatched on SOAPAction and answered in each service's wire format,
// and the form posts of Authorize.Net (/authorizenet) and PayPal Website Payments Standard (/paypal:
// the payment page, which sends the payer back to the shop, and the payment data transfer check).
// It is a billing stand-in: every charge, authorisation or ACH debit is declined with a message,
// unless a test has approved that card or account number by POST /control/approve (body: the
// number). Each approved payment gets a transaction id and an authorisation code and is kept in
// memory; capture, void, refund, settle and status calls act on it, and are refused for an unknown id.
// A 3-D Secure check finds only an approved card enrolled.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Valvilio.Stubs.PaymentGateway
{
    class Payment
    {
        public int Id;
        public string Number, Order, State, AuthCode, Amount;
    }

    /// <summary>One SOAP call: its operation and the leaf fields of its body, by local name.</summary>
    class Call
    {
        public string Op, Message = "Approved";
        readonly Dictionary<string, string> fields = new Dictionary<string, string>();

        public Call(string op, XDocument body)
        {
            Op = op;
            foreach (var e in body.Root.Descendants().Where(e => !e.HasElements))
                if (!fields.ContainsKey(e.Name.LocalName))
                    fields[e.Name.LocalName] = e.Value;
        }

        public string this[string name]
        {
            get { string value; return fields.TryGetValue(name, out value) ? value : null; }
        }
    }

    static class Program
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        const string ExactNs = "http://secure2.e-xact.com/vplug-in/transaction/rpc-enc/";
        const string CreditCardNs = "http://www.paymentresources.com/webservices/";
        const string CheckVerifyNs = "http://www.paymentresource.com/webservices/";

        /// <summary>The services, by the part of the SOAPAction before the operation name.</summary>
        static readonly Dictionary<string, Func<Call, XElement>> Services = new Dictionary<string, Func<Call, XElement>>
        {
            { ExactNs, Exact }, { "urn:Interface#", UgsPay }, { CreditCardNs, CreditCard }, { CheckVerifyNs, CheckVerify }
        };

        static readonly HashSet<string> Approved = new HashSet<string>();
        static readonly Dictionary<int, Payment> Payments = new Dictionary<int, Payment>();
        static int lastId = 1000;

        static void Main(string[] args)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("Payment gateway stand-in on http://127.0.0.1:" + args[0] + "/");
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    var fault = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", e.Message));
                    Reply(context, 500, Envelope(fault));
                }
            }
        }

        static void Handle(HttpListenerContext context)
        {
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            if (context.Request.Url.AbsolutePath == "/control/approve")
            {
                Approved.Add(body.Trim());
                Reply(context, 200, "approved");
                return;
            }
            if (context.Request.Url.AbsolutePath == "/authorizenet" || context.Request.Url.AbsolutePath == "/paypal")
            {
                var form = Form(context.Request.HttpMethod == "GET" ? context.Request.Url.Query.TrimStart('?') : body);
                var call = new Call(null, new XDocument(new XElement("form", form.Select(f => new XElement(f.Key, f.Value)))));
                call.Op = call["x_type"] ?? call["cmd"];
                if (context.Request.Url.AbsolutePath == "/authorizenet")
                    Reply(context, 200, AuthorizeNet(call));
                else
                    PayPal(context, call);
                return;
            }
            string action = (context.Request.Headers["SOAPAction"] ?? "").Trim('"');
            int cut = Math.Max(action.LastIndexOf('/'), action.LastIndexOf('#')) + 1;
            Func<Call, XElement> service;
            if (!Services.TryGetValue(action.Substring(0, cut), out service))
                throw new NotSupportedException("Unknown SOAPAction " + action);
            Reply(context, 200, Envelope(service(new Call(action.Substring(cut), XDocument.Parse(body)))));
        }

        static Dictionary<string, string> Form(string text)
        {
            return text.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(new[] { '=' }, 2))
                .ToDictionary(p => WebUtility.UrlDecode(p[0]), p => p.Length > 1 ? WebUtility.UrlDecode(p[1]) : "");
        }

        /// <summary>Authorize.Net's answer, its fields encapsulated and delimited as the post asked: code (1 approved,
        /// 2 declined, 3 error), subcode, reason, text, authorisation code, AVS, transaction id.</summary>
        static string AuthorizeNet(Call c)
        {
            Payment p;
            switch (c.Op)
            {
                case "AUTH_ONLY": p = Charge(c, c["x_card_num"], "authorized", c["x_invoice_num"]); break;
                case "AUTH_CAPTURE": p = Charge(c, c["x_card_num"], "captured", c["x_invoice_num"]); break;
                case "CAPTURE_ONLY":
                    p = Payments.Values.FirstOrDefault(x => x.AuthCode == c["x_auth_code"] && x.Number == c["x_card_num"]);
                    if (p == null)
                        c.Message = "Refused: unknown authorization " + c["x_auth_code"];
                    else
                        p.State = "captured";
                    break;
                default: throw new NotSupportedException(c.Op + " is not answered by the stand-in");
            }
            string e = c["x_encap_char"] ?? "", d = c["x_delim_char"] ?? ",";
            return e + string.Join(e + d + e, new[] { p != null ? "1" : "2", "1", p != null ? "1" : "2", p != null ? "This transaction has been approved." : c.Message,
                p?.AuthCode ?? "", "Y", p?.Id.ToString() ?? "0" }) + e;
        }

        /// <summary>The payment page sends the payer back to the shop (return) with the transaction, paid only when a test
        /// approved the shop's account (business); the payment data transfer check (_notify-synch) answers SUCCESS or FAIL.</summary>
        static void PayPal(HttpListenerContext context, Call c)
        {
            if (c.Op == "_notify-synch")
            {
                var paid = Find(c, c["tx"]);
                Reply(context, 200, paid != null ? "SUCCESS\nmc_gross=" + paid.Amount + "\ninvoice=" + paid.Order + "\n" : "FAIL\n" + c.Message);
                return;
            }
            var p = Charge(c, c["business"], "Completed", c["invoice"]);
            if (p != null)
                p.Amount = c["amount"];
            context.Response.Redirect(c["return"] + (c["return"].Contains("?") ? "&" : "?") + "tx=" + (p?.Id ?? 0) + "&st=" + (p != null ? "Completed" : "Failed")
                + "&amt=" + c["amount"]);
            context.Response.Close();
        }

        static void Reply(HttpListenerContext context, int status, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = text.StartsWith("<") ? "text/xml; charset=utf-8" : "text/plain";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static string Envelope(XElement content)
        {
            return new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", content)).ToString();
        }

        /// <summary>The &lt;OpResponse&gt; element of namespace ns holding the result part with the given
        /// name/value pairs (null values left out); rpc/encoded services leave the fields unqualified.</summary>
        static XElement Answer(Call call, string ns, string part, bool qualified, params object[] fields)
        {
            XNamespace n = ns, fieldNs = qualified ? n : XNamespace.None;
            var result = new XElement(fieldNs + part);
            for (int i = 0; i < fields.Length; i += 2)
                if (fields[i + 1] != null)
                    result.Add(new XElement(fieldNs + (string)fields[i], fields[i + 1]));
            return new XElement(n + (call.Op + "Response"), result);
        }

        /// <summary>A new payment from a card or account number: only one that a test approved gets it.</summary>
        static Payment Charge(Call call, string number, string state, string order = null)
        {
            if (number == null || !Approved.Contains(number))
            {
                call.Message = "Declined: payments from this card or account are not approved";
                return null;
            }
            var payment = new Payment { Id = ++lastId, Number = number, Order = order, State = state };
            payment.AuthCode = "A" + payment.Id;
            return Payments[payment.Id] = payment;
        }

        /// <summary>The approved payment of that id, its state set when state is given; null when unknown.</summary>
        static Payment Find(Call call, string id, string state = null)
        {
            int key;
            Payment payment;
            if (!int.TryParse(id, out key) || !Payments.TryGetValue(key, out payment))
            {
                call.Message = "Refused: unknown transaction " + id;
                return null;
            }
            payment.State = state ?? payment.State;
            return payment;
        }

        /// <summary>The last payment with the call's reference (RefID); null when there is none.</summary>
        static Payment FindByReference(Call call)
        {
            var payment = Payments.Values.LastOrDefault(x => x.Order == call["RefID"]);
            if (payment == null)
                call.Message = "Refused: unknown reference " + call["RefID"];
            return payment;
        }

        /// <summary>The answer to a credit of the payment (null: refused); the credit id then stands for the payment, so that
        /// the credit's status is found by it.</summary>
        static XElement Credit(Call c, Payment p, int? creditId)
        {
            if (creditId != null)
                Payments[creditId.Value] = p;
            return Answer(c, CreditCardNs, c.Op + "Result", true, "CreditID", creditId, "TransID", p?.Id, "Status", p != null ? "Approved" : "Declined",
                "Message", c.Message);
        }

        static XElement Exact(Call c)
        {
            string tag = c["Transaction_Tag"];
            var p = c.Op == "SendAndCommit" && string.IsNullOrEmpty(tag) ? Charge(c, c["Card_Number"], c["Transaction_Type"])
                : Find(c, tag, c.Op == "SendAndCommit" ? c["Transaction_Type"] : null);
            return Answer(c, ExactNs + "Response", c.Op + "Result", false, "Transaction_Approved", p != null, "Transaction_Error", false,
                "EXact_Resp_Code", "00", "Bank_Resp_Code", p != null ? "100" : "500", "Bank_Message", c.Message,
                "Transaction_Tag", p?.Id, "Authorization_Num", p?.AuthCode, "Transaction_Type", p?.State);
        }

        static XElement UgsPay(Call c)
        {
            Payment p;
            switch (c.Op)
            {
                case "SaleTransaction": p = Charge(c, c["cardNumber"], "approved", c["orderID"]); break;
                case "AuthorizeTransaction": p = Charge(c, c["cardNumber"], "authorized", c["orderID"]); break;
                case "CaptureTransaction": p = Find(c, c["transactionID"], "captured"); break;
                case "CancelTransaction": p = Find(c, c["transactionID"], "cancelled"); break;
                case "RefundTransaction": p = Find(c, c["transactionID"], "refunded"); break;
                case "CreditTransaction": p = Find(c, c["transactionID"], "credited"); break;
                case "RebillTransaction":
                    p = Find(c, c["transactionID"]);
                    p = p == null ? null : Charge(c, p.Number, "approved", p.Order);
                    break;
                case "S3DCheckTransaction":
                    bool noCard = string.IsNullOrEmpty(c["cardNumber"]);
                    return Answer(c, "urn:Interface", "return", false, "status", noCard ? null : Approved.Contains(c["cardNumber"]) ? "enrolled" : "not enrolled",
                        "errorcode", noCard ? "005" : "000", "errormessage", noCard ? "Refused: no card number" : "");
                case "OrderStatus":
                    p = Payments.Values.LastOrDefault(x => x.Order == c["orderID"]);
                    return Answer(c, "urn:Interface", "return", false, "errorcode", p != null ? "000" : "005",
                        "errormessage", p != null ? "" : "Refused: unknown order " + c["orderID"], "result", p?.State, "transactionID", p?.Id);
                default: throw new NotSupportedException(c.Op + " is not answered by the stand-in");
            }
            return Answer(c, "urn:Interface", "return", false, "transactionID", p?.Id, "status", p?.State ?? "declined",
                "errorcode", p != null ? "000" : "005", "errormessage", p != null ? "" : c.Message);
        }

        static XElement CreditCard(Call c)
        {
            Payment p;
            switch (c.Op)
            {
                case "CreditCardSale": case "VerifyAccount": case "DebitCardSale": case "CreditCardSaleUser": case "CreditCardVoiceAuthorization":
                case "CreditCardVoiceAuthorizationUser": case "CreditCardSaleAll": case "CreditCardSaleAllRSP": case "CCSale": case "CCSaleRSP":
                    p = Charge(c, c["CardNumber"], "Approved", c["RefID"]); break;
                case "VoidCreditCardSale": case "VoidDebitCardSale": p = Find(c, c["TransID"], "Voided"); break;
                case "CloseBatch": case "CreditCardAutoSettle": p = Find(c, c["TransID"], "Settled"); break;
                case "ReleaseBatch":
                    p = null;
                    foreach (var open in Payments.Values.Where(x => x.State == "Approved").ToList())
                        (p = open).State = "Settled";
                    if (p == null)
                        c.Message = "Refused: no open transactions in the batch";
                    break;
                case "GetBankCardDebitStatus": p = Find(c, c["TransID"]); break;
                case "GetTransactionDetails": p = FindByReference(c); break;
                case "CreditCardCredit": case "DebitCardCredit": p = Find(c, c["TransID"]); return Credit(c, p, p != null ? ++lastId : (int?)null);
                case "BlindCredit": p = Charge(c, c["CardNumber"], "Approved", c["RefID"]); return Credit(c, p, p?.Id);
                case "GetBankCardCreditStatus": p = Find(c, c["CreditID"]); return Credit(c, p, p != null ? int.Parse(c["CreditID"]) : (int?)null);
                case "CreditCardAutoRefundorVoid":
                    p = Find(c, c["TransID"]);
                    if (p == null || p.State == "Settled")
                        return Credit(c, p, p != null ? ++lastId : (int?)null);
                    p.State = "Voided";
                    break;
                default: throw new NotSupportedException(c.Op + " is not answered by the stand-in");
            }
            return Answer(c, CreditCardNs, c.Op + "Result", true, "TransID", p?.Id, "AuthCode", p?.AuthCode,
                "Status", p?.State ?? "Declined", "Message", c.Message);
        }

        static XElement CheckVerify(Call c)
        {
            Payment p;
            switch (c.Op)
            {
                case "ACHDebit": case "ACHCredit": case "ACHVerify": case "ACHVerifyCredit": case "ACHVerifyDebit": case "ACHVerifyDebitRecurring":
                    p = Charge(c, c["BankAccountNo"], "APPROVED", c["RefID"]); break;
                case "ACHVoidTransaction": p = Find(c, c["TransID"], "VOIDED"); break;
                case "ACHTransactionStatus": p = Find(c, c["TransID"]); break;
                case "GetTransactionDetails": p = FindByReference(c); break;
                case "ACHRecurring": case "ACHVerifyRecurring":
                    p = Charge(c, c["BankAccountNo"], "APPROVED", c["RefID"]);
                    return Answer(c, CheckVerifyNs, c.Op + "Result", true, "RecurringID", p?.Id, "Status", p?.State ?? "DENIED", "Message", c.Message);
                default: throw new NotSupportedException(c.Op + " is not answered by the stand-in");
            }
            return Answer(c, CheckVerifyNs, c.Op + "Result", true, "Success", p != null ? 1 : 0, "TransID", p?.Id,
                "AuthCode", p?.AuthCode, "Status", p?.State ?? "DENIED", "Message", c.Message);
        }
    }
}
