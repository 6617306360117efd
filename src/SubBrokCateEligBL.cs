/*
 * Returns the detail data set for one sub-broker category eligibility entry, looked up by the
 * value passed in. Each call builds a new factory over the stored data library, gets an extended
 * master-detail data-access object for SubBrokerCategoryEligibility from it, and passes the key
 * straight through.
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
    public class SubBrokCateEligBL
    {
        /// <summary>
        /// The data access object
        /// </summary>
        DataLib dataLib = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataLibrary"> DataLib </param>
        public SubBrokCateEligBL(DataLib dataLibrary)
        {
            // This library is passed to the factory on every call, so every data-access object
            // this class builds works against it.
            dataLib = dataLibrary;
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

                // The SubBrokerCategoryEligibility member picks which data-access implementation
                // the factory hands back; changing it points every method here at a different
                // entity.
                dal = factoryInstance.GetDEMasterDetailDALExtended(MFDEMasterDetail.SubBrokerCategoryEligibility);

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


        /// <summary>
        /// Get detail data
        /// </summary>
        /// <param name="wefDate">object</param>
        /// <returns>DataSet</returns>
        public DataSet GetDetailData(object wefDate)
        {
            IDEMasterDetailDALExtended dal = null;

            try
            {
                dal = CreateDALInstance();

                // The value goes through as given, with no null check or conversion, so the
                // data-access object decides how a null or unexpected value is handled.
                return dal.GetDetailData(wefDate);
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
    }
}
