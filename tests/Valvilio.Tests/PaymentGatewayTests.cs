/*
 * Calls the client proxies of the Exact, UGSPay and com payment services, each obtained from
 * Gateway.Client, and checks the XML serialisation of the FirstDataGlobalLive request types. The
 * tests treat a number from Gateway.Number as unapproved until Gateway.Approve has been called
 * with it; Approve returns the number it was given, so it can be passed straight on. Operations on
 * earlier transactions first make a sale, debit or charge and pass its id along, while the unknown
 * id 1 is expected to be refused. Every class joins the "Payment services" xUnit collection, so
 * xUnit runs these classes one after another rather than in parallel.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using FirstDataGlobalLive;
using Xunit;

namespace Valvilio.Tests
{
    // The payment service proxies, unmodified, against the stand-in (stubs/PaymentGateway).
    [Collection("Payment services")]
    public class ExactTests
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so every test gets its own proxy
        /// from Gateway.Client.
        /// </summary>
        readonly Exact.Service exact = Gateway.Client<Exact.Service>();

        static Exact.Transaction Purchase(string card)
        {
            // Every Exact call here is the same 10.00 purchase; only the card number varies.
            return new Exact.Transaction { Transaction_Type = "00", DollarAmount = "10.00", Card_Number = card, Expiry_Date = "1230" };
        }

        [Fact]
        public void SendAndCommitPurchaseIsDeclinedByDefaultAndApprovedOnceATestApprovedTheCard()
        {
            string card = Gateway.Number();
            // An unapproved number must come back declined, with a bank message starting
            // "Declined".
            var declined = exact.SendAndCommit(Purchase(card));
            Assert.False(declined.Transaction_Approved);
            Assert.StartsWith("Declined", declined.Bank_Message);

            // Approving the same number and sending again must succeed, so approval is kept per
            // card number.
            var approved = exact.SendAndCommit(Purchase(Gateway.Approve(card)));
            Assert.True(approved.Transaction_Approved);
            Assert.NotEmpty(approved.Transaction_Tag);
            Assert.NotEmpty(approved.Authorization_Num);
        }

        [Fact]
        public void TransactionInfoReportsThatPurchase()
        {
            var purchase = exact.SendAndCommit(Purchase(Gateway.Approve(Gateway.Number())));
            // The lookup passes just the Transaction_Tag from the purchase and must find the same
            // authorisation number.
            var info = exact.TransactionInfo(new Exact.Transaction { Transaction_Tag = purchase.Transaction_Tag });
            Assert.True(info.Transaction_Approved);
            Assert.Equal(purchase.Authorization_Num, info.Authorization_Num);
        }
    }

    [Collection("Payment services")]
    public class UgsPayTests
    {
        readonly UGSPay.Interface ugs = Gateway.Client<UGSPay.Interface>();

        static UGSPay.DirectAuthorizationRequest Charge(string order = "order")
        {
            // A 1000 USD charge on a newly approved card; the OrderStatus test passes its own
            // unique order id, while the other tests share the default.
            return new UGSPay.DirectAuthorizationRequest
            {
                orderID = order, amount = 1000, currency = "USD", cardNumber = Gateway.Approve(Gateway.Number()), cardExpireMonth = "12", cardExpireYear = "2030"
            };
        }

        static UGSPay.ReferralDetailedRequest Referral(int transactionId)
        {
            // Refers back to an earlier transaction by id, for the same amount as Charge.
            return new UGSPay.ReferralDetailedRequest { transactionID = transactionId, amount = 1000 };
        }

        [Fact]
        public void SaleTransactionIsApprovedForAnApprovedCard()
        {
            var sale = ugs.SaleTransaction(Charge());
            // The tests read errorcode "000" as success and "005" as a refusal.
            Assert.Equal("000", sale.errorcode);
            Assert.Equal("approved", sale.status);
            Assert.True(sale.transactionID > 0);
        }

        [Fact]
        public void AuthorizeTransactionThenCaptureTransaction()
        {
            var authorization = ugs.AuthorizeTransaction(Charge());
            Assert.Equal("authorized", authorization.status);
            var capture = ugs.CaptureTransaction(Referral(authorization.transactionID));
            Assert.Equal("000", capture.errorcode);
            Assert.Equal("captured", capture.status);
        }

        [Fact]
        public void CancelRefundAndCreditActOnTheSaleAndCancelOfAnUnknownIdIsRefused()
        {
            // Id 1 is expected to be unknown, so this cancel, made before any sale in this test,
            // is refused with 005.
            Assert.Equal("005", ugs.CancelTransaction(new UGSPay.ReferralRequest { transactionID = 1 }).errorcode);
            int id = ugs.SaleTransaction(Charge()).transactionID;
            // Refund and credit both act on the same sale id, and a cancel afterwards still
            // succeeds.
            Assert.Equal("refunded", ugs.RefundTransaction(Referral(id)).status);
            Assert.Equal("credited", ugs.CreditTransaction(Referral(id)).status);
            var cancel = ugs.CancelTransaction(new UGSPay.ReferralRequest { transactionID = id });
            Assert.Equal("000", cancel.errorcode);
            Assert.Equal("cancelled", cancel.status);
        }

        [Fact]
        public void S3DCheckTransactionFindsOnlyAnApprovedCardEnrolledAndRefusesNoCard()
        {
            // An unapproved number is still answered with 000 but reported as not enrolled; an
            // approved one is enrolled, and an empty number is refused with 005.
            var check = ugs.S3DCheckTransaction(new UGSPay.DirectRequest { cardNumber = Gateway.Number() });
            Assert.Equal("000", check.errorcode);
            Assert.Equal("not enrolled", check.status);
            Assert.Equal("enrolled", ugs.S3DCheckTransaction(new UGSPay.DirectRequest { cardNumber = Gateway.Approve(Gateway.Number()) }).status);
            var none = ugs.S3DCheckTransaction(new UGSPay.DirectRequest { cardNumber = "" });
            Assert.Equal("005", none.errorcode);
            Assert.StartsWith("Refused", none.errormessage);
        }

        [Fact]
        public void RebillTransactionChargesTheSameCardAgain()
        {
            int id = ugs.SaleTransaction(Charge()).transactionID;
            var rebill = ugs.RebillTransaction(Referral(id));
            Assert.Equal("000", rebill.errorcode);
            // A rebill must create a new transaction, not reuse the id of the sale.
            Assert.NotEqual(id, rebill.transactionID);
        }

        [Fact]
        public void OrderStatusReportsTheTransactionOfTheOrder()
        {
            // A unique order id keeps the status lookup from finding another test's sale.
            string order = "order-" + Gateway.Number();
            int id = ugs.SaleTransaction(Charge(order)).transactionID;
            var status = ugs.OrderStatus(new UGSPay.OrderStatusRequest { orderID = order });
            Assert.Equal("000", status.errorcode);
            // OrderStatus reports the transaction id as a string, hence ToString on the sale's id.
            Assert.Equal(id.ToString(), status.transactionID);
            Assert.Equal("approved", status.result);
        }
    }

    [Collection("Payment services")]
    public class CreditCardTests
    {
        /// <summary>
        /// The same merchant name and key are passed to every call of both com services.
        /// </summary>
        const string Merchant = "test", Key = "key";
        readonly com.CreditCard cards = Gateway.Client<com.CreditCard>();
        /// <summary>
        /// A newly approved card for each test, since xUnit builds a new instance per test.
        /// </summary>
        readonly string card = Gateway.Approve(Gateway.Number());

        com.BankCardDebitStatus Sale()
        {
            // A 10 sale with the optional arguments left null; the tests below use its TransID to
            // refer to it.
            return cards.CreditCardSale(Merchant, Key, 10m, card, "Test Buyer", "1230", "ref", null, "10001", null);
        }

        [Fact]
        public void CreditCardSaleIsApprovedForAnApprovedCard()
        {
            var sale = Sale();
            Assert.Equal(com.StatusCode.Approved, sale.Status);
            Assert.True(sale.TransID > 0);
            Assert.NotEmpty(sale.AuthCode);
        }

        [Fact]
        public void VerifyAccountApprovesAnApprovedCard()
        {
            var verification = cards.VerifyAccount(Merchant, Key, card, "Test Buyer", "1230", "123", "ref", null, "10001",
                null, null, null, null, null, null, null, null, null, null, null, null);
            Assert.Equal(com.StatusCode.Approved, verification.Status);
            Assert.NotEmpty(verification.AuthCode);
        }

        [Fact]
        public void VoidCreditCardSaleAndCreditCardCreditActOnTheSaleAndAVoidOfAnUnknownIdIsRefused()
        {
            // Voiding the unknown id 1 is declined, with a message starting Refused.
            var unknown = cards.VoidCreditCardSale(Merchant, Key, "1");
            Assert.Equal(com.StatusCode.Declined, unknown.Status);
            Assert.StartsWith("Refused", unknown.Message);

            string id = Sale().TransID.ToString();
            // A partial credit of 5 on the 10 sale keeps the sale's TransID and gets a CreditID of
            // its own; voiding the sale afterwards is still expected to work.
            var credit = cards.CreditCardCredit(Merchant, Key, 5m, id, "ref");
            Assert.Equal(com.StatusCode.Approved, credit.Status);
            Assert.Equal(id, credit.TransID.ToString());
            Assert.True(credit.CreditID > 0);
            Assert.Equal(com.StatusCode.Voided, cards.VoidCreditCardSale(Merchant, Key, id).Status);
        }

        [Fact]
        public void CloseBatchSettlesTheSale()
        {
            // CloseBatch with the sale's id and amount reports it Settled.
            Assert.Equal(com.StatusCode.Settled, cards.CloseBatch(Merchant, Key, Sale().TransID.ToString(), 10m, null, null).Status);
        }

        [Fact]
        public void GetBankCardDebitStatusReportsTheSale()
        {
            string id = Sale().TransID.ToString();
            var status = cards.GetBankCardDebitStatus(id, Merchant, Key);
            Assert.Equal(com.StatusCode.Approved, status.Status);
            Assert.Equal(id, status.TransID.ToString());
        }

        [Fact]
        public void TheOtherSalesCreditsSettlementsAndDetailsActOnApprovedCardsAndKnownIds()
        {
            // declined is a number never approved; the unique reference ties every sale below
            // together, so the details lookup finds this test's sales alone.
            string declined = Gateway.Number(), reference = "ref-" + Gateway.Number();
            // Each entry makes a 10.00 sale through a different operation with the card number as
            // its only variable, so one loop can check every operation with both numbers.
            Func<string, com.BankCardDebitStatus>[] sales =
            {
                number => cards.DebitCardSale(Merchant, Key, reference, "10.00", number, "1230", "Test Buyer", null, "10001", null, null, null, null, null, null, null, null),
                number => cards.CreditCardSaleUser(Merchant, Key, 10m, number, "Test Buyer", "1230", reference, null, "10001", null, "user"),
                number => cards.CreditCardVoiceAuthorization(Merchant, Key, 10m, number, "Test Buyer", "1230", reference, null, "10001", null, "V1"),
                number => cards.CreditCardVoiceAuthorizationUser(Merchant, Key, 10m, number, "Test Buyer", "1230", reference, null, "10001", null, "V1", "user"),
                number => cards.CreditCardSaleAll(Merchant, Key, "10.00", "0", null, number, "Test Buyer", "1230", "123", reference, null, "10001", null, null, null, null, null, null),
                number => cards.CreditCardSaleAllRSP(Merchant, Key, "10.00", "0", null, number, "Test Buyer", "1230", "123", reference, null, "10001", null, null, null, null, null, null),
                number => cards.CCSale(Merchant, Key, "10.00", null, "0", null, number, "Test Buyer", "1230", "123", reference, null, "10001",
                    null, null, null, null, null, null, null, null, null, null, null, null, null, null),
                number => cards.CCSaleRSP(Merchant, Key, "10.00", null, "0", null, number, "Test Buyer", "1230", "123", reference, null, "10001",
                    null, null, null, null, null, null, null, null, null, null, null, null, null, null),
            };
            // last keeps the TransID of the final approved sale, which the lookup by reference is
            // expected to report.
            int last = 0;
            foreach (var sale in sales)
            {
                Assert.Equal(com.StatusCode.Declined, sale(declined).Status);
                var approved = sale(card);
                Assert.Equal(com.StatusCode.Approved, approved.Status);
                Assert.NotEmpty(approved.AuthCode);
                last = approved.TransID;
            }
            // All eight approved sales share the reference, and GetTransactionDetails is expected
            // to return the latest of them.
            Assert.Equal(last, cards.GetTransactionDetails(Merchant, Key, reference, null, "10.00").TransID);
            Assert.StartsWith("Refused", cards.GetTransactionDetails(Merchant, Key, "unknown", null, "10.00").Message);

            // BlindCredit needs no earlier sale: the unapproved number is declined, and the
            // approved card gets a CreditID.
            Assert.Equal(com.StatusCode.Declined, cards.BlindCredit(Merchant, Key, null, 5m, declined, "Test Buyer", "1230", "123", reference, null, "10001", null).Status);
            Assert.True(cards.BlindCredit(Merchant, Key, null, 5m, card, "Test Buyer", "1230", "123", reference, null, "10001", null).CreditID > 0);
            // A fresh DebitCardSale gives an id to credit, look up and void.
            string id = sales[0](card).TransID.ToString();
            var credit = cards.DebitCardCredit(Merchant, Key, 5m, id, reference);
            Assert.Equal(com.StatusCode.Approved, credit.Status);
            // The credit's status, looked up by CreditID, points back to the sale it credited; an
            // unknown credit id 1 is declined.
            Assert.Equal(id, cards.GetBankCardCreditStatus(credit.CreditID.ToString(), Merchant, Key).TransID.ToString());
            Assert.Equal(com.StatusCode.Declined, cards.GetBankCardCreditStatus("1", Merchant, Key).Status);
            Assert.Equal(com.StatusCode.Voided, cards.VoidDebitCardSale(Merchant, Key, id).Status);

            // Auto refund or void: a sale not yet settled is voided, a settled one refunded; auto-settle and release settle.
            Assert.Equal(com.StatusCode.Voided, cards.CreditCardAutoRefundorVoid(Merchant, Key, Sale().TransID.ToString()).Status);
            // This sale is settled first, so the refund-or-void call below answers with a
            // CreditID; the unknown id 1 is declined.
            id = Sale().TransID.ToString();
            Assert.Equal(com.StatusCode.Settled, cards.CreditCardAutoSettle(Merchant, Key, 10m, id).Status);
            Assert.True(cards.CreditCardAutoRefundorVoid(Merchant, Key, id).CreditID > 0);
            Assert.Equal(com.StatusCode.Declined, cards.CreditCardAutoRefundorVoid(Merchant, Key, "1").Status);
            id = Sale().TransID.ToString();
            // The release settles the sale made just before, which the status lookup confirms; an
            // immediate second release is expected to be declined.
            Assert.Equal(com.StatusCode.Settled, cards.ReleaseBatch(Merchant, Key).Status);
            Assert.Equal(com.StatusCode.Settled, cards.GetBankCardDebitStatus(id, Merchant, Key).Status);
            Assert.Equal(com.StatusCode.Declined, cards.ReleaseBatch(Merchant, Key).Status);
        }
    }

    [Collection("Payment services")]
    public class CheckVerifyTests
    {
        /// <summary>
        /// The same merchant name, key and routing number are passed to every check call.
        /// </summary>
        const string Merchant = "test", Key = "key", Route = "021000021";
        readonly com.CheckVerify checks = Gateway.Client<com.CheckVerify>();
        /// <summary>
        /// A newly approved account number for each test instance.
        /// </summary>
        readonly string account = Gateway.Approve(Gateway.Number());

        com.CheckStatus Debit()
        {
            // A 10 debit from a personal checking account; later tests void it or look it up by
            // its TransID.
            return checks.ACHDebit(Merchant, Key, "ref", 10m, Route, account, com.AccountType.Checking, "Test Buyer", null, "10001", null,
                com.CheckType.Personal, null);
        }

        [Fact]
        public void ACHDebitAndACHCreditAreApprovedForAnApprovedAccount()
        {
            var debit = Debit();
            // The check service reports both Success as 1 and the Status text.
            Assert.Equal(1, debit.Success);
            Assert.Equal("APPROVED", debit.Status);
            var credit = checks.ACHCredit(Merchant, Key, "ref", 10m, Route, account, com.AccountType.Checking, "Test Buyer", null, "10001", null,
                com.CheckType.Personal, null);
            Assert.Equal(1, credit.Success);
            // The credit is a transaction of its own, with a new TransID.
            Assert.NotEqual(debit.TransID, credit.TransID);
        }

        [Fact]
        public void ACHVerifyApprovesAnApprovedAccount()
        {
            var verification = checks.ACHVerify(Merchant, Key, null, "ref", 10m, "1001", Route, account, null, null, null, "Test Buyer",
                com.AccountType.Checking, com.CheckType.Personal);
            Assert.Equal("APPROVED", verification.Status);
        }

        [Fact]
        public void ACHRecurringGivesARecurringId()
        {
            // A recurring plan on the approved account must be approved and get a positive
            // RecurringID.
            var recurring = checks.ACHRecurring(Merchant, Key, "ref", 10m, Route, account, com.AccountType.Checking, "2030-01-01", 12,
                com.BillingCycles.Monthly, "Test Buyer", null, null, null, "10001", null, com.CheckType.Personal);
            Assert.Equal("APPROVED", recurring.Status);
            Assert.True(recurring.RecurringID > 0);
        }

        [Fact]
        public void TheVerifyVariantsActLikeACHVerifyAndACHRecurringAndDetailsAreFoundByReference()
        {
            string declined = Gateway.Number(), reference = "ref-" + Gateway.Number();
            // The three verify operations share the unique reference; each must deny the
            // unapproved number and approve the account.
            Func<string, com.CheckStatus>[] verifications =
            {
                number => checks.ACHVerifyCredit(Merchant, Key, null, reference, 10m, "1001", Route, number, com.AccountType.Checking, null, null, null, null,
                    "Test Buyer", null, null, null, null, "10001", null, com.CheckType.Personal),
                number => checks.ACHVerifyDebit(Merchant, Key, null, reference, 10m, "1001", Route, number, com.AccountType.Checking, null, null, null, null,
                    "Test Buyer", null, null, null, null, "10001", null, com.CheckType.Personal),
                number => checks.ACHVerifyDebitRecurring(Merchant, Key, null, reference, 10m, "1001", Route, number, com.AccountType.Checking, null, null, null,
                    "Test Buyer", null, null, null, null, "10001", null, com.CheckType.Personal, 0),
            };
            int last = 0;
            foreach (var verification in verifications)
            {
                Assert.Equal("DENIED", verification(declined).Status);
                var approved = verification(account);
                Assert.Equal("APPROVED", approved.Status);
                // last ends as the TransID of the third approved verification, the one the details
                // lookup must report.
                last = approved.TransID;
            }
            // ACHVerifyRecurring answers with a RecurringStatus and uses its own reference,
            // "other", so it does not change what the lookup by this test's reference finds.
            Func<string, com.RecurringStatus> recurring = number => checks.ACHVerifyRecurring(Merchant, Key, null, "other", 10m, "1001", Route, number,
                com.AccountType.Checking, "2030-01-01", 12, com.BillingCycles.Monthly, null, null, "Test Buyer", null, null, null, "10001", null, com.CheckType.Personal, false);
            Assert.Equal("DENIED", recurring(declined).Status);
            Assert.True(recurring(account).RecurringID > 0);

            var details = checks.GetTransactionDetails(Merchant, Key, reference, null, 10m);
            // Success and TransID are compared together: 1 and the last verification.
            Assert.Equal(new object[] { 1, last }, new object[] { details.Success, details.TransID });
            // An unknown reference gives Success 0 rather than an error.
            Assert.Equal(0, checks.GetTransactionDetails(Merchant, Key, "unknown", null, 10m).Success);
        }

        [Fact]
        public void ACHVoidTransactionVoidsTheDebit()
        {
            // Voiding a fresh debit by its TransID gives Success 1 and VOIDED.
            var voided = checks.ACHVoidTransaction(Merchant, Key, Debit().TransID.ToString());
            Assert.Equal(1, voided.Success);
            Assert.Equal("VOIDED", voided.Status);
        }

        [Fact]
        public void ACHTransactionStatusReportsTheDebit()
        {
            string id = Debit().TransID.ToString();
            // The status lookup by id reports the debit as approved, with the same TransID.
            var status = checks.ACHTransactionStatus(Merchant, Key, id);
            Assert.Equal("APPROVED", status.Status);
            Assert.Equal(id, status.TransID.ToString());
        }
    }

    [Collection("Payment services")]
    public class FirstDataGlobalLiveTests
    {
        static string Xml(XmlSerializer serializer, FDGGWSApiOrderRequest order)
        {
            // Serialises the request into a string so that two XML texts can be compared directly.
            var xml = new StringWriter();
            serializer.Serialize(xml, order);
            return xml.ToString();
        }

        [Fact]
        public void OrderRequestBuiltInCodeSerializesToXmlAndReadsBackEqual()
        {
            // CreditCardData uses the XmlSerializer choice pattern: Items holds the values and
            // ItemsElementName names, position by position, the element each is written as, here
            // CardNumber, ExpMonth and ExpYear.
            var order = new FDGGWSApiOrderRequest
            {
                Item = new Transaction
                {
                    Items = new object[]
                    {
                        new CreditCardTxType { Type = "sale" },
                        new CreditCardData
                        {
                            Items = new object[] { "4111111111111111", "12", "30" },
                            ItemsElementName = new[] { ItemsChoiceType.CardNumber, ItemsChoiceType.ExpMonth, ItemsChoiceType.ExpYear }
                        }
                    },
                    Payment = new Payment { ChargeTotal = 10.00m },
                    TransactionDetails = new TransactionDetails { OrderId = "order-1" }
                }
            };
            // The default namespace argument puts the request in the service's schema namespace
            // for both writing and reading.
            var serializer = new XmlSerializer(typeof(FDGGWSApiOrderRequest), "http://secure.linkpt.net/fdggwsapi/schemas_us/fdggwsapi");
            string xml = Xml(serializer, order);
            // The choice name must turn the first item into a CardNumber element.
            Assert.Contains("<CardNumber>4111111111111111</CardNumber>", xml);

            var back = (FDGGWSApiOrderRequest)serializer.Deserialize(new StringReader(xml));
            Assert.Equal("order-1", back.Item.TransactionDetails.OrderId);
            // Writing the read-back object again must give identical text, so the round trip loses
            // nothing.
            Assert.Equal(xml, Xml(serializer, back));
        }

        [Fact]
        public void RecurringPaymentCardDataIsWrittenInTheV1Namespace()
        {
            var xml = new StringWriter();
            // No default namespace is given here, yet the card data must still be written in the
            // v1 namespace.
            new XmlSerializer(typeof(RecurringPaymentTransactionDataType)).Serialize(xml, new RecurringPaymentTransactionDataType { Item = new CreditCardData() });
            var document = new System.Xml.XmlDocument();
            document.LoadXml(xml.ToString());
            // The card data is the root's first child, and its local name and namespace are
            // compared together.
            var card = document.DocumentElement.FirstChild;
            Assert.Equal(new[] { "CreditCardData", "http://secure.linkpt.net/fdggwsapi/schemas_us/v1" }, new[] { card.LocalName, card.NamespaceURI });
        }
    }
}
