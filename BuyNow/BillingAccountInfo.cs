/*
 * Carries the card holder's name and address that the invoice prints in its billing block, each
 * field HTML-encoded there and a null shown as blank.
 */
namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>Who pays an order, as on the payment.</summary>
    public class BillingAccountInfo
    {
        public string NameOnAccount { get; set; }
        public string CardHolderAddress { get; set; }
        public string CardHolderCity { get; set; }
        public string CardHolderState { get; set; }
        public string CardHolderZip { get; set; }
        public string CardHolderCountry { get; set; }
    }
}
