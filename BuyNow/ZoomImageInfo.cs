namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>The large pictures of a product's gallery (table ZoomImages), files under the portal's ValvilioCart/ZoomImages.</summary>
    public class ZoomImageInfo
    {
        public string ZoomImage1 { get; set; }
        public string ZoomImage2 { get; set; }
        public string ZoomImage3 { get; set; }
        public string ZoomImage4 { get; set; }
        public string ZoomImage5 { get; set; }
        public string ZoomImage6 { get; set; }
    }
}
