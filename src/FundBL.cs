/*
 * Serves fund records by handing every read, save and delete to a data-access object that
 * CreateDALInstance builds afresh on each call from the stored DataLib and the FundMF selector.
 * Both GetDetailData overloads pass the DAL's DataSet through UpdateTransactionDate. That method
 * pads the TransactionDateData table to one row per day from 1 to 31 and then adds a copy of it
 * named TransactionData. The other methods return the DAL result unchanged, and any exception
 * reaches the caller as thrown.
 */
using System.Data;
using System;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.Shared.VMGold.MF;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// The class FundBL
	/// </summary>
    public class FundBL
	{
        /// <summary>
        /// Set only by the constructor and passed to each new factory, so every DAL built by this
        /// instance uses the same DataLib.
        /// </summary>
        private DataLib dataLib = null;

        /// <summary>
        /// The method public FundBL(DataLib dataLibrary);
        /// </summary>
        /// <param name="dataLibrary"></param>
        public FundBL(DataLib dataLibrary)
        {
            dataLib = dataLibrary;
        }
        #region Auto Code
        /// <summary>
        /// Changes and returns the same DataSet it is given. For each day number from 1 to 31 that
        /// has no row whose DateOfMont equals it, a row is appended with that day and IsSIP, IsSWP
        /// and IsSTP set to 0. Existing rows are kept as they are, including several rows for one
        /// day. Example: a table with rows for days 5 and 15 only gets 29 rows appended (days 1 to
        /// 4, 6 to 14 and 16 to 31), for 31 rows in all.
        /// </summary>
        private DataSet UpdateTransactionDate(DataSet detailDataSet)
        {
            DataTable detailDataTable = null;
            DataTable sipDataTable = null;
            DataView dataView = null;
            DataRow newRow = null;
            DataTable tranDataTable = null;
            try
            {
                // The indexer returns null when the set has no table of this name, and the Copy
                // call in the loop then throws a NullReferenceException.
                detailDataTable = detailDataSet.Tables["TransactionDateData"];
                for (int dt = 1; dt <= 31; dt++)
                {
                    // Filtering a fresh copy leaves the real table's DefaultView unfiltered. Rows
                    // added on earlier passes are in the copy too, but they carry a different day
                    // and cannot match this filter.
                    sipDataTable = detailDataTable.Copy();
                    dataView = sipDataTable.DefaultView;
                    dataView.RowFilter = "DateOfMont = " + dt;
                    
                    // Zero matches means the day is missing. One or more matches leave the table
                    // unchanged for that day.
                    if (dataView.Count == 0)
                    {
                        newRow = detailDataTable.NewRow();
                        newRow["DateOfMont"] = dt;
                        newRow["IsSIP"] = 0;
                        newRow["IsSWP"] = 0;
                        newRow["IsSTP"] = 0;
                        // New rows go at the end of the table, after the rows the DAL returned,
                        // not in day order among them.
                        detailDataTable.Rows.Add(newRow);
                    }
                }
                // The copy is taken after padding, so TransactionData holds the same 31 or more
                // rows as TransactionDateData, but as separate DataRow objects; an edit to one
                // table does not reach the other.
                tranDataTable = detailDataTable.Copy();
                tranDataTable.TableName = "TransactionData";
                // Tables.Add throws a DuplicateNameException if the set already holds a table
                // named TransactionData, so running this twice on one DataSet fails.
                detailDataSet.Tables.Add(tranDataTable);
                return detailDataSet;
            }
            catch {
                // The bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
            finally
            {
                detailDataTable = null;
                sipDataTable = null;
                dataView = null;
                newRow = null;
                tranDataTable = null;
            }
        }
        /// <summary>
        /// The method public DataSet GetDetailData(object fundID);
        /// </summary>
        /// <param name="fundID"></param>
        public DataSet GetDetailData(object fundID)
        {
            DataSet detailDataSet = null;           
            IDEMasterDetailDALExtended idEMasterDetailDALExtended = null;
            try
            {
                idEMasterDetailDALExtended = this.CreateDALInstance();
                detailDataSet = idEMasterDetailDALExtended.GetDetailData(fundID);
                // Padding runs on the DAL result before it is returned, so callers get both day
                // tables whenever the DAL supplies TransactionDateData.
                return UpdateTransactionDate(detailDataSet);
            }
            catch
            {
                throw;
            }
            finally
            {
                idEMasterDetailDALExtended = null;
            }
        }

        /// <summary>
        /// The method public DataSet GetDetailData();
        /// </summary>
        public DataSet GetDetailData()
        {
            DataSet detailDataSet = null;
            IDEMasterDetailDALExtended idEMasterDetailDALExtended = null;
            try
            {
                idEMasterDetailDALExtended = this.CreateDALInstance();
                // Null goes to the DAL as the key, and the result is padded the same way as for a
                // real fund ID.
                detailDataSet = idEMasterDetailDALExtended.GetDetailData(null);
                return UpdateTransactionDate(detailDataSet);
            }
            catch
            {
                throw;
            }
            finally
            {
                idEMasterDetailDALExtended = null;
            }
        }
        /// <summary>
        /// The method public DataRow GetMasterRow(object fundID);
        /// </summary>
        /// <param name="fundID"></param>
        public DataRow GetMasterRow(object fundID)
        {
            IDEMasterDetailDALExtended idEMasterDetailDALExtended = null;
            try
            {
                idEMasterDetailDALExtended = this.CreateDALInstance();
                // Returns the DAL's master row for this fund ID without changes.
                return idEMasterDetailDALExtended.GetMasterRow(fundID);
            }
            catch
            {
                throw;
            }
            finally
            {
                idEMasterDetailDALExtended = null;
            }
        }

        /// <summary>
        /// The method public DataRow GetMasterRow();
        /// </summary>
        public DataRow GetMasterRow()
        {
            DataTable la_dtbl = null;
            DataRow la_drow = null;
            IDEMasterDetailDALExtended idEMasterDetailDALExtended = null;

            try
            {
                if (la_drow == null)
                {
                    idEMasterDetailDALExtended = this.CreateDALInstance();
                    // Asks a newly built DAL for the master row for a null key and returns that
                    // row.
                    la_drow = idEMasterDetailDALExtended.GetMasterRow(null);
                }
                else
                {
                    la_dtbl = la_drow.Table;
                    la_drow = la_dtbl.NewRow();
                }
                return la_drow;
            }
            catch
            {
                throw;
            }
            finally
            {
                idEMasterDetailDALExtended = null;
            }
        }

        /// <summary>
        /// The method public bool SaveMasterDetail(DataRow fundRow,DataSet funddetailData);
        /// </summary>
        /// <param name="fundRow"></param>
        /// <param name="funddetailData"></param>
        public bool SaveMasterDetail(DataRow fundRow, DataSet funddetailData)
        {
            IDEMasterDetailDALExtended idEMasterDetailDALExtended = null;

            try
            {
                // No ValidateMasterDetail call comes before the save here, so the DAL's save
                // result is the only outcome returned.
                idEMasterDetailDALExtended = this.CreateDALInstance();

                if (fundRow["FundID"] == System.DBNull.Value)
                {
                    return idEMasterDetailDALExtended.SaveMasterDetail(fundRow,
                                                                       funddetailData);
                }
                else
                {
                    return idEMasterDetailDALExtended.SaveMasterDetail(fundRow,
                                                                        funddetailData);
                }
            }
            catch 
            {
                throw;
            }
            finally
            {
                idEMasterDetailDALExtended = null;
            }
        }

        /// <summary>
        /// The method public DataTable GetMasterKeyData(string sortColumn);
        /// </summary>
        /// <param name="sortColumn"></param>
        public DataTable GetMasterKeyData(string sortColumn)
        {
            IDEMasterDetailDALExtended idEMasterDetailDALExtended = null;
            try
            {
                idEMasterDetailDALExtended = this.CreateDALInstance();
                // The sort column text reaches the DAL without any change here, and the DAL's key
                // table is returned.
                return idEMasterDetailDALExtended.GetMasterKeyData(sortColumn);
            }
            catch
            {
                throw;
            }
            finally
            {

                idEMasterDetailDALExtended = null;
            }
        }

        /// <summary>
        /// The method public bool DeleteMasterDetail(object fundID);
        /// </summary>
        /// <param name="fundID"></param>
        public bool DeleteMasterDetail(object fundID)
        {
            IDEMasterDetailDALExtended idEMasterDetailDALExtended = null;
            try
            {
                idEMasterDetailDALExtended = this.CreateDALInstance();
                // The DAL's boolean is returned as the result; this class adds no checks before
                // the delete.
                return idEMasterDetailDALExtended.DeleteMasterDetail(fundID);
            }
            catch
            {
                throw;
            }
            finally
            {
                idEMasterDetailDALExtended = null;
            }
        }

        /// <summary>
        /// The method private IDEMasterDetailDALExtended CreateDALInstance();
        /// </summary>
        private IDEMasterDetailDALExtended CreateDALInstance()
        {
            // Builds a new factory and a new DAL on every call, so no DAL state carries over
            // between public calls on this class.
            IDEMasterDetailDALExtended idEMasterDetailDALExtended = null;
            MFDEMasterDetailDALFactory DEFactory = null;
            try
            {
                // The factory takes the DataLib in its constructor; a null DataLib is handed over
                // as it is.
                DEFactory = new MFDEMasterDetailDALFactory(dataLib);
                // FundMF selects which DAL the factory returns.
                idEMasterDetailDALExtended = DEFactory.GetDEMasterDetailDALExtended(MFDEMasterDetail.FundMF);
                return idEMasterDetailDALExtended;
            }
            catch
            {
                throw;
            }
            finally
            {
                DEFactory = null;
            }
        }

        #endregion
    }
}
