/*
 * Passes key lists, lookups, reads, saves and deletes for the ImportTransactionFileStructureMI
 * variant to one DAL object, which CreateDALInstance builds on first use and keeps in a field.
 * Every public method calls CreateDALInstance before it touches that field. GetMasterRow without a
 * key also keeps the last row it returned, and it builds later blank rows from that row's table
 * instead of asking the DAL again. Saves call ValidateMasterDetail first and stop on a true
 * result.
 */
using System.Data;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.Shared.VMGold.MF;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{	
	/// <summary>
    /// The class ImportTransactionFileStructureBLMI
	/// </summary>
    public class ImportTransactionFileStructureBLMI
	{
        /// <summary>
        /// Null until CreateDALInstance first runs; after that, the same DAL serves every call on
        /// this instance.
        /// </summary>
        private IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;
        /// <summary>
        /// Stays null when the parameterless constructor is used, and is then handed to the factory
        /// as null.
        /// </summary>
        private DataLib dataLibrary = null;
        /// <summary>
        /// Holds the row last returned by GetMasterRow(); its Table supplies the columns for later
        /// blank rows.
        /// </summary>
        private DataRow structureNewRow = null;

        /// <summary>
        /// The method public ImportTransactionFileStructureBLMI();
        /// </summary>
        public ImportTransactionFileStructureBLMI()
		{
		}
		/// <summary>
        /// The method public ImportTransactionFileStructureBLMI(DataLib dataLib);
        /// </summary>
        /// <param name="dataLib"></param>
        public ImportTransactionFileStructureBLMI(DataLib dataLib) 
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
				// The bare throw passes the DAL's exception up unchanged, with its original stack
				// trace.
				throw;
			}
        }
        /// <summary>
        /// The method public DataRow GetMasterRow(object struID);
        /// </summary>
        /// <param name="struID"></param>
        public DataRow GetMasterRow(object struID) 
        {
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.GetMasterRow(struID);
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
                // On the first call the DAL supplies the row for a null key. Later calls use
                // NewRow, which gives a detached row with the same columns and their default
                // values, with no further DAL call. Example: three calls give one DAL row and then
                // two fresh rows, each replacing the row held before.
                if (structureNewRow == null)
                {
                    this.CreateDALInstance();
                    structureNewRow = iDEMasterDetailDALExtended.GetMasterRow(null);
                }
                else
                {
                    ldt_dtbl = structureNewRow.Table;
                    structureNewRow = ldt_dtbl.NewRow();
                }
                return structureNewRow;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// The method public DataSet GetDetailData(object struID);
        /// </summary>
        /// <param name="struID"></param>
        public DataSet GetDetailData(object struID) 
        {
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.GetDetailData(struID);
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
        /// The method public DataSet GetLookUpViewData(DBParameters parameters)
        /// </summary>
        /// <param name="parameters"></param>
        public DataSet GetLookUpViewData(Bralerio.Shared.DBParameters parameters)
        {
            try
            {
                this.CreateDALInstance();
                // The DBParameters go to the DAL unchanged, and the returned DataSet is not
                // altered here.
                return iDEMasterDetailDALExtended.GetLookUpViewData(parameters);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// The method public bool SaveMasterDetail(DataRow structureRow,DataSet structureData);
        /// </summary>
        /// <param name="structureRow"></param>
        /// <param name="structureData"></param>
        public bool SaveMasterDetail(DataRow structureRow,DataSet structureData) 
        {
            try
            {
                this.CreateDALInstance();

                // A true result returns false before SaveMasterDetail is reached. A false result
                // lets the DAL save, and its return value becomes the result.
                if (iDEMasterDetailDALExtended.ValidateMasterDetail(structureRow))
                {
                    return false;
                }

                return iDEMasterDetailDALExtended.SaveMasterDetail(structureRow, structureData);
            }
			catch
			{
				throw;
			}
		}

        /// <summary>
        /// The method public bool DeleteMasterDetail(object struID);
        /// </summary>
        /// <param name="struID"></param>
        public bool DeleteMasterDetail(object struID)
        {
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.DeleteMasterDetail(struID);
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
                // The factory runs only once per instance. If it throws, the field stays null and
                // the next public call tries again.
                if (iDEMasterDetailDALExtended == null)
                {
                    // The DataLib goes to GetDEMasterDetailDALExtended, not to the factory
                    // constructor, and ImportTransactionFileStructureMI picks the variant.
                    MIDEMasterDetailDALFactory DEFactory = new MIDEMasterDetailDALFactory();
                    iDEMasterDetailDALExtended = DEFactory.GetDEMasterDetailDALExtended(
                        dataLibrary,
                        MIDEMasterDetail.ImportTransactionFileStructureMI);

                }
            }
            catch
            {
                throw;
            }
        }
    }
}
