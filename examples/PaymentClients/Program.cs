// Example: one call of each kind through the payment service proxies, pointed by their
// appSettings keys (App.config) at the stand-in, printing what comes back; then one FirstDataGlobalLive
// order request serialized. The stand-in declines payments from cards no test approved, so here the
// charges are declined and the calls on their (absent) transaction ids are refused.
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using FirstDataGlobalLive;

namespace Valvilio.Examples.PaymentClients
{
    /// <summary>
    /// Drives each payment proxy through its calls in turn, printing every answer with Print and
    /// passing ids from earlier answers into later requests, so the order of calls in Main matters.
    /// Print reads the answer's properties and hands the answer back, so one expression can both
    /// print a call's result and keep it. The last step builds an order request object and writes
    /// it to the console as XML text instead of sending it.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Shared test values reused across every proxy; Merchant and Key are the first two
        /// arguments of each call on the com proxies.
        /// </summary>
        const string Card = "4111111111111111", Account = "000123456789", Route = "021000021", Merchant = "example", Key = "key";

        static void Main()
        {
            var exact = new Exact.Service();
            // The answer is kept because its Transaction_Tag is what the TransactionInfo lookup
            // below asks about.
            var purchase = Print("Exact SendAndCommit", exact.SendAndCommit(new Exact.Transaction
            {
                Transaction_Type = "00", DollarAmount = "10.00", Card_Number = Card, Expiry_Date = "1230", CardHoldersName = "Example Buyer"
            }));
            Print("Exact TransactionInfo", exact.TransactionInfo(new Exact.Transaction { Transaction_Tag = purchase.Transaction_Tag }));

            var ugs = new UGSPay.Interface();
            var charge = new UGSPay.DirectAuthorizationRequest { orderID = "order-1", amount = 1000, currency = "USD", cardNumber = Card, cardExpireMonth = "12", cardExpireYear = "2030" };
            var sale = Print("UGSPay SaleTransaction", ugs.SaleTransaction(charge));
            var authorization = Print("UGSPay AuthorizeTransaction", ugs.AuthorizeTransaction(charge));
            // One referral, carrying the authorization's transactionID, is reused for capture,
            // refund, credit and rebill, while cancel below takes the sale's id instead.
            var referral = new UGSPay.ReferralDetailedRequest { transactionID = authorization.transactionID, amount = 1000 };
            Print("UGSPay CaptureTransaction", ugs.CaptureTransaction(referral));
            Print("UGSPay RefundTransaction", ugs.RefundTransaction(referral));
            Print("UGSPay CreditTransaction", ugs.CreditTransaction(referral));
            Print("UGSPay CancelTransaction", ugs.CancelTransaction(new UGSPay.ReferralRequest { transactionID = sale.transactionID }));
            Print("UGSPay S3DCheckTransaction", ugs.S3DCheckTransaction(new UGSPay.DirectRequest { cardNumber = Card }));
            Print("UGSPay RebillTransaction", ugs.RebillTransaction(referral));
            Print("UGSPay OrderStatus", ugs.OrderStatus(new UGSPay.OrderStatusRequest { orderID = "order-1" }));

            var cards = new com.CreditCard();
            // The sale answer's TransID is turned into the string id that the credit, void, batch
            // and status calls below take.
            string id = Print("CreditCard CreditCardSale", cards.CreditCardSale(Merchant, Key, 10m, Card, "Example Buyer", "1230", "ref-1", null, "10001", null)).TransID.ToString();
            Print("CreditCard VerifyAccount", cards.VerifyAccount(Merchant, Key, Card, "Example Buyer", "1230", "123", "ref-2", null, "10001",
                null, null, null, null, null, null, null, null, null, null, null, null));
            Print("CreditCard CreditCardCredit", cards.CreditCardCredit(Merchant, Key, 10m, id, "ref-1"));
            Print("CreditCard VoidCreditCardSale", cards.VoidCreditCardSale(Merchant, Key, id));
            Print("CreditCard CloseBatch", cards.CloseBatch(Merchant, Key, id, 10m, null, null));
            Print("CreditCard GetBankCardDebitStatus", cards.GetBankCardDebitStatus(id, Merchant, Key));

            var checks = new com.CheckVerify();
            // id is overwritten with the debit's TransID, so the status and void calls at the end
            // of this block refer to the ACH debit, not the card sale.
            id = Print("CheckVerify ACHDebit", checks.ACHDebit(Merchant, Key, "ref-3", 10m, Route, Account, com.AccountType.Checking, "Example Buyer",
                null, "10001", null, com.CheckType.Personal, "order-1")).TransID.ToString();
            Print("CheckVerify ACHCredit", checks.ACHCredit(Merchant, Key, "ref-4", 10m, Route, Account, com.AccountType.Checking, "Example Buyer",
                null, "10001", null, com.CheckType.Personal, "refund of order-1"));
            Print("CheckVerify ACHVerify", checks.ACHVerify(Merchant, Key, null, "ref-5", 10m, "1001", Route, Account, null, null, null,
                "Example Buyer", com.AccountType.Checking, com.CheckType.Personal));
            Print("CheckVerify ACHRecurring", checks.ACHRecurring(Merchant, Key, "ref-6", 10m, Route, Account, com.AccountType.Checking, "2030-01-01",
                12, com.BillingCycles.Monthly, "Example Buyer", null, null, null, "10001", null, com.CheckType.Personal));
            Print("CheckVerify ACHTransactionStatus", checks.ACHTransactionStatus(Merchant, Key, id));
            Print("CheckVerify ACHVoidTransaction", checks.ACHVoidTransaction(Merchant, Key, id));

            // In CreditCardData, Items and ItemsElementName pair up by position: the card number,
            // month and year values are tagged CardNumber, ExpMonth and ExpYear in that order, so
            // reordering one array without the other mislabels the elements.
            var order = new FDGGWSApiOrderRequest
            {
                Item = new Transaction
                {
                    Items = new object[]
                    {
                        new CreditCardTxType { Type = "sale" },
                        new CreditCardData
                        {
                            Items = new object[] { Card, "12", "30" },
                            ItemsElementName = new[] { ItemsChoiceType.CardNumber, ItemsChoiceType.ExpMonth, ItemsChoiceType.ExpYear }
                        }
                    },
                    Payment = new Payment { ChargeTotal = 10.00m },
                    TransactionDetails = new TransactionDetails { OrderId = "order-1" }
                }
            };
            var xml = new StringWriter();
            // Passing a default namespace puts the root and its unqualified elements in that
            // schema namespace; because StringWriter reports UTF-16, the XML declaration names
            // that encoding.
            new XmlSerializer(typeof(FDGGWSApiOrderRequest), "http://secure.linkpt.net/fdggwsapi/schemas_us/fdggwsapi").Serialize(xml, order);
            Console.WriteLine("FirstDataGlobalLive FDGGWSApiOrderRequest:\n" + xml);
        }

        /// <summary>Prints the answer's fields that have a value, and returns it.</summary>
        static T Print<T>(string call, T answer)
        {
            // Reads the public properties of the declared type T, not of the runtime type, and
            // drops nulls and values whose text is empty; an answer with TransID 0 and an empty
            // Message prints as TransID=0. Public fields are not listed.
            var values = typeof(T).GetProperties().Select(p => new { p.Name, Value = p.GetValue(answer) })
                .Where(v => v.Value != null && v.Value.ToString() != "").Select(v => v.Name + "=" + v.Value);
            Console.WriteLine(call + ": " + string.Join(", ", values));
            return answer;
        }
    }
}
