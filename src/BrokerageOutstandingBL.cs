/*
 * Fetches brokerage outstanding data through the master-detail data-access component selected by
 * MFDEMasterDetail.BrokerageOutstandingEntry, and GetDetailData is the only operation offered.
 * Each call builds a new factory and component from the stored DataLib. It passes the caller's
 * parameter object through untouched and returns the resulting DataSet.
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
using Bralerio.Shared.Report;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    public class BrokerageOutstandingBL
    {
        private DataLib dataLib = null;

        public BrokerageOutstandingBL(DataLib dataLibrary)
        {
            dataLib = dataLibrary;
        }

        public DataSet GetDetailData(object dbParams)
        {
            // Held through the base IDEMasterDetailDAL interface, which is all GetDetailData
            // needs.
            IDEMasterDetailDAL iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                // dbParams goes through with no check or cast, so its expected shape is settled
                // between caller and data access.
                return iDEMasterDetailDALExtended.GetDetailData(dbParams);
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

        private IDEMasterDetailDAL CreateDALInstance()
        {
            IDEMasterDetailDAL iDEMasterDetailDALExtended = null;
            MFDEMasterDetailDALFactory mFDEMasterDetailDALFactory = null;

            try
            {
                mFDEMasterDetailDALFactory = new MFDEMasterDetailDALFactory(dataLib);
                // The factory's extended component is assigned to the base interface type returned
                // by this method.
                iDEMasterDetailDALExtended = mFDEMasterDetailDALFactory.GetDEMasterDetailDALExtended(MFDEMasterDetail.BrokerageOutstandingEntry);
                return iDEMasterDetailDALExtended;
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
    }
}
