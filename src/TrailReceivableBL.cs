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
    /// Business object for trail receivable master and detail records.
    /// </summary>
    public class TrailReceivableBL
    {
        /// <summary>
        /// The data access object
        /// </summary>
        DataLib dataLib = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataLibrary"> DataLib </param>
        public TrailReceivableBL(DataLib dataLibrary)
        {
            // Shared with every factory created here.
            dataLib = dataLibrary;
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
                // A fresh data-access object is created on every call.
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
        /// method to get master row
        /// </summary>
        /// <param name="trailReceivableID"> trailReceivable unique id for which data to be fetched </param>
        /// <returns> DataRow </returns>
        public DataRow GetMasterRow(object trailReceivableID)
        {
            IDEMasterDetailDALExtended dal = null;

            try
            {
                dal = CreateDALInstance();

                // The id is forwarded unchecked.
                return dal.GetMasterRow(trailReceivableID);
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
            // trailReceivableRow starts as null, so the row comes from the data-access object, asked
            // with a null id.
            DataTable tableData = null;
            DataRow trailReceivableRow = null;

            IDEMasterDetailDALExtended dal = null;

            try
            {
                if (trailReceivableRow == null)
                {
                    dal = CreateDALInstance();

                    trailReceivableRow = dal.GetMasterRow(null);
                }
                else
                {
                    tableData = trailReceivableRow.Table;

                    // NewRow gives a detached row with the table's schema.
                    trailReceivableRow = tableData.NewRow();
                }

                return trailReceivableRow;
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
        /// <param name="trailReceivableID">object</param>
        /// <returns>DataSet</returns>
        public DataSet GetDetailData(object trailReceivableID)
        {
            IDEMasterDetailDALExtended dal = null;

            try
            {
                dal = CreateDALInstance();

                return dal.GetDetailData(trailReceivableID);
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

                // A null id is passed on. The result is up to the data-access object.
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
        /// method to save master detail
        /// </summary>
        /// <param name="trailReceivableRow"> DataRow </param>
        /// <param name="trailReceivableDetailData"> DataSet </param>
        /// <returns> bool </returns>
        public bool SaveMasterDetail(DataRow trailReceivableRow, DataSet trailReceivableDetailData)
        {

            IDEMasterDetailDALExtended dal = null;

            try
            {
                // No validation call is made before saving.
                dal = CreateDALInstance();

                // Master row and detail set are saved in one data-access call.
                return dal.SaveMasterDetail(trailReceivableRow, trailReceivableDetailData);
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
        /// Delete method for the trailReceivable
        /// </summary>
        /// <param name="trailReceivableID">trailReceivable unique id</param>
        /// <returns>boolean</returns>
        public bool DeleteMasterDetail(object trailReceivableID)
        {
            IDEMasterDetailDALExtended dal = null;

            try
            {
                dal = CreateDALInstance();

                // Returns the data-access object's result.
                return dal.DeleteMasterDetail(trailReceivableID);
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
            // Builds the trail receivable data-access object.
            IDEMasterDetailDALExtended dal = null;

            MFDEMasterDetailDALFactory factoryInstance = null;

            try
            {
                factoryInstance = new MFDEMasterDetailDALFactory(dataLib);

                // The TrailReceivable value chooses the record type.
                dal = factoryInstance.GetDEMasterDetailDALExtended(MFDEMasterDetail.TrailReceivable);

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
