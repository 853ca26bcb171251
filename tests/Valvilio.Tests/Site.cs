using System;
using System.Configuration;
using System.Data;
using System.Linq;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Users;
using DotNetNuke.Security.Roles;
using Npgsql;

namespace Valvilio.Tests
{
    /// <summary>The site under test (scripts/test.sh starts it on the test database) and that database.</summary>
    static class Site
    {
        public static readonly string Url = Environment.GetEnvironmentVariable("VALVILIO_URL") ?? "http://127.0.0.1:8089/";

        public static DataTable Table(string sql, params object[] args)
        {
            using (var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["SiteSqlServer"].ConnectionString))
            {
                var command = new NpgsqlCommand(sql, connection);
                for (int i = 0; i < args.Length; i++)
                    command.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
                var table = new DataTable();
                new NpgsqlDataAdapter(command).Fill(table);
                return table;
            }
        }

        public static object Scalar(string sql, params object[] args)
        {
            var rows = Table(sql, args).Rows;
            return rows.Count == 0 ? null : rows[0][0];
        }

        /// <summary>An instance of the module on the page (by default a new page), as the host reads it back.</summary>
        public static ModuleInfo AddModule(string moduleName, int tabId = 0)
        {
            if (tabId == 0)
                tabId = Convert.ToInt32(Scalar("INSERT INTO Tabs (TabName) VALUES (@p0) RETURNING TabID", moduleName));
            int moduleId = Convert.ToInt32(Scalar("WITH m AS (INSERT INTO Modules (ModuleName) VALUES (@p0) RETURNING ModuleID) " +
                "INSERT INTO TabModules (TabID, ModuleID) SELECT @p1, ModuleID FROM m RETURNING ModuleID", moduleName, tabId));
            return new ModuleController().GetTabModules(tabId)[moduleId];
        }

        /// <summary>A new site user (password "password") holding the given roles.</summary>
        public static UserInfo AddUser(string username, params string[] roles)
        {
            var user = new UserInfo { Username = username, Email = username + "@example.com" };
            user.Membership.Password = "password";
            user.Membership.Approved = true;
            UserController.CreateUser(ref user);
            foreach (string role in roles)
                new RoleController().AddUserRole(0, user.UserID, Role(role), Null.NullDate);
            return user;
        }

        /// <summary>The id of the role of that name, made when missing.</summary>
        public static int Role(string name)
        {
            return Id("WITH found AS (SELECT RoleID FROM Roles WHERE RoleName = @p0), added AS (INSERT INTO Roles (RoleName) " +
                "SELECT @p0 WHERE NOT EXISTS (SELECT 1 FROM found) RETURNING RoleID) SELECT RoleID FROM found UNION ALL SELECT RoleID FROM added", name);
        }

        /// <summary>A page holding the shop's BuyNow module, with the store currency en-US, no tax and the given
        /// settings (name, value, ...).</summary>
        public static ModuleInfo AddShop(params object[] namesAndValues)
        {
            var shop = AddModule("Valvilio.BuyNow");
            Setting(shop, "StoreCurrency", "en-US");
            Setting(shop, "ValvilioTax", "");
            for (int i = 0; i < namesAndValues.Length; i += 2)
                Setting(shop, (string)namesAndValues[i], namesAndValues[i + 1]);
            return shop;
        }

        /// <summary>A product detail page selling for a new shop with the shop's settings, with the given settings
        /// (name, value, ...).</summary>
        public static ModuleInfo AddProductPage(object[] shopSettings, params object[] settings)
        {
            var page = AddModule("Valvilio.ProductDetails");
            Setting(page, "PDBuyNowPage", AddShop(shopSettings).TabID);
            for (int i = 0; i < settings.Length; i += 2)
                Setting(page, (string)settings[i], settings[i + 1]);
            return page;
        }

        /// <summary>A short text no other test makes, for names that must be unique.</summary>
        public static string Tag()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>A new product of the portal; more columns are set by "Column = @p1, ..." and their values.</summary>
        public static int AddProduct(string name, decimal unitCost, string columns = null, params object[] values)
        {
            int id = Id("INSERT INTO Products (ModelName, ModelNumber, UnitCost) VALUES (@p0, @p1, @p2) RETURNING ProductID", name, name + "-SKU", unitCost);
            if (columns != null)
                Table("UPDATE Products SET " + columns + " WHERE ProductID = @p0", new object[] { id }.Concat(values).ToArray());
            return id;
        }

        /// <summary>Moves the module into a portal of its own; its id.</summary>
        public static int NewPortal(ModuleInfo module)
        {
            return Id("UPDATE Modules SET PortalID = ModuleID + 100000 WHERE ModuleID = @p0 RETURNING PortalID", module.ModuleID);
        }

        public static void Setting(ModuleInfo module, string name, object value)
        {
            new ModuleController().UpdateTabModuleSetting(module.TabModuleID, name, value.ToString());
        }

        public static int Id(string sql, params object[] args)
        {
            return Convert.ToInt32(Scalar(sql, args));
        }
    }
}
