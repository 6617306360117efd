/*
 * Exposes product master and detail operations by forwarding each call to one DAL instance that
 * MIDEMasterDetailDALFactory returns for MIDEMasterDetail.MIProduct. The DAL is created on the
 * first call and cached in a field, so later calls on the same object reuse it and the DataLib it
 * was built with. Saving calls the DAL's ValidateMasterDetail first and returns false without
 * saving when that returns true.
 */
using System.Data;

using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MF;
using Bralerio.Shared.Report.CommonLibrary;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    public class ProductBLMI
    {
        /// <summary>
        /// Cached DAL, null until CreateDALInstance first runs. Once set, it is kept for the life
        /// of this object.
        /// </summary>
        private IDEMasterDetailDALExtended iDEMasterDetailDALExtended = null;
        private DataLib dataLibrary = null;

        /// <summary>
        /// Leaves dataLibrary null, and that null is the value later handed to the factory.
        /// </summary>
        public ProductBLMI() { }

        public ProductBLMI(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }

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

        public DataRow GetMasterRow(object prodID)
        {
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.GetMasterRow(prodID);
            }
            catch
            {
                throw;
            }
        }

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

        public DataSet GetDetailData(object prodID)
        {
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.GetDetailData(prodID);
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
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.GetDetailData(null);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// A true result from validation (a duplicate) stops the save and returns false.
        /// </summary>
        public bool SaveMasterDetail(DataRow productRow, DataSet productDetailData)
        {
            try
            {
                this.CreateDALInstance();
                if (iDEMasterDetailDALExtended.ValidateMasterDetail(productRow))
                {
                    return false;
                }
                return iDEMasterDetailDALExtended.SaveMasterDetail(productRow, productDetailData);
            }
            catch
            {
                throw;
            }
        }

        public bool DeleteMasterDetail(object prodID)
        {
            try
            {
                this.CreateDALInstance();
                return iDEMasterDetailDALExtended.DeleteMasterDetail(prodID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Creates the factory and DAL only while the cached field is null. Every public method
        /// calls this first, so the field is set before it is used.
        /// </summary>
        private void CreateDALInstance()
        {
            try
            {
                if (iDEMasterDetailDALExtended == null)
                {
                    MIDEMasterDetailDALFactory mifactory = new MIDEMasterDetailDALFactory();
                    iDEMasterDetailDALExtended = mifactory.GetDEMasterDetailDALExtended(dataLibrary, MIDEMasterDetail.MIProduct);
                }
            }
            catch
            {
                throw;
            }
        }
    }

}
