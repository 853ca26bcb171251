// Stand-in for the DotNetNuke host: its data access. Runs parameterised SQL (@p0, @p1, ...) on the
// site database named by the connection string SiteSqlServer (PostgreSQL, through Npgsql).
using System;
using System.Configuration;
using System.Data;
using Npgsql;

namespace DotNetNuke.Data
{
    internal static class Db
    {
        static NpgsqlCommand Command(NpgsqlConnection connection, string sql, object[] args)
        {
            var command = new NpgsqlCommand(sql, connection);
            for (int i = 0; i < args.Length; i++)
                command.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
            return command;
        }

        static NpgsqlConnection Open()
        {
            var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["SiteSqlServer"].ConnectionString);
            connection.Open();
            return connection;
        }

        public static int Execute(string sql, params object[] args)
        {
            using (var connection = Open())
                return Command(connection, sql, args).ExecuteNonQuery();
        }

        public static DataTable Table(string sql, params object[] args)
        {
            using (var connection = Open())
            {
                var table = new DataTable();
                new NpgsqlDataAdapter(Command(connection, sql, args)).Fill(table);
                return table;
            }
        }
    }
}
