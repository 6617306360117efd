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
        /// Returns a blank registrar row, asking the DAL with a null key.
        /// </summary>
        public DataRow GetMasterRow()
        {
            return GetMasterRow(null);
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
        /// Returns the empty branch tables of a new registrar, asking the DAL with a null key.
        /// </summary>
        public DataSet GetDetailData()
        {
            return GetDetailData(null);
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
        /// Deletes the registrar and its branch rows through the DAL; the returned flag is the
        /// DAL's result.
        /// </summary>
        public bool DeleteMasterDetail(object registrarID)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedRegistrar = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedRegistrar = this.CreateDALInstance();

                //  Call DAL to delete master detail
                return IDEMasterDetailDALExtendedRegistrar.DeleteMasterDetail(registrarID);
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
