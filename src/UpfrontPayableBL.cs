using System.Data;

using Bralerio.Shared;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.DataAccess;
using Bralerio.AppServices.DataAccess.IDAL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.Shared.VMGold.MF;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Business object for upfront payable master and detail records.
    /// </summary>
    public class UpfrontPayableBL
    {
        /// <summary>
        /// The data access object
        /// </summary>
        DataLib dataLib = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataLibrary"> DataLib </param>
        public UpfrontPayableBL(DataLib dataLibrary)
        {
            // Shared with every factory created here.
            dataLib = dataLibrary;
        }

        public DataSet GetLookUpViewData(DBParameters parameters)
        {
            IDEMasterDetailDALExtended dal = null;

            try
            {
                // The lookup view is a member of the extended interface that the factory hands out.
                dal = (IDEMasterDetailDALExtended)CreateDALInstance();

                return dal.GetLookUpViewData(parameters);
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
            IDEMasterDetailDAL dal = null;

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
        /// <param name="upfrontPayableID"> upfrontPayable unique id for which data to be fetched </param>
        /// <returns> DataRow </returns>
        public DataRow GetMasterRow(object upfrontPayableID)
        {
            IDEMasterDetailDAL dal = null;

            try
            {
                dal = CreateDALInstance();

                // The id is forwarded unchecked.
                return dal.GetMasterRow(upfrontPayableID);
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
            // upfrontPayableRow starts as null, so the row comes from the data-access object, asked
            // with a null id.
            DataTable tableData = null;
            DataRow upfrontPayableRow = null;

            IDEMasterDetailDAL dal = null;

            try
            {
                if (upfrontPayableRow == null)
                {
                    dal = CreateDALInstance();

                    upfrontPayableRow = dal.GetMasterRow(null);
                }
                else
                {
                    tableData = upfrontPayableRow.Table;

                    // NewRow gives a detached row with the table's schema.
                    upfrontPayableRow = tableData.NewRow();
                }

                return upfrontPayableRow;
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
        /// <param name="upfrontPayableID">object</param>
        /// <returns>DataSet</returns>
        public DataSet GetDetailData(object upfrontPayableID)
        {
            IDEMasterDetailDAL dal = null;

            try
            {
                dal = CreateDALInstance();

                return dal.GetDetailData(upfrontPayableID);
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
            IDEMasterDetailDAL dal = null;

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
        /// <param name="upfrontPayableRow"> DataRow </param>
        /// <param name="upfrontPayableData"> DataSet </param>
        /// <returns> bool </returns>
        public bool SaveMasterDetail(DataRow upfrontPayableRow, DataSet upfrontPayableData)
        {

            IDEMasterDetailDAL dal = null;

            try
            {
                dal = CreateDALInstance();
                // The same data-access object validates and then saves. A true result from
                // validation stops the save and returns false.
                if (dal.ValidateMasterDetail(upfrontPayableRow))
                {
                    return false;
                }
                
                return dal.SaveMasterDetail(upfrontPayableRow, upfrontPayableData);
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
        /// Delete method for the upfrontPayable
        /// </summary>
        /// <param name="upfrontPayableID">upfrontPayable unique id</param>
        /// <returns>boolean</returns>
        public bool DeleteMasterDetail(object upfrontPayableID)
        {
            IDEMasterDetailDAL dal = null;

            try
            {
                dal = CreateDALInstance();

                 // Returns the data-access object's result.
                 return dal.DeleteMasterDetail(upfrontPayableID);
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
        /// <returns>IDEMasterDetailDAL</returns>
        private IDEMasterDetailDAL CreateDALInstance()
        {
            // The extended object from the factory is kept as the plain interface.
            IDEMasterDetailDAL dal = null;

            MFDEMasterDetailDALFactory factoryInstance = null;

            try
            {
                factoryInstance = new MFDEMasterDetailDALFactory(dataLib);

                // The UpfrontPayable value chooses the record type.
                dal = factoryInstance.GetDEMasterDetailDALExtended(MFDEMasterDetail.UpfrontPayable);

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
