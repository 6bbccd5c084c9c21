/*
 * Maps entity classes to MySQL tables by reflection and runs their SQL. Select, Find and FindById
 * build SELECT text and fill new objects column by column, while Insert, Update and Delete build
 * statements whose parameters come from the entity's value-type and string properties. Every
 * command here goes through Execute, which joins the request's open transaction from
 * ConnectionScope when there is one and otherwise opens a connection for that single command and
 * disposes it afterwards.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Reflection;
using MySqlConnector;
using PoultryFarmManager.ComponentLayer;
using PoultryFarmManager.Entities;

namespace PoultryFarmManager.Data
{
    // Reads and writes entities: each type is the table of its name, each property of a plain type a column.
    internal static class EntityStore
    {
        /// <summary>
        /// Reads the connection string named "PoultryFarmManager" from the config file; the caller
        /// owns the opened connection and must dispose it.
        /// </summary>
        internal static MySqlConnection OpenConnection()
        {
            MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["PoultryFarmManager"].ConnectionString);
            connection.Open();
            return connection;
        }

        // where and orderBy are SQL and may be empty; count is the number of rows that match.
        internal static TList<T> Select<T>(string where, string orderBy, int start, int pageLength, out int count) where T : EntityBase, new()
        {
            // The count runs on the same FROM and WHERE before the page query, so it covers all
            // matching rows. Example: 25 matches, start 20 and pageLength 10 give count 25 and 5
            // rows.
            string from = " FROM [" + typeof(T).Name + "]" + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where);
            count = Convert.ToInt32(Execute("SELECT COUNT(*)" + from, null, command => command.ExecuteScalar()));

            TList<T> rows = new TList<T>();
            string sql = "SELECT *" + from + (string.IsNullOrEmpty(orderBy) ? "" : " ORDER BY " + orderBy) + " LIMIT " + start + ", " + pageLength;
            Execute(sql, null, command =>
            {
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        T row = new T();
                        // Each result column is set on the property of the same name, converted to
                        // that property's type; a NULL column leaves the property at its default.
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            PropertyInfo property = typeof(T).GetProperty(reader.GetName(i));
                            if (!reader.IsDBNull(i))
                                property.SetValue(row, Convert.ChangeType(reader.GetValue(i), property.PropertyType));
                        }
                        rows.Add(row);
                    }
                }
                return null;
            });
            return rows;
        }

        internal static TList<T> Find<T>(string where, string orderBy) where T : EntityBase, new()
        {
            int count;
            // A page length of int.MaxValue starting at row 0 asks for every matching row; the
            // count is discarded.
            return Select<T>(where, orderBy, 0, int.MaxValue, out count);
        }

        internal static T FindById<T>(long id) where T : EntityBase, new()
        {
            // FirstOrDefault returns null when no row has this Id.
            return Find<T>("[Id] = " + id, "").FirstOrDefault();
        }

        internal static long Insert(EntityBase entity)
        {
            // Id is left out so the database assigns it, and LastInsertedId is returned after the
            // insert so the caller can store it.
            PropertyInfo[] columns = Columns(entity).Where(column => column.Name != "Id").ToArray();
            string sql = "INSERT INTO [" + entity.GetType().Name + "] (" + string.Join(", ", columns.Select(column => "[" + column.Name + "]"))
                + ") VALUES (" + string.Join(", ", columns.Select(column => "@" + column.Name)) + ")";
            return (long)Execute(sql, entity, command =>
            {
                command.ExecuteNonQuery();
                return command.LastInsertedId;
            });
        }

        internal static void Update(EntityBase entity)
        {
            // Id appears only in the WHERE clause; every other column is overwritten with the
            // entity's current value.
            string sets = string.Join(", ", Columns(entity).Where(column => column.Name != "Id").Select(column => "[" + column.Name + "] = @" + column.Name));
            Execute("UPDATE [" + entity.GetType().Name + "] SET " + sets + " WHERE [Id] = @Id", entity, command => command.ExecuteNonQuery());
        }

        internal static void Delete(EntityBase entity)
        {
            Execute("DELETE FROM [" + entity.GetType().Name + "] WHERE [Id] = @Id", entity, command => command.ExecuteNonQuery());
        }

        private static PropertyInfo[] Columns(EntityBase entity)
        {
            // Only value-type and string properties count as columns, so class-typed properties
            // such as a loaded related entity are neither read nor written.
            return entity.GetType().GetProperties().Where(property => property.PropertyType.IsValueType || property.PropertyType == typeof(string)).ToArray();
        }

        // Runs a command with the entity's columns as parameters, in the request's transaction while it is open.
        private static object Execute(string sql, EntityBase entity, Func<MySqlCommand, object> run)
        {
            TransactionManager transactionManager = ConnectionScope.ValidateOrCreateTransaction(false);
            // A manager that exists but is not open, before BeginTransaction or after Commit or
            // Rollback, leads to a connection of its own.
            bool inTransaction = transactionManager != null && transactionManager.IsOpen;
            MySqlConnection connection = inTransaction ? transactionManager.Connection : OpenConnection();
            try
            {
                using (MySqlCommand command = new MySqlCommand(sql, connection, inTransaction ? transactionManager.Transaction : null))
                {
                    if (entity != null)
                    {
                        // Parameter names are "@" plus the property name, matching the
                        // placeholders built by Insert, Update and Delete; Select passes null, so
                        // its commands have no parameters.
                        foreach (PropertyInfo column in Columns(entity))
                            command.Parameters.AddWithValue("@" + column.Name, column.GetValue(entity));
                    }
                    return run(command);
                }
            }
            finally
            {
                // The transaction's connection stays open here because the TransactionManager
                // disposes it on Commit or Rollback.
                if (!inTransaction)
                    connection.Dispose();
            }
        }
    }
}
