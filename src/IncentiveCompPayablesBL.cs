/*
 * Passes key lists, master rows, detail sets, saves and deletes for the IncentiveCompPayablesMF
 * variant straight to a DAL object. On each public call, CreateDALInstance builds a fresh factory
 * and DAL from the stored DataLib, so nothing is cached between calls and each method holds its
 * DAL only in a local. No method validates or reshapes data. Results and exceptions from the DAL
 * reach the caller unchanged.
 */
using System.Data;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.Shared.VMGold.MF;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
	/// <summary>
    /// The class IncentiveCompPayablesBL
	/// </summary>
    public class IncentiveCompPayablesBL
	{
        /// <summary>
        /// Set once by the only constructor; a null passed there reaches the factory as null on
        /// every call.
        /// </summary>
        private DataLib dataLib = null;

        /// <summary>
        /// The method public IncentiveCompPayablesBL(DataLib dataLibrary);
        /// </summary>
        /// <param name="dataLibrary"></param>
        public IncentiveCompPayablesBL(DataLib dataLibrary)
        {
            dataLib = dataLibrary;
        }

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
                // The sort column text goes to the DAL unchanged, and the DAL's key table is
                // returned.
                return idEMasterDetailDALExtended.GetMasterKeyData(sortColumn);
            }
            catch
            {
                // The bare throw rethrows the DAL's exception with its original stack trace.
                throw;
            }
            finally
            {

                idEMasterDetailDALExtended = null;
            }
        }

        /// <summary>
        /// The method public DataRow GetMasterRow(object incentiveCompPayaID);
        /// </summary>
        /// <param name="incentiveCompPayaID"></param>
        public DataRow GetMasterRow(object incentiveCompPayaID)
        {
            IDEMasterDetailDALExtended idEMasterDetailDALExtended = null;
            try
            {
                idEMasterDetailDALExtended = this.CreateDALInstance();
                // Loads the master row for the given key from a newly built DAL.
                return idEMasterDetailDALExtended.GetMasterRow(incentiveCompPayaID);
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
                    // Each call builds a new DAL and asks it for the row for a null key.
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
        /// The method public DataSet GetDetailData(object incentiveCompPayaID);
        /// </summary>
        /// <param name="incentiveCompPayaID"></param>
        public DataSet GetDetailData(object incentiveCompPayaID)
        {
            IDEMasterDetailDALExtended idEMasterDetailDALExtended = null;
            try
            {
                idEMasterDetailDALExtended = this.CreateDALInstance();
                // The key object is passed through as given; the overload below passes null
                // instead.
                return idEMasterDetailDALExtended.GetDetailData(incentiveCompPayaID);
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
                // Calls the same DAL method with a null key and returns its DataSet as is.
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

        /// <summary>
        /// The method public bool SaveMasterDetail(DataRow incentiveCompPayablesRow,DataSet incentiveCompPayablesSet);
        /// </summary>
        /// <param name="incentiveCompPayablesRow"></param>
        /// <param name="incentiveCompPayablesSet"></param>
        public bool SaveMasterDetail(DataRow incentiveCompPayablesRow, DataSet incentiveCompPayablesSet)
        {
            IDEMasterDetailDALExtended idEMasterDetailDALExtended = null;

            try
            {
                idEMasterDetailDALExtended = this.CreateDALInstance();
                // The MI classes call ValidateMasterDetail first, but here the save goes straight
                // to the DAL, whose return value is the result.
                return idEMasterDetailDALExtended.SaveMasterDetail(incentiveCompPayablesRow, incentiveCompPayablesSet);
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
        /// The method public bool DeleteMasterDetail(object incentiveCompPayaID);
        /// </summary>
        /// <param name="incentiveCompPayaID"></param>
        public bool DeleteMasterDetail(object incentiveCompPayaID)
        {IDEMasterDetailDALExtended idEMasterDetailDALExtended = null;

            try
            {
                idEMasterDetailDALExtended = this.CreateDALInstance();
                // The DAL's boolean is returned as it is; nothing here checks that the key exists
                // first.
                return idEMasterDetailDALExtended.DeleteMasterDetail(incentiveCompPayaID);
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
        /// Each call makes a new factory bound to dataLib and a new DAL, so two public calls never
        /// share DAL state.
        /// </summary>
        private IDEMasterDetailDALExtended CreateDALInstance()
        {
            IDEMasterDetailDALExtended idEMasterDetailDALExtended = null;
            MFDEMasterDetailDALFactory DEFactory = null;
            try
            {
                DEFactory = new MFDEMasterDetailDALFactory(dataLib);
                // IncentiveCompPayablesMF selects which DAL the factory returns.
                idEMasterDetailDALExtended = DEFactory.GetDEMasterDetailDALExtended(MFDEMasterDetail.IncentiveCompPayablesMF);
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
