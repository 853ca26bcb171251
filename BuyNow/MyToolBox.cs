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
    }
}
