using System.Data;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.Shared.VMGold.MF;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
	/// <summary>
    /// The class InsurerBranchBLMI
	/// </summary>
    public class InsurerBranchBLMI
	{
        /// <summary>
        /// Created on first use and kept for the life of this object.
        /// </summary>
        private IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;
        private DataLib dataLibrary = null;

        /// <summary>
        /// The method public InsurerBranchBLMI(DataLib dataLib);
        /// </summary>
        /// <param name="dataLib"></param>
        public InsurerBranchBLMI(DataLib dataLib) 
        {
            dataLibrary = dataLib;
        }
        /// <summary>
        /// The method public DataRow GetMasterRow(object branID);
        /// </summary>
        /// <param name="branID"></param>
        public DataRow GetMasterRow(object branID) 
        {
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.GetMasterRow(branID);
            }
			catch
			{
				throw;
			}
        }
        /// <summary>
        /// The method public DataSet GetDetailData(object branID);
        /// </summary>
        /// <param name="branID"></param>
        public DataSet GetDetailData(object branID) 
        {
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.GetDetailData(branID);
            }
			catch
			{
				throw;
			}
        }

        /// <summary>
        /// The method public bool SaveMasterDetail(DataRow branRow,DataSet branchContactData);
        /// </summary>
        /// <param name="branRow"></param>
        /// <param name="branchContactData"></param>
        public bool SaveMasterDetail(DataRow branRow,DataSet branchContactData) 
        {
            try
            {
                this.CreateDALInstance();
                // No validation runs before this save; the branch row and contact data are passed
                // straight on.
                return iDEMasterDetailDALExtended.SaveMasterDetail(branRow, branchContactData);
            }
			catch
			{
				throw;
			}
		}

        /// <summary>
        /// The method public bool DeleteMasterDetail(object branID);
        /// </summary>
        /// <param name="branID"></param>
        public bool DeleteMasterDetail(object branID)
        {
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.DeleteMasterDetail(branID);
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
                // Builds the data access object only once, using the data library given to the
                // constructor.
                if (iDEMasterDetailDALExtended == null)
                {
                    MIDEMasterDetailDALFactory DEFactory = new MIDEMasterDetailDALFactory();
                    iDEMasterDetailDALExtended = DEFactory.GetDEMasterDetailDALExtended(
                        dataLibrary,
                        MIDEMasterDetail.InsurerBranchMI);

                }
            }
            catch
            {
                throw;
            }
        }
    }
}
