using System.Data;

using Bralerio.Shared.VMGold.MF;
using Bralerio.Shared.DataAccess;

using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF.CommonLib;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Business layer for registrars, using the Registrar DAL.
    /// </summary>
    public class RegistrarBL
    {
        private DataLib dataLib = null;

        public RegistrarBL(DataLib dataLibrary)
        {
            dataLib = dataLibrary;
        }

        public DataTable GetMasterKeyData(string sortColumn)
        {

            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedRegistrar = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedRegistrar = this.CreateDALInstance();

                //  Call DAL to retrieve master key data
                return IDEMasterDetailDALExtendedRegistrar.GetMasterKeyData(sortColumn);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedRegistrar = null;
            }
        }

        public DataRow GetMasterRow(object registrarID)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedRegistrar = null;
            try
            {                
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedRegistrar = this.CreateDALInstance();

                //  Call DAL to retrieve master row
               return IDEMasterDetailDALExtendedRegistrar.GetMasterRow(registrarID);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedRegistrar = null;
            }
        }

        /// <summary>
        /// Always returns null, so callers get no blank registrar row from here.
        /// </summary>
        public DataRow GetMasterRow()
        {
            return null;
        }

        public DataSet GetDetailData(object registrarID)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedRegistrar = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedRegistrar = this.CreateDALInstance();

                //  Call DAL to retrieve detail data
                return IDEMasterDetailDALExtendedRegistrar.GetDetailData(registrarID);

            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedRegistrar = null;
            }
        }

        /// <summary>
        /// Always returns null with no DAL call.
        /// </summary>
        public DataSet GetDetailData()
        {
            return null;
        }
       
        /// <summary>
        /// The registrar row and its branch contact data go to the DAL together without validation.
        /// </summary>
        public bool SaveMasterDetail(DataRow registrarRow, DataSet branchContactData)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedRegistrar = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedRegistrar = this.CreateDALInstance();

                return IDEMasterDetailDALExtendedRegistrar.SaveMasterDetail(registrarRow, branchContactData);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedRegistrar = null;
            }
        }

        /// <summary>
        /// Always reports success and deletes nothing; registrarID is not used.
        /// </summary>
        public bool DeleteMasterDetail(object registrarID)
        {
            return true;
        }

        /// <summary>
        /// A new factory and DAL are built on every call.
        /// </summary>
        private IDEMasterDetailDALExtended CreateDALInstance()
        {
            IDEMasterDetailDALExtended iDEMasterDetailDALExt = null;
            MFDEMasterDetailDALFactory mfDEMasterDetailDALFact = null;

            try
            {
                mfDEMasterDetailDALFact = new MFDEMasterDetailDALFactory(dataLib);
                iDEMasterDetailDALExt = mfDEMasterDetailDALFact.GetDEMasterDetailDALExtended(MFDEMasterDetail.Registrar);

                return iDEMasterDetailDALExt;
            }
            catch
            {
                throw;
            }
            finally
            {
                mfDEMasterDetailDALFact = null;
            }
        }



    }
}
