using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;

namespace Bralerio.AppServices.DataAccess
{
    /// <summary>
    /// The data-access component of every record type. The factories hand it the record type's
    /// master table, key and unique column and its detail table, key and link column (null where
    /// the record type has none), and it reads and writes those tables through the DataLib.
    /// </summary>
    public class DEMasterDetailDAL : IDEMasterDetailDALExtended
    {
        private DataLib dataLib = null;
        private string masterTable = null;
        private string masterKey = null;
        private string uniqueColumn = null;
        private string detailTable = null;
        private string detailKey = null;
        private string linkColumn = null;

        /// <summary>
        /// Sets the component up with the record type's tables.
        /// </summary>
        public DEMasterDetailDAL(DataLib dataLibrary, string masterTableName, string masterKeyColumn, string uniqueColumnName,
                                 string detailTableName, string detailKeyColumn, string linkColumnName)
        {
            dataLib = dataLibrary;
            masterTable = masterTableName;
            masterKey = masterKeyColumn;
            uniqueColumn = uniqueColumnName;
            detailTable = detailTableName;
            detailKey = detailKeyColumn;
            // A detail table with no link column is read and deleted by its own key.
            linkColumn = linkColumnName ?? detailKeyColumn;
        }

        /// <summary>
        /// Returns the stored master rows, ordered by the given column.
        /// </summary>
        public DataTable GetMasterKeyData(string sortColumn)
        {
            DataTable masterData = null;

            try
            {
                masterData = dataLib.GetDataTable("SELECT * FROM " + masterTable + " ORDER BY " + sortColumn, null);
                masterData.TableName = masterTable;
                return masterData;
            }
            catch
            {
                throw;
            }
            finally
            {
                masterData = null;
            }
        }

        /// <summary>
        /// Returns a new master row, its key DBNull, for a null key; else the stored row with the
        /// key, or the first stored row that matches DBParameters, or null.
        /// </summary>
        public DataRow GetMasterRow(object key)
        {
            DataTable masterData = null;

            try
            {
                masterData = SelectRows(masterTable, Match(masterKey, key));
                if (key == null)
                {
                    return masterData.NewRow();
                }
                if (masterData.Rows.Count == 0)
                {
                    return null;
                }
                return masterData.Rows[0];
            }
            catch
            {
                throw;
            }
            finally
            {
                masterData = null;
            }
        }

        /// <summary>
        /// Returns the detail table, named as the table: empty for a null key, else with the rows
        /// linked to the key or the rows that match DBParameters.
        /// </summary>
        public DataSet GetDetailData(object key)
        {
            return SelectDataSet(detailTable, Match(linkColumn, key));
        }

        /// <summary>
        /// In one transaction, inserts a master row whose key is DBNull or updates any other, then
        /// inserts the added detail rows, linked to the master, updates the modified ones and
        /// deletes the deleted ones. New keys reach the caller's rows once the transaction commits;
        /// a failure rolls it back and is thrown.
        /// </summary>
        public bool SaveMasterDetail(DataRow masterRow, DataSet detailData)
        {
            List<object[]> newValues = null;
            DataTable detailDataTable = null;
            object masterID = null;
            object detailID = null;

            try
            {
                newValues = new List<object[]>();
                dataLib.BeginTransaction();
                if (masterTable != null)
                {
                    masterID = masterRow[masterKey];
                    if (masterID == DBNull.Value)
                    {
                        masterID = InsertRow(masterTable, masterKey, masterRow, null, null);
                        newValues.Add(new object[] { masterRow, masterKey, masterID });
                    }
                    else
                    {
                        UpdateRow(masterTable, masterKey, masterRow);
                    }
                }
                if (detailData != null)
                {
                    detailDataTable = detailData.Tables[detailTable];
                }
                if (detailDataTable != null)
                {
                    foreach (DataRow detailRow in detailDataTable.Rows)
                    {
                        if (detailRow.RowState == DataRowState.Added && masterTable != null)
                        {
                            detailID = InsertRow(detailTable, detailKey, detailRow, linkColumn, masterID);
                            newValues.Add(new object[] { detailRow, linkColumn, masterID });
                            newValues.Add(new object[] { detailRow, detailKey, detailID });
                        }
                        else if (detailRow.RowState == DataRowState.Added)
                        {
                            detailID = InsertRow(detailTable, detailKey, detailRow, null, null);
                            newValues.Add(new object[] { detailRow, detailKey, detailID });
                        }
                        else if (detailRow.RowState == DataRowState.Modified)
                        {
                            UpdateRow(detailTable, detailKey, detailRow);
                        }
                        else if (detailRow.RowState == DataRowState.Deleted)
                        {
                            DeleteRows(detailTable, Match(detailKey, detailRow[detailKey, DataRowVersion.Original]));
                        }
                    }
                }
                dataLib.CommitTransaction();
                foreach (object[] newValue in newValues)
                {
                    ((DataRow)newValue[0])[(string)newValue[1]] = newValue[2];
                }
                if (detailDataTable != null)
                {
                    detailDataTable.AcceptChanges();
                }
                return true;
            }
            catch
            {
                dataLib.RollbackTransaction();
                throw;
            }
            finally
            {
                newValues = null;
                detailDataTable = null;
                masterID = null;
                detailID = null;
            }
        }

