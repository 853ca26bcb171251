// Stand-in for the DotNetNuke host: modules on pages and their settings, in the tables Modules,
// TabModules, ModuleSettings and TabModuleSettings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using DotNetNuke.Data;

namespace DotNetNuke.Entities.Modules
{
    public class ModuleController
    {
        const string SelectModules = "SELECT tm.TabModuleID, tm.TabID, m.ModuleID, m.PortalID, m.ModuleName, (m.IsDeleted OR tm.IsDeleted) AS IsDeleted " +
            "FROM TabModules tm JOIN Modules m ON m.ModuleID = tm.ModuleID ";

        static ModuleInfo ToModule(DataRow row)
        {
            return new ModuleInfo
            {
                TabModuleID = Convert.ToInt32(row["TabModuleID"]),
                TabID = Convert.ToInt32(row["TabID"]),
                ModuleID = Convert.ToInt32(row["ModuleID"]),
                PortalID = Convert.ToInt32(row["PortalID"]),
                ModuleName = row["ModuleName"].ToString(),
                IsDeleted = Convert.ToBoolean(row["IsDeleted"])
            };
        }

        /// <summary>
        /// Every call here reads the database, whereas DotNetNuke serves module lists from its data
        /// cache.
        /// </summary>
        public Dictionary<int, ModuleInfo> GetTabModules(int tabId)
        {
            var modules = new Dictionary<int, ModuleInfo>();
            foreach (DataRow row in Db.Table(SelectModules + "WHERE tm.TabID = @p0 ORDER BY tm.ModuleOrder, tm.TabModuleID", tabId).Rows)
                modules[Convert.ToInt32(row["ModuleID"])] = ToModule(row);
            return modules;
        }

        public ModuleInfo GetModule(int moduleId)
        {
            var rows = Db.Table(SelectModules + "WHERE m.ModuleID = @p0 ORDER BY tm.TabModuleID", moduleId).Rows;
            return rows.Count == 0 ? null : ToModule(rows[0]);
        }

        /// <summary>Every placement of the modules of that name in the portal.</summary>
        public ArrayList GetModulesByDefinition(int portalId, string friendlyName)
        {
            var modules = new ArrayList();
            foreach (DataRow row in Db.Table(SelectModules + "WHERE m.PortalID = @p0 AND m.ModuleName = @p1 ORDER BY tm.TabModuleID", portalId, friendlyName).Rows)
                modules.Add(ToModule(row));
            return modules;
        }

        /// <summary>The module's settings, overridden by the settings of its placement on the page.</summary>
        internal static Hashtable GetSettings(ModuleInfo module)
        {
            var settings = new Hashtable();
            foreach (DataRow row in Db.Table("SELECT SettingName, SettingValue FROM ModuleSettings WHERE ModuleID = @p0", module.ModuleID).Rows)
                settings[row["SettingName"]] = row["SettingValue"];
            foreach (DataRow row in Db.Table("SELECT SettingName, SettingValue FROM TabModuleSettings WHERE TabModuleID = @p0", module.TabModuleID).Rows)
                settings[row["SettingName"]] = row["SettingValue"];
            return settings;
        }

        public void UpdateTabModuleSetting(int tabModuleId, string settingName, string settingValue)
        {
            Db.Execute("INSERT INTO TabModuleSettings (TabModuleID, SettingName, SettingValue) VALUES (@p0, @p1, @p2) " +
                "ON CONFLICT (TabModuleID, SettingName) DO UPDATE SET SettingValue = EXCLUDED.SettingValue", tabModuleId, settingName, settingValue);
        }
    }
}
