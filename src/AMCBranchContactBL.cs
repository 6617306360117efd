/*
 * Routes branch and branch contact requests to the master-detail data-access component chosen by
 * MFDEMasterDetail.BranchDSAEntry, creating a fresh component through CreateDALInstance on each
 * call. The keyed GetMasterRow and GetDetailData take their argument as an object and cast it to
 * ProcessParameters. They store it in the param field before the data access sees it, so the field
 * holds whatever was passed last. Save and delete pass their arguments straight through, and the
 * parameterless overloads forward null, which the cast accepts.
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
    public class AMCBranchContactBL
    {
        private DataLib dataLib = null;
        /// <summary>
        /// Set only by the keyed GetMasterRow and GetDetailData; it keeps the last parameters
        /// passed across calls on this instance, and a null argument leaves it null.
        /// </summary>
        private ProcessParameters param = null;

        public AMCBranchContactBL(DataLib dataLibrary)
        {
            dataLib = dataLibrary;
        }

        public DataTable GetMasterKeyData(string sortColumn)
        {
            IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                // The sort column reaches the data access unchanged, without touching param.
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
        public DataRow GetMasterRow(object parameters)
        {
            IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;
            try
            {
                // The cast throws InvalidCastException for any non-null argument that is not a
                // ProcessParameters, while null passes through as null; because it comes first, a
                // wrong type fails before any component is created.
                param = (ProcessParameters)parameters;
                iDEMasterDetailDALExtended = CreateDALInstance();
                // The typed parameters, not the raw object, are what the data access receives.
                return iDEMasterDetailDALExtended.GetMasterRow(param);
            }
            catch
            {
                // Rethrows unchanged, including a failed cast from above.
                throw;
            }
            finally
            {
                iDEMasterDetailDALExtended = null;
            }
        }
        /// <summary>
        /// Returns a blank branch row; null parameters ask the data access for a new row.
        /// </summary>
        public DataRow GetMasterRow()
        {
            return GetMasterRow(null);
        }

        public DataSet GetDetailData(object parameters)
        {
            IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;

            try
            {
                // Same cast rule as GetMasterRow: a null argument becomes a null
                // ProcessParameters, and a wrong type throws before the data access is reached.
                param = (ProcessParameters)parameters;
                iDEMasterDetailDALExtended = CreateDALInstance();
                return iDEMasterDetailDALExtended.GetDetailData(param);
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
        /// Returns the empty contact tables of a new branch; null parameters ask the data access
        /// for them.
        /// </summary>
        public DataSet GetDetailData()
        {
            return GetDetailData(null);
        }

        public bool SaveMasterDetail(DataRow branchRow, DataSet branchContactData)
        {
            IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                // Row and contact data set are saved in one data-access call; param plays no part
                // here.
                return iDEMasterDetailDALExtended.SaveMasterDetail(branchRow, branchContactData);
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
        /// The branch key is passed untyped, skips the ProcessParameters cast and leaves param as
        /// it was.
        /// </summary>
        public bool DeleteMasterDetail(object branID)
        {
            IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;
            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                return iDEMasterDetailDALExtended.DeleteMasterDetail(branID);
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

        private IDEMasterDetailDALExtended CreateDALInstance()
        {
            IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;
            MFDEMasterDetailDALFactory mFDEMasterDetailDALFactory = null;

            try
            {
                mFDEMasterDetailDALFactory = new MFDEMasterDetailDALFactory(dataLib);
                // BranchDSAEntry picks the component; each call builds a new factory on the shared
                // DataLib.
                iDEMasterDetailDALExtended = mFDEMasterDetailDALFactory.GetDEMasterDetailDALExtended(MFDEMasterDetail.BranchDSAEntry);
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
