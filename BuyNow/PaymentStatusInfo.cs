/*
 * Plain holder of four texts with no logic; each stays null until it is set.
 */
namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>A payment service's answer.</summary>
    public class PaymentStatusInfo
    {
        public string Status { get; set; }
        public string AuthCode { get; set; }
        public string TransID { get; set; }
        public string Notes { get; set; }
    }
}
