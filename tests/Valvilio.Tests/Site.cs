using System;
using System.Configuration;
using System.Data;
using System.Linq;
using DotNetNuke.Entities.Modules;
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

        /// <summary>A new page holding one instance of the module, as the host reads it back.</summary>
        public static ModuleInfo AddModule(string moduleName)
        {
            int tabId = Convert.ToInt32(Scalar("INSERT INTO Tabs (TabName) VALUES (@p0) RETURNING TabID", moduleName));
            Scalar("WITH m AS (INSERT INTO Modules (ModuleName) VALUES (@p0) RETURNING ModuleID) " +
                "INSERT INTO TabModules (TabID, ModuleID) SELECT @p1, ModuleID FROM m RETURNING TabModuleID", moduleName, tabId);
            return new ModuleController().GetTabModules(tabId).Values.Single();
        }
    }
}
