using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.Sqlite;

namespace Bralerio.Shared.DataAccess
{
    /// <summary>
    /// The data library: one SQLite connection, opened when the library is made and kept open for
    /// its life, and the transaction that its commands join while one is open.
    /// </summary>
    public class DataLib
    {
        private SqliteConnection connection = null;
        private SqliteTransaction transaction = null;

        /// <summary>
        /// Opens the connection; "Data Source=:memory:" gives a database that lives as long as
        /// this object.
        /// </summary>
        /// <param name="connectionString">A Microsoft.Data.Sqlite connection string</param>
        public DataLib(string connectionString)
        {
            connection = new SqliteConnection(connectionString);
            connection.Open();
        }

        /// <summary>
        /// Runs SQL that returns no rows, one statement or several, and returns the count of rows
        /// changed.
        /// </summary>
        /// <param name="sql">The SQL; each parameter is named @ and its column name</param>
        /// <param name="parameters">The values, or null</param>
        public int ExecuteNonQuery(string sql, DBParameters parameters)
        {
            SqliteCommand command = null;

            try
            {
                command = CreateCommand(sql, parameters);
                return command.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                command.Dispose();
                command = null;
            }
        }

        /// <summary>
        /// Runs SQL and returns the first column of its first row.
        /// </summary>
        /// <param name="sql">The SQL; each parameter is named @ and its column name</param>
        /// <param name="parameters">The values, or null</param>
        public object ExecuteScalar(string sql, DBParameters parameters)
        {
            SqliteCommand command = null;

            try
            {
                command = CreateCommand(sql, parameters);
                return command.ExecuteScalar();
            }
            catch
            {
                throw;
            }
            finally
            {
                command.Dispose();
                command = null;
            }
        }

        /// <summary>
        /// Runs a query into a DataTable whose column types follow the declared column types, so
        /// that a DATETIME column holds DateTime values.
        /// </summary>
        /// <param name="sql">The SQL; each parameter is named @ and its column name</param>
        /// <param name="parameters">The values, or null</param>
        public DataTable GetDataTable(string sql, DBParameters parameters)
        {
            SqliteCommand command = null;
            SqliteDataReader reader = null;
            DataTable dataTable = null;
            DataRow dataRow = null;

            try
            {
                command = CreateCommand(sql, parameters);
                reader = command.ExecuteReader();
                dataTable = new DataTable();
                for (int column = 0; column < reader.FieldCount; column++)
                {
                    dataTable.Columns.Add(reader.GetName(column), GetColumnType(reader.GetDataTypeName(column)));
                }
                while (reader.Read())
                {
                    dataRow = dataTable.NewRow();
                    for (int column = 0; column < reader.FieldCount; column++)
                    {
                        if (dataTable.Columns[column].DataType == typeof(DateTime) && !reader.IsDBNull(column))
                        {
                            dataRow[column] = reader.GetDateTime(column);
                        }
                        else
                        {
                            dataRow[column] = reader.GetValue(column);
                        }
                    }
                    dataTable.Rows.Add(dataRow);
                }
                dataTable.AcceptChanges();
                return dataTable;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
                command.Dispose();
                reader = null;
                command = null;
                dataTable = null;
                dataRow = null;
            }
        }

        /// <summary>
        /// Opens the transaction that the following commands join.
        /// </summary>
        public void BeginTransaction()
        {
            transaction = connection.BeginTransaction();
        }

        /// <summary>
        /// Commits the open transaction.
        /// </summary>
        public void CommitTransaction()
        {
            transaction.Commit();
            transaction.Dispose();
            transaction = null;
        }

        /// <summary>
        /// Rolls the open transaction back, where one is open.
        /// </summary>
        public void RollbackTransaction()
        {
            if (transaction != null)
            {
                transaction.Rollback();
                transaction.Dispose();
                transaction = null;
            }
        }

        private SqliteCommand CreateCommand(string sql, DBParameters parameters)
        {
            SqliteCommand command = null;

            try
            {
                command = connection.CreateCommand();
                command.CommandText = sql;
                command.Transaction = transaction;
                if (parameters != null)
                {
                    foreach (KeyValuePair<string, object> parameter in parameters)
                    {
                        command.Parameters.AddWithValue("@" + parameter.Key, parameter.Value ?? DBNull.Value);
                    }
                }
                return command;
            }
            catch
            {
                throw;
            }
            finally
            {
                command = null;
            }
        }

        private static Type GetColumnType(string declaredType)
        {
            switch (declaredType)
            {
                case "INTEGER":
                    return typeof(long);
                case "REAL":
                    return typeof(double);
                case "DATETIME":
                    return typeof(DateTime);
                default:
                    return typeof(string);
            }
        }
    }
}
