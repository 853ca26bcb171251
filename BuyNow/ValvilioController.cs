namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>The store's settings, themes, sales reps and vendors.</summary>
    public class ValvilioController
    {
    }
}
