/*
 * Forwards key lists, reads, saves and deletes for the InsurerMI variant to a single DAL object,
 * which CreateDALInstance creates on first use and keeps in a field. Each public method calls
 * CreateDALInstance before using that field. GetMasterRow without a key remembers the last row it
 * gave out and makes later blank rows from that row's table. SaveMasterDetail stops and returns
 * false when ValidateMasterDetail returns true.
 */
using System.Data;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.Shared.VMGold.MF;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
	/// <summary>
    /// The class InsurerBLMI
	/// </summary>
    public class InsurerBLMI
	{
        /// <summary>
        /// Set by the first CreateDALInstance call and reused by all later calls on this instance.
        /// </summary>
        private IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;
        /// <summary>
        /// Null when the parameterless constructor is used; the factory then receives null.
        /// </summary>
        private DataLib dataLibrary = null;
        /// <summary>
        /// The row last handed out by GetMasterRow(); its Table gives the columns for later blank
        /// rows.
        /// </summary>
        private DataRow insurerNewRow = null;

        /// <summary>
        /// The method public InsurerBLMI();
        /// </summary>
        public InsurerBLMI()
		{
		}
		/// <summary>
        /// The method public InsurerBLMI(DataLib dataLib);
        /// </summary>
        /// <param name="dataLib"></param>
        public InsurerBLMI(DataLib dataLib) 
        {
            dataLibrary = dataLib;
        }
        /// <summary>
        /// The method public DataTable GetMasterKeyData(string sortColumn);
        /// </summary>
        /// <param name="sortColumn"></param>
        public DataTable GetMasterKeyData(string sortColumn) 
        {
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.GetMasterKeyData(sortColumn);
            }
			catch
			{
				// The bare throw keeps the original exception and stack trace.
				throw;
			}
        }
        /// <summary>
        /// The method public DataRow GetMasterRow(object insuID);
        /// </summary>
        /// <param name="insuID"></param>
        public DataRow GetMasterRow(object insuID) 
        {
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.GetMasterRow(insuID);
            }
			catch
			{
				throw;
			}
        }
        /// <summary>
        /// The method public DataRow GetMasterRow();
        /// </summary>
        public DataRow GetMasterRow() 
        {
            DataTable ldt_dtbl = null;

            try
            {
                // The first call takes the DAL's row for a null key. Each later call returns a new
                // detached row from the same table, with default values and no DAL call. Example:
                // two calls give the DAL row and then one fresh row, which replaces the stored
                // row.
                if (insurerNewRow == null)
                {
                    this.CreateDALInstance();
                    insurerNewRow = iDEMasterDetailDALExtended.GetMasterRow(null);
                }
                else
                {
                    ldt_dtbl = insurerNewRow.Table;
                    insurerNewRow = ldt_dtbl.NewRow();
                }
                return insurerNewRow;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// The method public DataSet GetDetailData(object insuID);
        /// </summary>
        /// <param name="insuID"></param>
        public DataSet GetDetailData(object insuID) 
        {
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.GetDetailData(insuID);
            }
			catch
			{
				throw;
			}
        }

        /// <summary>
        /// The method public DataSet GetDetailData();
        /// </summary>
        public DataSet GetDetailData() 
        {
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.GetDetailData(null);
            }
			catch
			{
				throw;
			}
        }

        /// <summary>
        /// The method public bool SaveMasterDetail(DataRow insuRow,DataSet branchContactData);
        /// </summary>
        /// <param name="insuRow"></param>
        /// <param name="branchContactData"></param>
        public bool SaveMasterDetail(DataRow insuRow,DataSet branchContactData) 
        {
            try
            {
                this.CreateDALInstance();
                // A true result returns false without calling SaveMasterDetail; otherwise the
                // DAL's save result is returned.
                if (iDEMasterDetailDALExtended.ValidateMasterDetail(insuRow))
                {
                    return false;
                }
                return iDEMasterDetailDALExtended.SaveMasterDetail(insuRow, branchContactData);
            }
			catch
			{
				throw;
			}
		}

        /// <summary>
        /// The method public bool DeleteMasterDetail(object insuID);
        /// </summary>
        /// <param name="insuID"></param>
        public bool DeleteMasterDetail(object insuID)
        {
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.DeleteMasterDetail(insuID);
            }
			catch
			{
				throw;
			}
        }

        private void CreateDALInstance()
        {
            try
            {
                // If the factory throws, the field stays null and the next call tries again.
                if (iDEMasterDetailDALExtended == null)
                {
                    MIDEMasterDetailDALFactory DEFactory = new MIDEMasterDetailDALFactory();
                    // The stored DataLib and the InsurerMI selector go to the factory's get method
                    // together.
                    iDEMasterDetailDALExtended = DEFactory.GetDEMasterDetailDALExtended(
                        dataLibrary,
                        MIDEMasterDetail.InsurerMI);

                }
            }
            catch
            {
                throw;
            }
        }
    }
}
