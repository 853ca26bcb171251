namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>A review of a product (table ProductReviews): a nickname, a comment and 1 to 5 stars; or, for the
    /// product's reviews together, their number and the sum of their stars.</summary>
    public class ProductReviewInfo
    {
        public int ProductID { get; set; }
        public string NickName { get; set; }
        public string DNNUserName { get; set; }
        public string Comments { get; set; }
        public int Rate { get; set; }
        public int TotalReviews { get; set; }
        public int TotalStars { get; set; }
    }
}
