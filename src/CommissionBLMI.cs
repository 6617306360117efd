/*
 * Handles commission master-detail records through a component from MIDEMasterDetailDALFactory for
 * MIDEMasterDetail.CommissionEntry. Unlike the per-call pattern in the other classes,
 * CreateDALInstance creates the component once, on the first call, and stores it in a field, so
 * every later method on the same instance reuses it. GetMasterRow() also keeps the row it returns,
 * and later calls build new rows from that row's table. Saving validates the master row first and
 * returns false without writing when validation returns true.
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
    public class CommissionBLMI
    {
        /// <summary>
        /// Created lazily by CreateDALInstance and never cleared, so one instance keeps one
        /// component for its whole life.
        /// </summary>
        private IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;
        /// <summary>
        /// Handed to the factory on the first CreateDALInstance call; the parameterless constructor
        /// leaves it null, and that null is what the factory then receives.
        /// </summary>
        private DataLib dataLibrary = null;
        /// <summary>
        /// Last row handed out by GetMasterRow(); shared by every call on this instance.
        /// </summary>
        private DataRow commissionRow = null;

        public CommissionBLMI() { }
        public CommissionBLMI(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }

        public DataTable GetMasterKeyData(string sortColumn)
        {
            try
            {
                CreateDALInstance();
                // The component may be one created by an earlier call on this instance.
                return iDEMasterDetailDALExtended.GetMasterKeyData(sortColumn);
            }
            catch
            {
                throw;
            }
        }

        public DataRow GetMasterRow(object commissionID)
        {
            try
            {
                CreateDALInstance();
                return iDEMasterDetailDALExtended.GetMasterRow(commissionID);
            }
            catch
            {
                throw;
            }
        }

        public DataRow GetMasterRow()
        {
            DataTable commissionTable = null;

            try
            {
                // Trace: the first call finds the field null and asks the data access for
                // GetMasterRow(null); a second call finds that row and returns NewRow() from its
                // table, a new detached row with the same columns, which then replaces the field.
                if (commissionRow == null)
                {
                    CreateDALInstance();
                    commissionRow = iDEMasterDetailDALExtended.GetMasterRow(null);
                }
                else
                {
                    commissionTable = commissionRow.Table;
                    commissionRow = commissionTable.NewRow();
                }

                return commissionRow;
            }
            catch
            {
                throw;
            }
        }

        public DataSet GetDetailData(object commissionID)
        {
            try
            {
                CreateDALInstance();
                return iDEMasterDetailDALExtended.GetDetailData(commissionID);
            }
            catch
            {
                throw;
            }
        }

        public DataSet GetDetailData()
        {
            try
            {
                CreateDALInstance();
                // Asks the shared component with a null key for the empty detail tables of a new
                // commission.
                return iDEMasterDetailDALExtended.GetDetailData(null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The parameter named commissionRow hides the field of that name, so this method reads
        /// only the argument and leaves the cached row alone.
        /// </summary>
        public bool SaveMasterDetail(DataRow commissionRow, DataSet CommissionData)
        {
            try
            {
                CreateDALInstance();
                if (iDEMasterDetailDALExtended.ValidateMasterDetail(commissionRow))
                {
                    // Returns false without saving when validation returns true, the same value a
                    // failed save gives.
                    return false;
                }
                return iDEMasterDetailDALExtended.SaveMasterDetail(commissionRow, CommissionData);
            }
            catch
            {
                throw;
            }
        }

        public bool DeleteMasterDetail(object commissionID)
        {
            try
            {
                CreateDALInstance();
                return iDEMasterDetailDALExtended.DeleteMasterDetail(commissionID);
            }
            catch
            {
                throw;
            }
        }

        private void CreateDALInstance()
        {
            MIDEMasterDetailDALFactory mMDEMasterDetailDALFactory;
            try
            {
                // Only the first call creates the component; if the factory throws, the field
                // stays null and the next call tries again.
                if (iDEMasterDetailDALExtended == null)
                {
                    mMDEMasterDetailDALFactory = new MIDEMasterDetailDALFactory();
                    iDEMasterDetailDALExtended = mMDEMasterDetailDALFactory.GetDEMasterDetailDALExtended(dataLibrary, MIDEMasterDetail.CommissionEntry);
                }
            }
            catch
            {
                throw;
            }
        }
    }// End of Class
} // End of NameSpace
