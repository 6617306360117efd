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
    /// Business object for trail payable master and detail records.
    /// </summary>
    public class TrailPayableBL
    {
        /// <summary>
        /// The data access object
        /// </summary>
        DataLib dataLib = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataLibrary"> DataLib </param>
        public TrailPayableBL(DataLib dataLibrary)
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
        /// <param name="trailPayableID"> trailPayable unique id for which data to be fetched </param>
        /// <returns> DataRow </returns>
        public DataRow GetMasterRow(object trailPayableID)
        {
            IDEMasterDetailDALExtended dal = null;

            try
            {
                dal = CreateDALInstance();

                // The id is forwarded unchecked.
                return dal.GetMasterRow(trailPayableID);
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
            // trailPayableRow starts as null, so the row comes from the data-access object, asked
            // with a null id.
            DataTable tableData = null;
            DataRow trailPayableRow = null;

            IDEMasterDetailDALExtended dal = null;

            try
            {
                if (trailPayableRow == null)
                {
                    dal = CreateDALInstance();

                    trailPayableRow = dal.GetMasterRow(null);
                }
                else
                {
                    tableData = trailPayableRow.Table;

                    // NewRow gives a detached row with the table's schema.
                    trailPayableRow = tableData.NewRow();
                }

                return trailPayableRow;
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
        /// <param name="trailPayableID">object</param>
        /// <returns>DataSet</returns>
        public DataSet GetDetailData(object trailPayableID)
        {
            IDEMasterDetailDALExtended dal = null;

            try
            {
                dal = CreateDALInstance();

                return dal.GetDetailData(trailPayableID);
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
        /// <param name="trailPayableRow"> DataRow </param>
        /// <param name="trailPayableDetailData"> DataSet </param>
        /// <returns> bool </returns>
        public bool SaveMasterDetail(DataRow trailPayableRow, DataSet trailPayableDetailData)
        {

            IDEMasterDetailDALExtended dal = null;

            try
            {
                // No validation call is made before saving.
                dal = CreateDALInstance();

                // Master row and detail set are saved in one data-access call.
                return dal.SaveMasterDetail(trailPayableRow, trailPayableDetailData);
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
        /// Delete method for the trailPayable
        /// </summary>
        /// <param name="trailPayableID">trailPayable unique id</param>
        /// <returns>boolean</returns>
        public bool DeleteMasterDetail(object trailPayableID)
        {
            IDEMasterDetailDALExtended dal = null;

            try
            {
                dal = CreateDALInstance();

                // Returns the data-access object's result.
                return dal.DeleteMasterDetail(trailPayableID);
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
            // Builds the trail payable data-access object.
            IDEMasterDetailDALExtended dal = null;

            MFDEMasterDetailDALFactory factoryInstance = null;

            try
            {
                factoryInstance = new MFDEMasterDetailDALFactory(dataLib);

                // The TrailPayable value chooses the record type.
                dal = factoryInstance.GetDEMasterDetailDALExtended(MFDEMasterDetail.TrailPayable);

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
