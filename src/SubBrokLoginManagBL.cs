/*
 * Forwards reads, saves and deletes of sub-broker login management master-detail data to a
 * data-access object. Each public method gets its own object from CreateDALInstance, so no
 * data-access object is shared between calls; the stored data library is the only common state.
 * CreateDALInstance asks the factory's extended getter for SubBrokLoginManag but keeps the result
 * as the base master-detail interface, so only that interface's members are reached here. The save
 * runs no validation step first, and every result comes straight from the data-access object.
 */
using System.Data;

using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.DataAccess;
using Bralerio.AppServices.DataAccess.IDAL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.Shared.VMGold.MF;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    public class SubBrokLoginManagBL
    {
        /// <summary>
        /// The data access object
        /// </summary>
        DataLib dataLib = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataLibrary"> DataLib </param>
        public SubBrokLoginManagBL(DataLib dataLibrary)
        {
            // Kept for the life of the object and handed to a new factory on every call.
            dataLib = dataLibrary;
        }

        /// <summary>
        /// Get detail data
        /// </summary>
        /// <param name="SaleChanID">object</param>
        /// <returns>DataSet</returns>
        public DataSet GetDetailData(object SaleChanID)
        {
            IDEMasterDetailDAL dal = null;

            try
            {
                dal = CreateDALInstance();

                // The sales channel id is passed on unchanged; this class adds no checks of its
                // own.
                return dal.GetDetailData(SaleChanID);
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

                // A null key is passed, so what comes back for the no-id case is decided by the
                // data-access object.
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
        /// <param name="subBrokLoginManagRow"> DataRow </param>
        /// <param name="SubBrokLoginManagData"> DataSet </param>
        /// <returns> bool </returns>
        public bool SaveMasterDetail(DataRow subBrokLoginManagRow, DataSet SubBrokLoginManagData)
        {

            IDEMasterDetailDAL dal = null;

            try
            {
                dal = CreateDALInstance();
                
                // The master row and the detail set go in one call, with no duplicate check
                // beforehand, and the returned bool is passed back as is.
                return dal.SaveMasterDetail(subBrokLoginManagRow, SubBrokLoginManagData);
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
        /// Delete method for the sub broker login management
        /// </summary>
        /// <param name="SaleChanID">sales channel unique id</param>
        /// <returns>boolean</returns>
        public bool DeleteMasterDetail(object SaleChanID)
        {
            IDEMasterDetailDAL dal = null;

            try
            {
                dal = CreateDALInstance();

                // The id is handed on unchanged, and the delete's result is returned as is.
                return dal.DeleteMasterDetail(SaleChanID);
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
            IDEMasterDetailDAL dal = null;

            MFDEMasterDetailDALFactory factoryInstance = null;

            try
            {
                factoryInstance = new MFDEMasterDetailDALFactory(dataLib);

                // The extended getter is used, but the result is held as the base interface, so
                // callers in this class see only the base members.
                dal = factoryInstance.GetDEMasterDetailDALExtended(MFDEMasterDetail.SubBrokLoginManag);

                return dal;
            }
            catch
            {
                // Factory errors pass up unchanged with their original stack trace; the finally
                // block only clears the local factory reference.
                throw;
            }
            finally
            {
                factoryInstance = null;
            }
        }
    }
}
