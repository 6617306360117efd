/*
 * Loads and saves brokerage payable rectification data through the component chosen by
 * MFDEMasterDetail.BrokPayableRectifyEntry. Both public methods get a new component from
 * CreateDALInstance, make one call and return the result, rethrowing failures unchanged. This
 * class offers no delete or validation step.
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
    public class BrokerageRectificationBL
    {
        private DataLib dataLib = null;

        public BrokerageRectificationBL(DataLib dataLibrary)
        {
            dataLib = dataLibrary;
        }

        public DataSet GetDetailData(object dbParams)
        {
            IDEMasterDetailDAL iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                // dbParams reaches the data access unchanged; its expected contents are settled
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

        /// <summary>
        /// Row and data set are written in one data-access call with nothing checked first; the
        /// success flag is the data access's own.
        /// </summary>
        public bool SaveMasterDetail(DataRow brokPayableRow, DataSet brokPayableData)
        {
            IDEMasterDetailDAL iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                return iDEMasterDetailDALExtended.SaveMasterDetail(brokPayableRow, brokPayableData);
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
                // BrokPayableRectifyEntry picks the component; only the factory reference is
                // cleared in the finally block.
                iDEMasterDetailDALExtended = mFDEMasterDetailDALFactory.GetDEMasterDetailDALExtended(MFDEMasterDetail.BrokPayableRectifyEntry);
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
