/*
 * Serves brokerage payable rates through the component that MFDEMasterDetail.BrokPayableRatesEntry
 * selects, covering key list, single rate row, detail data, save and delete. Every public method
 * gets a fresh component from CreateDALInstance, makes one call and returns the result, rethrowing
 * any exception unchanged. There are no parameterless overloads here; whatever key or parameter
 * object the caller gives, null included, reaches the data access unchanged.
 */
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MF;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.DEMasterDetailExtended;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;

using Bralerio.Shared.CommonLibrary;
using Bralerio.AppServices.BusinessLogic;
using Bralerio.AppServices.BusinessLogic.VMGold.MF.MFCommonLib;
using Bralerio.Shared.VMGold.MF.Common;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    public class BrokeragePayableRatesBL
    {
        private DataLib dataLib = null;

        public BrokeragePayableRatesBL(DataLib dataLibrary)
        {
            dataLib = dataLibrary;
        }

        public DataTable GetMasterKeyData(string sortColumn)
        {
            IDEMasterDetailDAL iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                // The sort column is forwarded as given, with no default.
                return iDEMasterDetailDALExtended.GetMasterKeyData(sortColumn);
            }
            catch
            {
                throw;
            }
            finally
            {
                iDEMasterDetailDALExtended = null;
            }
        }

        public DataRow GetMasterRow(object BrokRateID)
        {
            IDEMasterDetailDAL iDEMasterDetailDAL = null;
            try
            {
                iDEMasterDetailDAL = CreateDALInstance();
                // The rate key is untyped; what a missing or null key returns is up to the data
                // access.
                return iDEMasterDetailDAL.GetMasterRow(BrokRateID);
            }
            catch
            {
                throw;
            }
            finally
            {
                iDEMasterDetailDAL = null;
            }

        }

        /// <summary>
        /// Saves master row and detail set in one data-access call, with no validation step before
        /// it, and returns the data access's flag.
        /// </summary>
        public bool SaveMasterDetail(DataRow brokRateRow, DataSet brokRateData)
        {
            IDEMasterDetailDAL iDEMasterDetailDAL = null;

            try
            {
                iDEMasterDetailDAL = CreateDALInstance();
                return iDEMasterDetailDAL.SaveMasterDetail(brokRateRow, brokRateData);
            }
            catch
            {
                throw;
            }
            finally
            {
                iDEMasterDetailDAL = null;
            }
        }

        private IDEMasterDetailDAL CreateDALInstance()
        {
            IDEMasterDetailDAL iDEMasterDetailDAL = null;
            MFDEMasterDetailDALFactory mFDEMasterDetailDALFactory = null;

            try
            {
                mFDEMasterDetailDALFactory = new MFDEMasterDetailDALFactory(dataLib);
                // BrokPayableRatesEntry picks the component; a new factory on the stored DataLib
                // is built on every call.
                iDEMasterDetailDAL = mFDEMasterDetailDALFactory.GetDEMasterDetailDALExtended(MFDEMasterDetail.BrokPayableRatesEntry);
                return iDEMasterDetailDAL;
            }
            catch
            {
                throw;
            }
            finally
            {
                mFDEMasterDetailDALFactory = null;
            }
        }

        /// <summary>
        /// The key is forwarded unchanged; the returned flag comes straight from the data access.
        /// </summary>
        public bool DeleteMasterDetail(object BrokRateID)
        {
            IDEMasterDetailDAL iDEMasterDetailDAL = null;
            try
            {
                iDEMasterDetailDAL = CreateDALInstance();
                return iDEMasterDetailDAL.DeleteMasterDetail(BrokRateID);
            }
            catch
            {
                throw;
            }
            finally
            {
                iDEMasterDetailDAL = null;
            }
        }

        public DataSet GetDetailData(object dbParams)
        {
            IDEMasterDetailDAL iDEMasterDetailDAL = null;
            try
            {
                iDEMasterDetailDAL = CreateDALInstance();
                // dbParams is passed as received, so callers must build it in the form the data
                // access expects.
                return iDEMasterDetailDAL.GetDetailData(dbParams);
            }
            catch
            {
                throw;
            }
            finally
            {
                iDEMasterDetailDAL = null;
            }
        }
    }
}
