// Stand-in for the DotNetNuke host: the host settings (table HostSettings), through the host
// controller and the Host class.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DotNetNuke.Data;

namespace DotNetNuke.ComponentModel
{
    /// <summary>The one instance of a component, by the contract it serves.</summary>
    public abstract class ComponentBase<TContract, TType> where TType : class, TContract, new()
    {
        static readonly TContract _instance = new TType();

        public static TContract Instance
        {
            get { return _instance; }
        }
    }
}

namespace DotNetNuke.Entities.Controllers
{
    public interface IHostController
    {
        Dictionary<string, string> GetSettingsDictionary();
    }

    public class HostController : ComponentModel.ComponentBase<IHostController, HostController>, IHostController
    {
        public Dictionary<string, string> GetSettingsDictionary()
        {
            return Db.Table("SELECT SettingName, SettingValue FROM HostSettings").AsEnumerable()
                .ToDictionary(r => (string)r["SettingName"], r => r["SettingValue"] as string ?? "");
        }
    }
}

namespace DotNetNuke.Entities.Host
{
    public static class Host
    {
        /// <summary>The file extensions allowed for uploads, comma separated.</summary>
        public static string FileExtensions
        {
            get { return Controllers.HostController.Instance.GetSettingsDictionary()["FileExtensions"]; }
        }
    }
}
