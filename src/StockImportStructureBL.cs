using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.DataAccess;
using Bralerio.AppServices.DataAccess.IDAL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.Shared.VMGold.MF;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Business object for stock import layout master and detail records. All storage work goes
    /// through a factory-made data-access object.
    /// </summary>
    public class StockImportStructureBL
    {
        /// <summary>
        /// The data access object
        /// </summary>
        DataLib dataLib = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataLibrary"> DataLib </param>
        public StockImportStructureBL(DataLib dataLibrary)
        {
            // Shared with every factory created by CreateDALInstance.
            dataLib = dataLibrary;
        }

        /// <summary>
        /// Get detail data
        /// </summary>
        /// <param name="stockImportID">object</param>
        /// <returns>DataSet</returns>
        public DataSet GetDetailData(object stockImportID)
        {
            IDEMasterDetailDALExtended dal = null;

            try
            {
                // A new data-access object is created on every call, with no caching.
                dal = CreateDALInstance();

                return dal.GetDetailData(stockImportID);
            }
            catch
            {
                throw;
            }
            finally
            {
                dal = null;
            }
        }

        /// <summary>
        /// Get detail data
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetDetailData()
        {
            IDEMasterDetailDALExtended dal = null;

            try
            {
                dal = CreateDALInstance();

                // A null id is passed on. What it returns is up to the data-access object.
                return dal.GetDetailData(null);
            }
            catch
            {
                throw;
            }
            finally
            {
                dal = null;
            }
        }

        /// <summary>
        /// method to get master row
        /// </summary>
        /// <param name="stockImportID"> stock import unique id for which data to be fetched </param>
        /// <returns> DataRow </returns>
        public DataRow GetMasterRow(object stockImportID)
        {
            IDEMasterDetailDALExtended dal = null;

            try
            {
                dal = CreateDALInstance();

                return dal.GetMasterRow(stockImportID);
            }
            catch
            {
                throw;
            }
            finally
            {
                dal = null;
            }
        }

        /// <summary>
        /// method to get master row
        /// </summary>
        /// <returns> DataRow </returns>
        public DataRow GetMasterRow()
        {
            // stockImportRow starts as null, so the data-access object is asked for a master row
            // with a null id.
            DataTable tableData = null;
            DataRow stockImportRow = null;

            IDEMasterDetailDALExtended dal = null;

            try
            {
                if (stockImportRow == null)
                {
                    dal = CreateDALInstance();

                    stockImportRow = dal.GetMasterRow(null);
                }
                else
                {
                    // A row from NewRow shares the source table's schema but is not yet added to
                    // it.
                    tableData = stockImportRow.Table;

                    stockImportRow = tableData.NewRow();
                }

                return stockImportRow;
            }
            catch
            {
                throw;
            }
            finally
            {
                dal = null;
            }
        }

        /// <summary>
        /// method to save master detail
        /// </summary>
        /// <param name="stockImportRow"> DataRow </param>
        /// <param name="stockImportDetailData"> DataSet </param>
        /// <returns> bool </returns>
        public bool SaveMasterDetail(DataRow stockImportRow, DataSet stockImportDetailData)
        {

            IDEMasterDetailDALExtended dal = null;

            try
            {
                // The data-access object made here does the save. Validation below builds its own
                // separate instance.
                dal = CreateDALInstance();
                // Validation runs before the save; a true result (a duplicate) stops the save and
                // returns false.
                if (ValidateMasterDetail(stockImportRow))
                {
                    return false;
                }
                return dal.SaveMasterDetail(stockImportRow, stockImportDetailData);
            }
            catch
            {
                throw;
            }
            finally
            {
                dal = null;
            }
        }

        /// <summary>
        /// method to validate master detail
        /// </summary>
        /// <param name="stockImportRow"> DataRow </param>
        /// <returns> bool </returns>
        public bool ValidateMasterDetail(DataRow stockImportRow)
        {

            IDEMasterDetailDALExtended dal = null;

            try
            {
                dal = CreateDALInstance();

                // Returns whatever result the data-access object gives.
                return dal.ValidateMasterDetail(stockImportRow);
            }
            catch
            {
                throw;
            }
            finally
            {
                dal = null;
            }
        }

        /// <summary>
        /// Get master key data
        /// </summary>
        /// <param name="sortColumn">Column to sort by</param>
        /// <returns>DataTable</returns>
        public DataTable GetMasterKeyData(string sortColumn)
        {
            IDEMasterDetailDALExtended dal = null;

            try
            {
                dal = CreateDALInstance();

                // The sort column is passed through unchecked.
                return dal.GetMasterKeyData(sortColumn);
            }
            catch
            {
                throw;
            }
            finally
            {
                dal = null;
            }
        }


        /// <summary>
        /// Delete method for the stock import structure
        /// </summary>
        /// <param name="stockImportID">stock import unique id</param>
        /// <returns>boolean</returns>
        public bool DeleteMasterDetail(object stockImportID)
        {
            IDEMasterDetailDALExtended dal = null;

            try
            {
                dal = CreateDALInstance();
                
                // The id is passed through unchecked.
                return dal.DeleteMasterDetail(stockImportID);
            }
            catch
            {
                throw;
            }
            finally
            {
                dal = null;
            }
        }
        
        /// <summary>
        /// method to create DAL instance object
        /// </summary>
        /// <returns>IDEMasterDetailDALExtended</returns>
        private IDEMasterDetailDALExtended CreateDALInstance()
        {
            IDEMasterDetailDALExtended dal = null;

            MFDEMasterDetailDALFactory factoryInstance = null;

            try
            {
                factoryInstance = new MFDEMasterDetailDALFactory(dataLib);

                // The StockImportStructure value chooses the data-access object type.
                dal = factoryInstance.GetDEMasterDetailDALExtended(MFDEMasterDetail.StockImportStructure);
                
                return dal;
            }
            catch
            {
                throw;
            }
            finally
            {
                factoryInstance = null;
            }
        }
    }
}
