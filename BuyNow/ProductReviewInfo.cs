namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>Reviews of a product (table ProductReviews): their number and the sum of their stars.</summary>
    public class ProductReviewInfo
    {
        public int TotalReviews { get; set; }
        public int TotalStars { get; set; }
    }
}
