using System.Data;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.Shared.VMGold.MF;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
	/// <summary>
    /// The class FamilyHistoryBLMI
	/// </summary>
    public class FamilyHistoryBLMI
	{
        /// <summary>
        /// Stays null when the parameterless constructor is used, and is then passed as is to the
        /// factory on the first call.
        /// </summary>
        private DataLib dataLib;
        /// <summary>
        /// Created on the first call that needs it and reused for the lifetime of this object, so
        /// every call shares one data access instance.
        /// </summary>
        private IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;
       
        /// <summary>
        /// The method public FamilyHistoryBLMI();
        /// </summary>
        public FamilyHistoryBLMI()
		{
		}
        /// <summary>
        /// The method public FamilyHistoryBLMI(DataLib dataLibrary);
        /// </summary>
        /// <param name="dataLibrary"></param>
        public FamilyHistoryBLMI(DataLib dataLibrary)
        {
            dataLib = dataLibrary;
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
                throw;
            }
        }
        /// <summary>
        /// The method public DataRow GetMasterRow(object histKey);
        /// </summary>
        /// <param name="histKey"></param>
        public DataRow GetMasterRow(object histKey)
        {
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.GetMasterRow(histKey);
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
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.GetMasterRow(null);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// The method public DataSet GetDetailData(object membId);
        /// </summary>
        /// <param name="membId"></param>
        public DataSet GetDetailData(object membId)
        {
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.GetDetailData( membId);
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
        /// The method public bool SaveMasterDetail(DataRow histRow,DataSet historyData);
        /// </summary>
        /// <param name="histRow"></param>
        /// <param name="historyData"></param>
        public bool SaveMasterDetail(DataRow histRow, DataSet historyData)
        {
            try
            {
                this.CreateDALInstance();
                // A true result from validation stops the save and returns false with nothing
                // written.
                if (iDEMasterDetailDALExtended.ValidateMasterDetail(histRow))
                {
                    return false;
                }
                return iDEMasterDetailDALExtended.SaveMasterDetail(histRow, historyData);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// The method public bool DeleteMasterDetail(object membId);
        /// </summary>
        /// <param name="membId"></param>
        public bool DeleteMasterDetail(object membId)
        {
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.DeleteMasterDetail(membId);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the data access object once; later calls see the field is set and return without
        /// going to the factory again.
        /// </summary>
        private void CreateDALInstance()
        {
            try
            {
                // The null check keeps one instance per business object, which ties this object to
                // the data library it held at first use.
                if (iDEMasterDetailDALExtended == null)
                {
                    MIDEMasterDetailDALFactory DEFactory = new MIDEMasterDetailDALFactory();
                    iDEMasterDetailDALExtended = DEFactory.GetDEMasterDetailDALExtended(
                        dataLib,
                        MIDEMasterDetail.FamilyHistoryMI);

                }
            }
            catch
            {
                throw;
            }
        }
    }
}
