/*
 * Hands every operation for the IncentiveCompetitionsMF variant (key list, master row, detail set,
 * save and delete) to a DAL object. CreateDALInstance builds that object anew for each public call
 * from the DataLib given to the constructor. Each method keeps the DAL only in a local variable
 * and returns whatever the DAL returns. There is no validation, caching or reshaping here, and
 * exceptions pass through with a bare rethrow.
 */
using System.Data;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.Shared.VMGold.MF;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
	/// <summary>
    /// The class IncentiveCompetitionsBL
	/// </summary>
    public class IncentiveCompetitionsBL
	{
        /// <summary>
        /// Filled only by the constructor. Every DAL built by CreateDALInstance receives this same
        /// reference, null included.
        /// </summary>
        private DataLib dataLib = null;

        /// <summary>
        /// The method public IncentiveCompetitionsBL(DataLib dataLibrary);
        /// </summary>
        /// <param name="dataLibrary"></param>
        public IncentiveCompetitionsBL(DataLib dataLibrary)
        {
            dataLib = dataLibrary;
        }
        #region Auto Code
        /// <summary>
        /// The method public DataTable GetMasterKeyData(string sortColumn);
        /// </summary>
        /// <param name="sortColumn"></param>
        public DataTable GetMasterKeyData(string sortColumn)
        {
            IDEMasterDetailDALExtended idEMasterDetailDALExtended = null;
            try
            {
                idEMasterDetailDALExtended = this.CreateDALInstance();
                // The DAL decides how the sort column is read; this class forwards the text
                // untouched.
                return idEMasterDetailDALExtended.GetMasterKeyData(sortColumn);
            }
            catch
            {
                // Rethrowing with a bare throw keeps the DAL's stack trace for the caller.
                throw;
            }
            finally
            {

                idEMasterDetailDALExtended = null;
            }
        }

        /// <summary>
        /// The method public DataRow GetMasterRow(object incentiveCompetitionsID);
        /// </summary>
        /// <param name="incentiveCompetitionsID"></param>
        public DataRow GetMasterRow(object incentiveCompetitionsID)
        {
            IDEMasterDetailDALExtended idEMasterDetailDALExtended = null;
            try
            {
                idEMasterDetailDALExtended = this.CreateDALInstance();
                // The master row for this key comes from a DAL created just for this call.
                return idEMasterDetailDALExtended.GetMasterRow(incentiveCompetitionsID);
            }
            catch
            {
                throw;
            }
            finally
            {
                idEMasterDetailDALExtended = null;
            }
        }

        /// <summary>
        /// The method public DataRow GetMasterRow();
        /// </summary>
        public DataRow GetMasterRow()
        {
            DataTable la_dtbl = null;
            DataRow la_drow = null;
            IDEMasterDetailDALExtended idEMasterDetailDALExtended = null;

            try
            {
                if (la_drow == null)
                {
                    idEMasterDetailDALExtended = this.CreateDALInstance();
                    // A newly built DAL is asked for the row for a null key, and that row is
                    // returned.
                    la_drow = idEMasterDetailDALExtended.GetMasterRow(null);
                }
                else
                {
                    la_dtbl = la_drow.Table;
                    la_drow = la_dtbl.NewRow();
                }
                return la_drow;
            }
            catch
            {
                throw;
            }
            finally
            {
                idEMasterDetailDALExtended = null;
            }
        }

        /// <summary>
        /// The method public DataSet GetDetailData(object incentiveCompetitionsID);
        /// </summary>
        /// <param name="incentiveCompetitionsID"></param>
        public DataSet GetDetailData(object incentiveCompetitionsID)
        {
            IDEMasterDetailDALExtended idEMasterDetailDALExtended = null;
            try
            {
                idEMasterDetailDALExtended = this.CreateDALInstance();
                // The ID goes to the DAL as an object, with no conversion here.
                return idEMasterDetailDALExtended.GetDetailData(incentiveCompetitionsID);
            }
            catch
            {
                throw;
            }
            finally
            {
                idEMasterDetailDALExtended = null;
            }
        }

        /// <summary>
        /// The method public DataSet GetDetailData();
        /// </summary>
        public DataSet GetDetailData()
        {
            IDEMasterDetailDALExtended idEMasterDetailDALExtended = null;
            try
            {
                idEMasterDetailDALExtended = this.CreateDALInstance();
                // Passing null as the key calls the same DAL method as the keyed overload above.
                return idEMasterDetailDALExtended.GetDetailData(null);
            }
            catch
            {
                throw;
            }
            finally
            {
                idEMasterDetailDALExtended = null;
            }
        }

        #endregion

        /// <summary>
        /// The method public bool SaveMasterDetail(DataRow incentiveCompetitionsRow,DataSet incentiveCompetitionsDetailData);
        /// </summary>
        /// <param name="incentiveCompetitionsRow"></param>
        /// <param name="incentiveCompetitionsDetailData"></param>
        public bool SaveMasterDetail(DataRow incentiveCompetitionsRow, DataSet incentiveCompetitionsDetailData)
        {
            IDEMasterDetailDALExtended idEMasterDetailDALExtended = null;

            try
            {
                idEMasterDetailDALExtended = this.CreateDALInstance();
                // The row and the detail set go to the DAL together in one call. No
                // ValidateMasterDetail step runs first, so the DAL's boolean alone is the result.
                return idEMasterDetailDALExtended.SaveMasterDetail(incentiveCompetitionsRow, incentiveCompetitionsDetailData);                    
            }
            catch
            {
                throw;
            }
            finally
            {
                idEMasterDetailDALExtended = null;
            }
        }

        /// <summary>
        /// The method public bool DeleteMasterDetail(object incentiveCompetitionsID);
        /// </summary>
        /// <param name="incentiveCompetitionsID"></param>
        public bool DeleteMasterDetail(object incentiveCompetitionsID)
        {
            IDEMasterDetailDALExtended idEMasterDetailDALExtended = null;

            try
            {
                idEMasterDetailDALExtended = this.CreateDALInstance();
                // Whether anything was deleted is reported only by the DAL's return value.
                return idEMasterDetailDALExtended.DeleteMasterDetail(incentiveCompetitionsID);
            }
            catch
            {
                throw;
            }
            finally
            {
                idEMasterDetailDALExtended = null;
            }
        }

        /// <summary>
        /// The method private IDEMasterDetailDALExtended CreateDALInstance();
        /// </summary>
        private IDEMasterDetailDALExtended CreateDALInstance()
        {
            // Nothing is stored in a field, so a change to the DataLib or the selector affects
            // only calls made after it.
            IDEMasterDetailDALExtended idEMasterDetailDALExtended = null;
            MFDEMasterDetailDALFactory DEFactory = null;
            try
            {
                // The factory is bound to dataLib through its constructor before the DAL is
                // requested.
                DEFactory = new MFDEMasterDetailDALFactory(dataLib);
                // IncentiveCompetitionsMF selects the DAL variant this class works with.
                idEMasterDetailDALExtended = DEFactory.GetDEMasterDetailDALExtended(MFDEMasterDetail.IncentiveCompetitionsMF);
                return idEMasterDetailDALExtended;
            }
            catch
            {
                throw;
            }
            finally
            {
                DEFactory = null;
            }
        }
    }
}
