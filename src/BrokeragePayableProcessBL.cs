/*
 * Lets callers load, save and delete brokerage payable processing data through the data-access
 * component chosen by MFDEMasterDetail.BrokPayableProcessEntry. Each of the three public methods
 * asks CreateDALInstance for a new component, makes a single call on it and returns the result;
 * exceptions pass up unchanged. The parameter objects are forwarded untouched, so their shape is
 * settled between caller and data access.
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
    public class BrokeragePayableProcessBL
    {
        private DataLib dataLib = null;

        public BrokeragePayableProcessBL(DataLib dataLibrary)
        {
            dataLib = dataLibrary;
        }

        public DataSet GetDetailData(object dbParams)
        {
            IDEMasterDetailDAL iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                // dbParams goes through with no check or cast; a null is passed on as null.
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
        /// No validation runs before the save; the data access decides what is written and returns
        /// the success flag.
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


        /// <summary>
        /// Deletion takes the same kind of untyped parameter object as loading and forwards it
        /// unchanged.
        /// </summary>
        public bool DeleteMasterDetail(object dbParams)
        {
            IDEMasterDetailDAL iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                return iDEMasterDetailDALExtended.DeleteMasterDetail(dbParams);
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
                // BrokPayableProcessEntry selects the component; only the factory reference is
                // cleared afterwards.
                iDEMasterDetailDALExtended = mFDEMasterDetailDALFactory.GetDEMasterDetailDALExtended(MFDEMasterDetail.BrokPayableProcessEntry);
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
