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
    /// Business object for sub-broker master and detail records. It uses the plain
    /// IDEMasterDetailDAL interface, not the extended one.
    /// </summary>
    public class SubBrokerBL
    {
        /// <summary>
        /// The data access object
        /// </summary>
        DataLib dataLib = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataLibrary"> DataLib </param>
        public SubBrokerBL(DataLib dataLibrary)
        {
            // Shared with every factory created here.
            dataLib = dataLibrary;
        }

        public bool ValidateMasterDetail(DataRow subBrokerRow)
        {
            IDEMasterDetailDAL dal = null;
            try
            {
                dal = CreateDALInstance();
                // The data-access object's validation result is returned to the caller.
                return dal.ValidateMasterDetail(subBrokerRow);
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
        /// <param name="subBrokerID">object</param>
        /// <returns>DataSet</returns>
        public DataSet GetDetailData(object subBrokerID)
        {
            IDEMasterDetailDAL dal = null;

            try
            {
                dal = CreateDALInstance();

                // The id is forwarded unchecked.
                return dal.GetDetailData(subBrokerID);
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
        /// method to get master row
        /// </summary>
        /// <param name="subBrokerID"> subBroker unique id for which data to be fetched </param>
        /// <returns> DataRow </returns>
        public DataRow GetMasterRow(object subBrokerID)
        {
            IDEMasterDetailDAL dal = null;

            try
            {
                dal = CreateDALInstance();

                return dal.GetMasterRow(subBrokerID);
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
            // subBrokerRow starts as null, so the data-access object supplies the row, asked
            // with a null id.
            DataTable tableData = null;
            DataRow subBrokerRow = null;

            IDEMasterDetailDAL dal = null;

            try
            {
                if (subBrokerRow == null)
                {
                    dal = CreateDALInstance();

                    subBrokerRow = dal.GetMasterRow(null);
                }
                else
                {
                    tableData = subBrokerRow.Table;

                    // NewRow gives a detached row with the table's schema.
                    subBrokerRow = tableData.NewRow();
                }

                return subBrokerRow;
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
        /// <param name="subBrokerRow"> DataRow </param>
        /// <param name="subBrokerDetailData"> DataSet </param>
        /// <returns> bool </returns>
        public bool SaveMasterDetail(DataRow subBrokerRow, DataSet subBrokerDetailData)
        {

            IDEMasterDetailDAL dal = null;

            try
            {
                // Two data-access objects are made per save: this one and another inside
                // ValidateMasterDetail.
                dal = CreateDALInstance();
                // Called before saving; a true result (a duplicate) stops the save and returns false.
                if (ValidateMasterDetail(subBrokerRow))
                {
                    return false;
                }
                return dal.SaveMasterDetail(subBrokerRow, subBrokerDetailData);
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
        /// Delete method for the subBroker
        /// </summary>
        /// <param name="subBrokerID">subBroker unique id</param>
        /// <returns>boolean</returns>
        public bool DeleteMasterDetail(object subBrokerID)
        {
            IDEMasterDetailDAL dal = null;

            try
            {
                dal = CreateDALInstance();
                
                // Returns the data-access object's result.
                return dal.DeleteMasterDetail(subBrokerID);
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
            // Builds the sub-broker data-access object from the factory's non-extended method.
            IDEMasterDetailDAL dal = null;

            MFDEMasterDetailDALFactory factoryInstance = null;

            try
            {
                factoryInstance = new MFDEMasterDetailDALFactory(dataLib);

                // The SubBroker value chooses the record type.
                dal = factoryInstance.GetDEMasterDetailDAL(MFDEMasterDetail.SubBroker);
                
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
