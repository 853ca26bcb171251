// Stand-in for the DotNetNuke host: the base class of every module control.
using System.Collections;
using System.IO;
using System.Linq;
using System.Web.UI;
using DotNetNuke.Common;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Entities.Tabs;
using DotNetNuke.Entities.Users;

namespace DotNetNuke.Entities.Modules
{
    public class PortalModuleBase : UserControl
    {
        ModuleInfo _moduleConfiguration;
        Hashtable _settings;
        UserInfo _userInfo;

        /// <summary>Set by the host when it loads the control; a control that a module loads into itself has its module's.</summary>
        public ModuleInfo ModuleConfiguration
        {
            get
            {
                for (Control parent = Parent; _moduleConfiguration == null && parent != null; parent = parent.Parent)
                    if (parent is PortalModuleBase)
                        return ((PortalModuleBase)parent).ModuleConfiguration;
                return _moduleConfiguration;
            }
            set { _moduleConfiguration = value; _settings = null; }
        }

        public int PortalId { get { return ModuleConfiguration.PortalID; } }
        public int ModuleId { get { return ModuleConfiguration.ModuleID; } }
        public int TabId { get { return ModuleConfiguration.TabID; } }
        public int TabModuleId { get { return ModuleConfiguration.TabModuleID; } }

        /// <summary>The signed-in user; for a visitor, a user whose UserID is -1.</summary>
        public UserInfo UserInfo
        {
            get
            {
                if (_userInfo == null)
                    _userInfo = (Request.IsAuthenticated ? UserController.GetUserByName(PortalId, Context.User.Identity.Name) : null) ?? new UserInfo { UserID = -1 };
                return _userInfo;
            }
        }

        public int UserId { get { return UserInfo.UserID; } }
        public PortalSettings PortalSettings
        {
            get { return new PortalSettings { PortalId = PortalId, HomeDirectory = ResolveUrl("~/Portals/" + PortalId + "/"), ActiveTab = new TabInfo { TabID = TabId } }; }
        }

        /// <summary>The control's resources: App_LocalResources/&lt;control file&gt; beside the control.</summary>
        public string LocalResourceFile
        {
            get { return TemplateSourceDirectory + "/App_LocalResources/" + Path.GetFileName(AppRelativeVirtualPath); }
        }

        /// <summary>The address of this module's control registered under the key.</summary>
        public string EditUrl(string controlKey)
        {
            return Globals.NavigateURL(TabId, controlKey, "mid=" + ModuleId);
        }

        /// <summary>The address of this module's control registered under the key, with keyName=keyValue and the
        /// further parameters.</summary>
        public string EditUrl(string keyName, string keyValue, string controlKey, params string[] additionalParameters)
        {
            return Globals.NavigateURL(TabId, controlKey, new[] { "mid=" + ModuleId, keyName + "=" + keyValue }.Concat(additionalParameters).ToArray());
        }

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
