/*
 * Reads, validates, saves and deletes principal broker import structure records through the DAL
 * that MFDEMasterDetailDALFactory returns for the InvoicingPrincipalBrokerStructure key. Apart
 * from saving, each public method obtains a new DAL through CreateDALInstance, calls one DAL
 * method and hands the result back. Saving takes two steps: ValidateMasterDetail first checks the
 * master row alone, and only a false result lets the row and its detail set reach the DAL save.
 * The DataLib given to the constructor is shared by all DAL instances created here.
 */
using System.Data;

using Bralerio.Shared.Report.CommonLibrary;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MF;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;



namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    public class PrincipalBrokerImportStructureBL
    {
        /// <summary>
        /// Given by the constructor and passed to every factory created; it is never reassigned
        /// here.
        /// </summary>
        private DataLib dataLib = null;

        public PrincipalBrokerImportStructureBL(DataLib dataLibrary)
        {
            dataLib = dataLibrary;
        }

        /// <summary>
        /// Returns the detail DataSet for one import structure key, as the DAL builds it.
        /// </summary>
        public DataSet GetDetailData(object principalBrokerImportID)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedPrincipalBrokerImport = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedPrincipalBrokerImport = this.CreateDALInstance();

                //  Call DAL to retrieve detail data
                return IDEMasterDetailDALExtendedPrincipalBrokerImport.GetDetailData(principalBrokerImportID);

            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedPrincipalBrokerImport = null;
            }
        }

        /// <summary>
        /// Sends a null key to a new DAL instance, matching GetDetailData(null).
        /// </summary>
        public DataSet GetDetailData()
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedPrincipalBrokerImport = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedPrincipalBrokerImport = this.CreateDALInstance();

                //  Call DAL to retrieve detail data
                return IDEMasterDetailDALExtendedPrincipalBrokerImport.GetDetailData(null);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedPrincipalBrokerImport = null;
            }
        }

        /// <summary>
        /// Looks up the master row for an import key through a DAL created for this call.
        /// </summary>
        public DataRow GetMasterRow(object principalBrokerImportID)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedPrincipalBrokerImport = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedPrincipalBrokerImport = this.CreateDALInstance();

                //  Call DAL to retrieve master row
                return IDEMasterDetailDALExtendedPrincipalBrokerImport.GetMasterRow(principalBrokerImportID);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedPrincipalBrokerImport = null;
            }
        }

        /// <summary>
        /// A blank master row comes from the DAL called with a null key. No row is cached, so every
        /// call makes a new DAL request.
        /// </summary>
        public DataRow GetMasterRow()
        {
            DataTable dataTbl = null;
            DataRow dataRw = null;
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedPrincipalBrokerImport = null;
            try
            {
                if (dataRw == null)
                {
                    //  Create instance of DALFactory and interface
                    IDEMasterDetailDALExtendedPrincipalBrokerImport = this.CreateDALInstance();

                    //  Call DAL to retrieve master
                    dataRw = IDEMasterDetailDALExtendedPrincipalBrokerImport.GetMasterRow(null);
                }
                else
                {
                    dataTbl = dataRw.Table;
                    dataRw = dataTbl.NewRow();
                }

                return dataRw;

            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedPrincipalBrokerImport = null;
            }
        }


        /// <summary>
        /// Validation runs before the save; a true result (a duplicate) stops the save and returns
        /// false.
        /// </summary>
        public bool SaveMasterDetail(DataRow principalBrokerImportRow, DataSet principalBrokerImportDetailData)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedPrincipalBrokerImport = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedPrincipalBrokerImport = this.CreateDALInstance();

                // ValidateMasterDetail builds its own DAL instance, so one save goes through two
                // factories. The instance created above is used only for the final save call.
                if (ValidateMasterDetail(principalBrokerImportRow))
                {
                    // The caller gets the same false here as from a DAL save that returns false,
                    // and the DAL save is not called.
                    return false;
                }
                return IDEMasterDetailDALExtendedPrincipalBrokerImport.SaveMasterDetail(principalBrokerImportRow, principalBrokerImportDetailData);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedPrincipalBrokerImport = null;
            }
        }   

        /// <summary>
        /// Checks the master row alone through the DAL, without the detail set. SaveMasterDetail
        /// treats a true result as a reason not to save. Callers can also run it on its own before
        /// saving.
        /// </summary>
        public bool ValidateMasterDetail(DataRow principalBrokerImportRow)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedPrincipalBrokerImport = null;
            try
            {
                // Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedPrincipalBrokerImport = this.CreateDALInstance();

                // Call DAL to validate master row
                return IDEMasterDetailDALExtendedPrincipalBrokerImport.ValidateMasterDetail(principalBrokerImportRow);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedPrincipalBrokerImport = null;
            }
        }

        /// <summary>
        /// sortColumn reaches the DAL untouched, and the DAL's key table is returned.
        /// </summary>
        public DataTable GetMasterKeyData(string sortColumn)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedPrincipalBrokerImport = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedPrincipalBrokerImport = this.CreateDALInstance();

                //  Call DAL to retrieve master key data
                return IDEMasterDetailDALExtendedPrincipalBrokerImport.GetMasterKeyData(sortColumn);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedPrincipalBrokerImport = null;
            }
        }

        /// <summary>
        /// Passes the import key to the DAL delete and returns its flag.
        /// </summary>
        public bool DeleteMasterDetail(object principalBrokerImportID)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedPrincipalBrokerImport = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedPrincipalBrokerImport = this.CreateDALInstance();

                //  Call DAL to delete master detail
                return IDEMasterDetailDALExtendedPrincipalBrokerImport.DeleteMasterDetail(principalBrokerImportID);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedPrincipalBrokerImport = null;
            }
        }

        /// <summary>
        /// Every method in the class depends on the InvoicingPrincipalBrokerStructure key used
        /// here; changing it sends all reads, validation, saves and deletes to a different DAL.
        /// </summary>
        private IDEMasterDetailDALExtended CreateDALInstance()
        {
            IDEMasterDetailDALExtended iDEMasterDetailDALExt = null;
            MFDEMasterDetailDALFactory mfDEMasterDetailDALFact = null;
            
            try
            {
                mfDEMasterDetailDALFact = new MFDEMasterDetailDALFactory(dataLib);
                iDEMasterDetailDALExt = mfDEMasterDetailDALFact.GetDEMasterDetailDALExtended(MFDEMasterDetail.InvoicingPrincipalBrokerStructure);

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
