using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web.Hosting;

namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>The store's settings, themes, sales reps and vendors.</summary>
    public class ValvilioController
    {
        /// <summary>The store settings of the portal: those of its (first) BuyNow module; null when it has none.</summary>
        public StoreSettingsInfo GetStoreSettings(int portalId)
        {
            return Data.Fill<StoreSettingsInfo>("SELECT s.SettingValue AS StoreCurrency FROM TabModules tm JOIN Modules m ON m.ModuleID = tm.ModuleID " +
                "JOIN TabModuleSettings s ON s.TabModuleID = tm.TabModuleID WHERE m.PortalID = @p0 AND m.ModuleName = 'Valvilio.BuyNow' " +
                "AND NOT (m.IsDeleted OR tm.IsDeleted) AND s.SettingName = 'StoreCurrency' ORDER BY tm.TabModuleID LIMIT 1", portalId);
        }

        /// <summary>The setting of the module placement: no row when it isn't set, else one row with SettingValue.</summary>
        public DataSet GetMyTabModuleSetting(int tabModuleId, string settingName)
        {
            return Data.DataSet("SELECT SettingValue FROM TabModuleSettings WHERE TabModuleID = @p0 AND SettingName = @p1", tabModuleId, settingName);
        }

        public ProductReviewInfo GetProductReviewAvg(int productId)
        {
            return Data.Fill<ProductReviewInfo>("SELECT count(*) AS TotalReviews, coalesce(sum(Rate), 0) AS TotalStars FROM ProductReviews WHERE ProductID = @p0", productId);
        }

        /// <summary>The themes: the names X of the style sheets DesktopModules/Valvilio.BuyNow/themeX.css.</summary>
        public List<string> ListTheme()
        {
            return Directory.GetFiles(HostingEnvironment.MapPath("~/DesktopModules/Valvilio.BuyNow"), "theme*.css")
                .Select(f => Path.GetFileNameWithoutExtension(f).Substring("theme".Length)).OrderBy(t => t).ToList();
        }

        const string BuyerColumns = "FirstName = @p1, LastName = @p2, DNNLogin = @p3, CompanyName = @p4, Email = @p5, Phone = @p6, Fax = @p7";

        public List<BuyerInfo> ListBuyers(int portalId)
        {
            return Data.List<BuyerInfo>("SELECT * FROM Buyers WHERE PortalID = @p0 ORDER BY LastName, FirstName", portalId);
        }

        public BuyerInfo GetBuyerByID(int buyerId)
        {
            return Data.Fill<BuyerInfo>("SELECT * FROM Buyers WHERE BuyerID = @p0", buyerId);
        }

        public void AddBuyer(BuyerInfo buyer)
        {
            Data.Execute("INSERT INTO Buyers (PortalID, FirstName, LastName, DNNLogin, CompanyName, Email, Phone, Fax) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                buyer.PortalID, buyer.FirstName, buyer.LastName, buyer.DNNLogin, buyer.CompanyName, buyer.Email, buyer.Phone, buyer.Fax);
        }

        public void UpdateBuyer(BuyerInfo buyer)
        {
            Data.Execute("UPDATE Buyers SET " + BuyerColumns + " WHERE BuyerID = @p0",
                buyer.BuyerID, buyer.FirstName, buyer.LastName, buyer.DNNLogin, buyer.CompanyName, buyer.Email, buyer.Phone, buyer.Fax);
        }

        public void DeleteBuyer(int buyerId)
        {
            Data.Execute("DELETE FROM Buyers WHERE BuyerID = @p0", buyerId);
        }
    }
}