        /// <summary>
        /// In one transaction, deletes the detail rows linked to the key and then the master row
        /// with the key; for DBParameters, deletes the detail rows that match them. Returns
        /// whether any row was deleted.
        /// </summary>
        public bool DeleteMasterDetail(object key)
        {
            int deleted = 0;

            try
            {
                dataLib.BeginTransaction();
                deleted = DeleteRows(detailTable, Match(linkColumn, key));
                if (masterTable != null && !(key is DBParameters))
                {
                    deleted += DeleteRows(masterTable, Match(masterKey, key));
                }
                dataLib.CommitTransaction();
                return deleted > 0;
            }
            catch
            {
                dataLib.RollbackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Returns true when another stored master row (another key) has the row's value in the
        /// unique column; false where the record type has no unique column.
        /// </summary>
        public bool ValidateMasterDetail(DataRow masterRow)
        {
            DBParameters parameters = null;

            try
            {
                if (uniqueColumn == null)
                {
                    return false;
                }
                parameters = new DBParameters();
                parameters.Add(uniqueColumn, masterRow[uniqueColumn]);
                parameters.Add(masterKey, masterRow[masterKey]);
                return Convert.ToInt64(dataLib.ExecuteScalar("SELECT COUNT(*) FROM " + masterTable + " WHERE " + uniqueColumn + " = @" + uniqueColumn +
                                                             " AND (@" + masterKey + " IS NULL OR " + masterKey + " <> @" + masterKey + ")", parameters)) > 0;
            }
            catch
            {
                throw;
            }
            finally
            {
                parameters = null;
            }
        }

        /// <summary>
        /// Returns one table, named as the master table, of the stored master rows that match the
        /// parameters; all of them for no parameters.
        /// </summary>
        public DataSet GetLookUpViewData(DBParameters parameters)
        {
            return SelectDataSet(masterTable, parameters);
        }

        /// <summary>
        /// The key as parameters: DBParameters stand as they are, any other key (null included,
        /// which no row matches) is the value of the given column.
        /// </summary>
        private static DBParameters Match(string column, object key)
        {
            DBParameters parameters = null;

            try
            {
                parameters = key as DBParameters;
                if (parameters == null)
                {
                    parameters = new DBParameters();
                    parameters.Add(column, key);
                }
                return parameters;
            }
            catch
            {
                throw;
            }
            finally
            {
                parameters = null;
            }
        }

        private static string WhereClause(DBParameters parameters)
        {
            string whereClause = "";

            if (parameters != null)
            {
                foreach (string column in parameters.Keys)
                {
                    whereClause += (whereClause.Length == 0 ? " WHERE " : " AND ") + column + " = @" + column;
                }
            }
            return whereClause;
        }

        private DataTable SelectRows(string tableName, DBParameters parameters)
        {
            DataTable dataTable = null;

            try
            {
                dataTable = dataLib.GetDataTable("SELECT * FROM " + tableName + WhereClause(parameters), parameters);
                dataTable.TableName = tableName;
                return dataTable;
            }
            catch
            {
                throw;
            }
            finally
            {
                dataTable = null;
            }
        }

        private DataSet SelectDataSet(string tableName, DBParameters parameters)
        {
            DataSet dataSet = null;

            try
            {
                dataSet = new DataSet();
                dataSet.Tables.Add(SelectRows(tableName, parameters));
                return dataSet;
            }
            catch
            {
                throw;
            }
            finally
            {
                dataSet = null;
            }
        }

        private int DeleteRows(string tableName, DBParameters parameters)
        {
            return dataLib.ExecuteNonQuery("DELETE FROM " + tableName + WhereClause(parameters), parameters);
        }

        private object InsertRow(string tableName, string keyColumn, DataRow dataRow, string linkName, object linkValue)
        {
            DBParameters parameters = null;
            string columns = "";
            string values = "";

            try
            {
                parameters = new DBParameters();
                foreach (DataColumn dataColumn in dataRow.Table.Columns)
                {
                    if (dataColumn.ColumnName != keyColumn)
                    {
                        parameters.Add(dataColumn.ColumnName, dataRow[dataColumn]);
                    }
                }
                if (linkName != null)
                {
                    parameters[linkName] = linkValue;
                }
                foreach (string column in parameters.Keys)
                {
                    columns += ", " + column;
                    values += ", @" + column;
                }
                return dataLib.ExecuteScalar("INSERT INTO " + tableName + " (" + columns.Substring(2) + ") VALUES (" + values.Substring(2) + ") RETURNING " + keyColumn, parameters);
            }
            catch
            {
                throw;
            }
            finally
            {
                parameters = null;
            }
        }

        private void UpdateRow(string tableName, string keyColumn, DataRow dataRow)
        {
            DBParameters parameters = null;
            string assignments = "";

            try
            {
                parameters = new DBParameters();
                foreach (DataColumn dataColumn in dataRow.Table.Columns)
                {
                    parameters.Add(dataColumn.ColumnName, dataRow[dataColumn]);
                    if (dataColumn.ColumnName != keyColumn)
                    {
                        assignments += ", " + dataColumn.ColumnName + " = @" + dataColumn.ColumnName;
                    }
                }
                dataLib.ExecuteNonQuery("UPDATE " + tableName + " SET " + assignments.Substring(2) + " WHERE " + keyColumn + " = @" + keyColumn, parameters);
            }
            catch
            {
                throw;
            }
            finally
            {
                parameters = null;
            }
        }
    }
}
