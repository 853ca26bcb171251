using System;
using DotNetNuke.Common;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Security;

namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>The settings of the BuyNow module on a page, and its views.</summary>
    public class MyToolBox
    {
        /// <summary>The setting of the BuyNow module placed on the page, or null.</summary>
        public string GetValvilioSettingString(int buyNowTabId, string settingName)
        {
            return Data.Scalar("SELECT s.SettingValue FROM TabModules tm JOIN Modules m ON m.ModuleID = tm.ModuleID JOIN TabModuleSettings s " +
                "ON s.TabModuleID = tm.TabModuleID WHERE tm.TabID = @p0 AND m.ModuleName = 'Valvilio.BuyNow' AND NOT (m.IsDeleted OR tm.IsDeleted) " +
                "AND s.SettingName = @p1 ORDER BY tm.TabModuleID LIMIT 1", buyNowTabId, settingName) as string;
        }

        /// <summary>The setting of the BuyNow module placed on the page as a boolean; false when unset or not one.</summary>
        public bool GetSCSettingBool(int buyNowTabId, string settingName)
        {
            bool value;
            return bool.TryParse(GetValvilioSettingString(buyNowTabId, settingName), out value) && value;
        }

        /// <summary>Whether the signed-in user may do what the permission names: administrators, and the members of the role
        /// of that name (e.g. SCAddProducts).</summary>
        public bool CheckPermissions(string permissionKey)
        {
            return RoleManager.IsAdministrator() || PortalSecurity.IsInRole(permissionKey);
        }

        /// <summary>Sends the visitor to the control of that key of the named module on the page.</summary>
        public void NavigateToPage(PortalModuleBase currentModule, int tabId, string moduleName, string controlKey)
        {
            currentModule.Response.Redirect(Globals.NavigateURL(tabId, controlKey, "mid=" + GetModuleIdByName(tabId, moduleName)));
        }

        /// <summary>The ModuleID of the first module of that name on the page.</summary>
        public int GetModuleIdByName(int tabId, string moduleName)
        {
            foreach (ModuleInfo module in new ModuleController().GetTabModules(tabId).Values)
                if (string.Equals(module.ModuleName, moduleName, StringComparison.OrdinalIgnoreCase) && !module.IsDeleted)
                    return module.ModuleID;
            throw new ApplicationException(string.Format("Can't get ModuleId for given module name '{0}'", moduleName));
        }
    }
}
