// Stand-in for the DotNetNuke host: the base class of every module control.
using System.Collections;
using System.Web.UI;
using DotNetNuke.Entities.Portals;

namespace DotNetNuke.Entities.Modules
{
    public class PortalModuleBase : UserControl
    {
        ModuleInfo _moduleConfiguration;
        Hashtable _settings;

        /// <summary>Set by the host when it loads the control.</summary>
        public ModuleInfo ModuleConfiguration
        {
            get { return _moduleConfiguration; }
            set { _moduleConfiguration = value; _settings = null; }
        }

        public int PortalId { get { return ModuleConfiguration.PortalID; } }
        public int TabModuleId { get { return ModuleConfiguration.TabModuleID; } }
        public PortalSettings PortalSettings { get { return new PortalSettings { PortalId = PortalId }; } }

        public Hashtable Settings
        {
            get { return _settings ?? (_settings = ModuleController.GetSettings(ModuleConfiguration)); }
        }
    }

    public class ModuleSettingsBase : PortalModuleBase
    {
        public virtual void LoadSettings() { }
        public virtual void UpdateSettings() { }
    }
}
