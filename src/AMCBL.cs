/*
 * Passes fund house master and branch detail requests from callers to a master-detail data-access
 * component and returns its results unchanged. Each public method first calls CreateDALInstance,
 * which builds a factory around the stored DataLib and asks it for the component picked by
 * MFDEMasterDetail.AMCEntry. The method then makes one call on that component. No component is
 * kept between calls, so the only state shared across methods is the DataLib handed to the
 * constructor. The parameterless GetMasterRow and GetDetailData overloads forward a null key to
 * their keyed versions.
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
    public class AMCBL
    {
        /// <summary>
        /// Connection helper given at construction; every factory built in CreateDALInstance
        /// receives this same object.
        /// </summary>
        private DataLib dataLib = null;

        public AMCBL(DataLib dataLibrary)
        {
            dataLib = dataLibrary;
        }

        public DataTable GetMasterKeyData(string sortColumn)
        {
            IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                // The sort column goes to the data access as given; no check or default is applied
                // here.
                return iDEMasterDetailDALExtended.GetMasterKeyData(sortColumn);
            }
            catch
            {
                // A bare throw rethrows the original exception with its stack trace, so callers
                // see data-access failures exactly as raised.
                throw;
            }
            finally
            {
                // Clearing the local reference does not touch the value already returned; it only
                // means the component is not reused by any later call.
                iDEMasterDetailDALExtended = null;
            }
        }

        public DataRow GetMasterRow(object amcID)
        {
            IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                // The key is passed through untyped, so what an unknown or null key yields is
                // decided entirely by the data access.
                return iDEMasterDetailDALExtended.GetMasterRow(amcID);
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
        /// Returns a blank fund house row to fill in, asking the data access with a null key.
        /// </summary>
        public DataRow GetMasterRow()
        {
            return GetMasterRow(null);
        }

        public DataSet GetDetailData(object amcID)
        {
            IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                return iDEMasterDetailDALExtended.GetDetailData(amcID);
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
        /// Returns the empty branch tables of a new fund house, asking the data access with a null
        /// key.
        /// </summary>
        public DataSet GetDetailData()
        {
            return GetDetailData(null);
        }

        
        /// <summary>
        /// Hands the fund house row and its branch data set to the data access in one call and
        /// returns its success flag; no validation step runs first in this class.
        /// </summary>
        public bool SaveMasterDetail(DataRow amcRow, DataSet branchContactData)
        {
            IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                return iDEMasterDetailDALExtended.SaveMasterDetail(amcRow, branchContactData);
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
        /// Deletes the fund house and its branch rows through the data-access component and
        /// returns its result.
        /// </summary>
        public bool DeleteMasterDetail(object amcID)
        {
            IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                return iDEMasterDetailDALExtended.DeleteMasterDetail(amcID);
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
                // A new component is requested on every call, so nothing held by one call's
                // component carries into the next.
                iDEMasterDetailDALExtended = mFDEMasterDetailDALFactory.GetDEMasterDetailDALExtended(MFDEMasterDetail.AMCEntry);
                return iDEMasterDetailDALExtended;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Only the factory reference is cleared; the component it produced is still
                // returned to the caller.
                mFDEMasterDetailDALFactory = null;
            }
        }
    }
}
