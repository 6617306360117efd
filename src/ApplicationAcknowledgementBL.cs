/*
 * Forwards application acknowledgement requests to the data-access component picked by
 * MFDEMasterDetail.ApplicationAcknowledgementEntry. These cover the key list, a single master row,
 * detail data, save and delete. Every public method obtains a new component from
 * CreateDALInstance, makes one call and returns the result, with exceptions rethrown unchanged.
 * The calls without a key ask the data access with a null key directly instead of going through
 * their keyed overloads. The DataLib from the constructor is the only state kept between calls.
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
    public class ApplicationAcknowledgementBL
    {
        /// <summary>
        /// Connection helper passed to every factory that CreateDALInstance builds.
        /// </summary>
        private DataLib dataLib = null;

        public ApplicationAcknowledgementBL(DataLib dataLibrary)
        {
            dataLib = dataLibrary;
        }

        public DataTable GetMasterKeyData(string sortColumn)
        {
            IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                // The sort column is forwarded as given; ordering of the returned key table is
                // left to the data access.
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

        public DataRow GetMasterRow(object applicationACKID)
        {
            IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                // The acknowledgement key is untyped here, so any conversion or lookup failure
                // surfaces from the data access.
                return iDEMasterDetailDALExtended.GetMasterRow(applicationACKID);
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
        /// Returns a row for a new acknowledgement; the row variable is a local that starts as
        /// null, so each call takes the first branch and gets its row from GetMasterRow(null) on a
        /// new component.
        /// </summary>
        public DataRow GetMasterRow()
        {
            DataRow applicationACKRow = null;

            DataTable applicationDataTable = null;
            IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;

            try
            {
                if (applicationACKRow == null)
                {
                    iDEMasterDetailDALExtended = CreateDALInstance();
                    applicationACKRow = iDEMasterDetailDALExtended.GetMasterRow(null);
                }
                else
                {
                    applicationDataTable = applicationACKRow.Table;
                    applicationACKRow = applicationDataTable.NewRow();
                }

                // The row is returned exactly as the data access produced it, null included.
                return applicationACKRow;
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

        public DataSet GetDetailData(object applicationACKID)
        {
            IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                return iDEMasterDetailDALExtended.GetDetailData(applicationACKID);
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
        /// Asks the data access with a null key for the detail tables of a new acknowledgement,
        /// calling it directly rather than through the keyed overload.
        /// </summary>
        public DataSet GetDetailData()
        {
            IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;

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
        /// Master row and detail set are saved in one data-access call with no validation step; the
        /// returned flag is the data access's own.
        /// </summary>
        public bool SaveMasterDetail(DataRow applicationACKRow, DataSet applicationACKDetailData)
        {
            IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                return iDEMasterDetailDALExtended.SaveMasterDetail(applicationACKRow, applicationACKDetailData);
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

        public bool DeleteMasterDetail(object applicationACKID)
        {
            IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;

            try
            {
                iDEMasterDetailDALExtended = CreateDALInstance();
                // Deletion is keyed the same way as GetMasterRow and GetDetailData, with the key
                // passed through untyped.
                return iDEMasterDetailDALExtended.DeleteMasterDetail(applicationACKID);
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
                // ApplicationAcknowledgementEntry selects the component; a new factory on the
                // stored DataLib is built for every call.
                iDEMasterDetailDALExtended = mFDEMasterDetailDALFactory.GetDEMasterDetailDALExtended(MFDEMasterDetail.ApplicationAcknowledgementEntry);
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
