/*
 * Handles registrar branch contact records by delegating master rows, detail sets, key lists,
 * saves and deletes to the DAL that MFDEMasterDetailDALFactory returns for RegistrarBranchContact.
 * Each call creates a new DAL instance through CreateDALInstance and returns the DAL's result as
 * is. The parameterless reads forward a null argument to their overloads, so they follow the same
 * path. Arguments, including the object parameters of the read methods, go to the DAL without any
 * cast or check here.
 */
using System.Data;

using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MF;
using Bralerio.Shared.Report;

using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF.CommonLib;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    public class RegistrarBranchContactBL
    {
        /// <summary>
        /// DataLib from the constructor, passed to each new factory.
        /// </summary>
        private DataLib dataLib = null;
        private ProcessParameters param = null;

        public RegistrarBranchContactBL(DataLib dataLibrary)
        {
            dataLib = dataLibrary;
        }

        /// <summary>
        /// sortColumn is forwarded as received, and the DAL's key table is returned.
        /// </summary>
        public DataTable GetMasterKeyData(string sortColumn)
        {

            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedRegistrarBranchContact = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedRegistrarBranchContact = this.CreateDALInstance();

                //  Call DAL to retrieve master key data
                return IDEMasterDetailDALExtendedRegistrarBranchContact.GetMasterKeyData(sortColumn);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedRegistrarBranchContact = null;
            }
        }

        /// <summary>
        /// parameters reaches the DAL uncast. No type check happens here, so the DAL decides what
        /// it accepts.
        /// </summary>
        public DataRow GetMasterRow(object parameters)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedRegistrarBranchContact = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedRegistrarBranchContact = this.CreateDALInstance();

                //  Call DAL to retrieve master row
                return IDEMasterDetailDALExtendedRegistrarBranchContact.GetMasterRow(parameters);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedRegistrarBranchContact = null;
            }
        }

        /// <summary>
        /// Returns a blank branch row, asking the DAL with a null key.
        /// </summary>
        public DataRow GetMasterRow()
        {
            return GetMasterRow(null);
        }

        /// <summary>
        /// Returns the contact detail set for the given parameters, using a fresh DAL instance.
        /// </summary>
        public DataSet GetDetailData(object parameters)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedRegistrarBranchContact = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedRegistrarBranchContact = this.CreateDALInstance();

                //  Call DAL to retrieve detail data
                return IDEMasterDetailDALExtendedRegistrarBranchContact.GetDetailData(parameters);

            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedRegistrarBranchContact = null;
            }
        }

        /// <summary>
        /// Returns the empty contact tables of a new branch, asking the DAL with a null key.
        /// </summary>
        public DataSet GetDetailData()
        {
            return GetDetailData(null);
        }

        /// <summary>
        /// Saves the branch row and its contact set in one DAL call. No validation runs at this
        /// level, so the DAL's flag is returned directly.
        /// </summary>
        public bool SaveMasterDetail(DataRow branchRow, DataSet branchContactData)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedRegistrarBranchContact = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedRegistrarBranchContact = this.CreateDALInstance();

                return IDEMasterDetailDALExtendedRegistrarBranchContact.SaveMasterDetail(branchRow, branchContactData);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedRegistrarBranchContact = null;
            }
        }

        /// <summary>
        /// Forwards branID to the DAL delete and returns its result.
        /// </summary>
        public bool DeleteMasterDetail(object branID)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedRegistrarBranchContact = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedRegistrarBranchContact = this.CreateDALInstance();

                //  Call DAL to delete master detail
                return IDEMasterDetailDALExtendedRegistrarBranchContact.DeleteMasterDetail(branID);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedRegistrarBranchContact = null;
            }
        }

        /// <summary>
        /// A new factory and DAL are made on each call; only the DataLib is reused.
        /// </summary>
        private IDEMasterDetailDALExtended CreateDALInstance()
        {
            IDEMasterDetailDALExtended iDEMasterDetailDALExt = null;
            MFDEMasterDetailDALFactory mfDEMasterDetailDALFact = null;

            try
            {
                mfDEMasterDetailDALFact = new MFDEMasterDetailDALFactory(dataLib);
                iDEMasterDetailDALExt = mfDEMasterDetailDALFact.GetDEMasterDetailDALExtended(MFDEMasterDetail.RegistrarBranchContact);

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
