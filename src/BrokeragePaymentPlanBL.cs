/*
 * Handles brokerage payment plan records through the component selected by
 * MFDEMasterDetail.BrokPaymentPlanInputsEntry. Reads, deletes and the no-key calls each build a
 * new component through CreateDALInstance and return its result. Saving differs: it runs
 * ValidateMasterDetail on the master row before SaveMasterDetail on that same component. A
 * validation result of true becomes a false return rather than an exception. Exceptions from any
 * step are rethrown unchanged.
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
    public class BrokeragePaymentPlanBL
    {
        /// <summary>
        /// Connection helper given to every factory built by CreateDALInstance.
        /// </summary>
        private DataLib dataLib = null;

        public BrokeragePaymentPlanBL(DataLib dataLibrary)
        {
            dataLib = dataLibrary;
        }

        public DataTable GetMasterKeyData(string sortColumn)
        {
            IDEMasterDetailDAL iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                // The sort column is forwarded as given.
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

        public DataRow GetMasterRow(object paymentPlanID)
        {
            IDEMasterDetailDAL iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                // The plan key is untyped; its handling, null included, is left to the data
                // access.
                return iDEMasterDetailDALExtended.GetMasterRow(paymentPlanID);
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
        /// Returns a row for a new payment plan; the row variable is a local that starts as null,
        /// so each call takes the first branch and gets the row from GetMasterRow(null) on a new
        /// component.
        /// </summary>
        public DataRow GetMasterRow()
        {
            DataRow brokPaymentPlanRow = null;

            DataTable brokPaymentPlanTable = null;
            IDEMasterDetailDAL iDEMasterDetailDALExtended = null;

            try
            {
                if (brokPaymentPlanRow == null)
                {
                    iDEMasterDetailDALExtended = CreateDALInstance();
                    brokPaymentPlanRow = iDEMasterDetailDALExtended.GetMasterRow(null);
                }
                else
                {
                    brokPaymentPlanTable = brokPaymentPlanRow.Table;
                    brokPaymentPlanRow = brokPaymentPlanTable.NewRow();
                }

                // The row is returned as the data access produced it, null included.
                return brokPaymentPlanRow;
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

        public DataSet GetDetailData(object paymentPlanID)
        {
            IDEMasterDetailDAL iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                return iDEMasterDetailDALExtended.GetDetailData(paymentPlanID);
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
        /// Asks the data access directly with a null key for the empty detail tables of a new plan.
        /// </summary>
        public DataSet GetDetailData()
        {
            IDEMasterDetailDAL iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                return iDEMasterDetailDALExtended.GetDetailData(null);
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
        /// Validation runs before saving. A true result (a duplicate) stops the save and returns
        /// false.
        /// </summary>
        public bool SaveMasterDetail(DataRow brokPaymentPlanRow, DataSet paymentPlanData)
        {
            IDEMasterDetailDAL iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                // Validation and save use the one component created above; only the master row is
                // validated, not paymentPlanData.
                if (iDEMasterDetailDALExtended.ValidateMasterDetail(brokPaymentPlanRow))
                {
                    // The caller gets false both here and when the data access itself reports a
                    // failed save, so the two cases look the same from outside.
                    return false;
                }
                return iDEMasterDetailDALExtended.SaveMasterDetail(brokPaymentPlanRow, paymentPlanData);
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

        public bool DeleteMasterDetail(object paymentPlanID)
        {

            IDEMasterDetailDAL iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                // Deletion passes the key through with no validation step.
                return iDEMasterDetailDALExtended.DeleteMasterDetail(paymentPlanID);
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
                // BrokPaymentPlanInputsEntry selects the component; a new factory on the stored
                // DataLib is built on each call.
                iDEMasterDetailDALExtended = mFDEMasterDetailDALFactory.GetDEMasterDetailDALExtended(MFDEMasterDetail.BrokPaymentPlanInputsEntry);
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
