namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>The modules' licences.</summary>
    public class License
    {
        /// <summary>Whether the module runs as a trial, without a licence: no licence key exists for any module
        /// here, so every module does.</summary>
        public bool CheckLicenseByModule(string moduleName)
        {
            return true;
        }
    }
}
