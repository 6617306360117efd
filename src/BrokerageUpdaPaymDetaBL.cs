/*
 * Manages brokerage payable terms records through the component selected by
 * MFDEMasterDetail.BrokeragePayableTermsEntry, with records keyed by a payment term ID. Every
 * public method obtains a new component from CreateDALInstance, makes its call and returns the
 * result, rethrowing exceptions unchanged. The no-key overloads ask the data access with null for
 * a blank master row or empty detail tables. Saving first runs ValidateMasterDetail on the master
 * row and writes only when that returns false.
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
    public class BrokerageUpdaPaymDetaBL
    {
        private DataLib dataLib = null;

        public BrokerageUpdaPaymDetaBL(DataLib dataLibrary)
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

        public DataRow GetMasterRow(object payTermID)
        {
            IDEMasterDetailDAL iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                // The term key is untyped; what an unknown or null key returns is decided by the
                // data access.
                return iDEMasterDetailDALExtended.GetMasterRow(payTermID);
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
        /// Returns a row for a new term record; the row variable is a local that starts as null, so
        /// each call takes the first branch and the row comes from GetMasterRow(null) on a new
        /// component.
        /// </summary>
        public DataRow GetMasterRow()
        {
            DataRow brokUpdPayDetlRow = null;

            DataTable brokUpdPayDetlTable = null;
            IDEMasterDetailDAL iDEMasterDetailDALExtended = null;

            try
            {
                if (brokUpdPayDetlRow == null)
                {
                    iDEMasterDetailDALExtended = CreateDALInstance();
                    brokUpdPayDetlRow = iDEMasterDetailDALExtended.GetMasterRow(null);
                }
                else
                {
                    brokUpdPayDetlTable = brokUpdPayDetlRow.Table;
                    brokUpdPayDetlRow = brokUpdPayDetlTable.NewRow();
                }

                // The row is returned as produced by the data access, null included.
                return brokUpdPayDetlRow;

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

        public DataSet GetDetailData(object payTermID)
        {
            IDEMasterDetailDAL iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                return iDEMasterDetailDALExtended.GetDetailData(payTermID);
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
        /// Passes null to the data access directly for the detail tables of a new term record.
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
        /// A true result from validation (a duplicate) stops the save and returns false.
        /// </summary>
        public bool SaveMasterDetail(DataRow brokUpdPayDetlRow, DataSet payTermData)
        {
            IDEMasterDetailDAL iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                // Validation and save share this one component; payTermData is not part of the
                // validation call.
                if (iDEMasterDetailDALExtended.ValidateMasterDetail(brokUpdPayDetlRow))
                {
                    // Returns false without writing anything, the same value a failed save would
                    // give.
                    return false;
                }
                return iDEMasterDetailDALExtended.SaveMasterDetail(brokUpdPayDetlRow, payTermData);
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
        /// The key is forwarded with no validation step before deletion.
        /// </summary>
        public bool DeleteMasterDetail(object payTermID)
        {

            IDEMasterDetailDAL iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                return iDEMasterDetailDALExtended.DeleteMasterDetail(payTermID);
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
                // BrokeragePayableTermsEntry selects the component; a new factory on the stored
                // DataLib is built each time.
                iDEMasterDetailDALExtended = mFDEMasterDetailDALFactory.GetDEMasterDetailDALExtended(MFDEMasterDetail.BrokeragePayableTermsEntry);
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
