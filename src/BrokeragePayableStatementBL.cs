/*
 * Loads brokerage payable statement data through the component chosen by
 * MFDEMasterDetail.BrokPayableStatementUpdation, and GetDetailData is the only operation. Each
 * call builds a new factory and component over the stored DataLib and returns the DataSet for the
 * given parameter object unchanged.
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
    public class BrokeragePayableStatementBL
    {
        private DataLib dataLib = null;


        public BrokeragePayableStatementBL(DataLib dataLibrary)
        {
            dataLib = dataLibrary;
        }

        public DataSet GetDetailData(object dbParams)
        {
            IDEMasterDetailDAL iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                // dbParams is forwarded with no check or cast, null included.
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
                // BrokPayableStatementUpdation selects the component; it is created anew for every
                // call.
                iDEMasterDetailDALExtended = mFDEMasterDetailDALFactory.GetDEMasterDetailDALExtended(MFDEMasterDetail.BrokPayableStatementUpdation);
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
