/*
 * Every database call of the shop goes through here. Each public method opens its own connection
 * from the SiteSqlServer connection string, binds its arguments in order, runs one statement and
 * closes the connection before returning. Execute returns the affected row count, Scalar the first
 * column of the first row, and DataSet the whole result. List and Fill go through DataSet and copy
 * each row into a new object. No connection or transaction is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Reflection;
using Npgsql;

namespace Valvilio.DNN.Modules.BuyNow
{
    /// <summary>
    /// The shop's data access: runs parameterised SQL (values as @p0, @p1, ...) on the site database
    /// (connection string SiteSqlServer) and fills DataSets and Info objects, whose properties are
    /// matched to the columns by name, case-insensitively.
    /// </summary>
    internal static class Data
    {
        static NpgsqlConnection Open()
        {
            var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["SiteSqlServer"].ConnectionString);
            connection.Open();
            return connection;
        }

        static NpgsqlCommand Command(NpgsqlConnection connection, string sql, object[] args)
        {
            var command = new NpgsqlCommand(sql, connection);
            // Argument i becomes parameter p{i}, so its position in args must match the @p number
            // in the SQL; a null argument is bound as SQL NULL through DBNull.Value.
            for (int i = 0; i < args.Length; i++)
                command.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
            return command;
        }

        public static int Execute(string sql, params object[] args)
        {
            using (var connection = Open())
                return Command(connection, sql, args).ExecuteNonQuery();
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (var connection = Open())
                return Command(connection, sql, args).ExecuteScalar();
        }

        public static DataSet DataSet(string sql, params object[] args)
        {
            using (var connection = Open())
            {
                var dataSet = new DataSet();
                new NpgsqlDataAdapter(Command(connection, sql, args)).Fill(dataSet);
                return dataSet;
            }
        }

        public static List<T> List<T>(string sql, params object[] args) where T : new()
        {
            var list = new List<T>();
            // Only the first result table is read; an empty result gives an empty list.
            var table = DataSet(sql, args).Tables[0];
            foreach (DataRow row in table.Rows)
            {
                var item = new T();
                foreach (DataColumn column in table.Columns)
                {
                    // The lookup runs for every column of every row; a column with no writable
                    // property of that name is skipped, so extra or aliased columns do no harm.
                    var property = typeof(T).GetProperty(column.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    // A NULL column leaves the property at its default; Convert.ChangeType targets
                    // the underlying type of a Nullable property, so a numeric column can also
                    // fill an int? property.
                    if (property != null && property.CanWrite && row[column] != DBNull.Value)
                        property.SetValue(item, Convert.ChangeType(row[column], Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType));
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>The first row as an Info object, or null when there is none.</summary>
        public static T Fill<T>(string sql, params object[] args) where T : class, new()
        {
            var list = List<T>(sql, args);
            return list.Count == 0 ? null : list[0];
        }
    }
}
