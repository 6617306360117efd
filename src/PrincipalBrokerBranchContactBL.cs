/*
 * Routes principal broker branch contact master and detail operations to the DAL that
 * MFDEMasterDetailDALFactory returns for PrincipalBrokerBranchContact. Every public call creates
 * its own DAL through CreateDALInstance and returns the DAL's result unchanged. GetDetailData and
 * GetMasterRow first cast their object argument to ProcessParameters and store it in the param
 * field, while save, delete and key-list calls pass their arguments on as received. The DataLib
 * from the constructor is the only value shared by all DAL instances.
 */
using System.Data;

using Bralerio.Shared.Report.CommonLibrary;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.Report;
using Bralerio.Shared.VMGold.MF;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;



namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    public class PrincipalBrokerBranchContactBL
    {
        private DataLib dataLib = null;
        /// <summary>
        /// Holds the ProcessParameters from the last GetDetailData or GetMasterRow call that took
        /// an argument. It is overwritten on each such call, so calls on one instance share and
        /// replace it.
        /// </summary>
        private ProcessParameters param = null;
        
        public PrincipalBrokerBranchContactBL(DataLib dataLibrary)
        {
            dataLib = dataLibrary;
        }
        
        /// <summary>
        /// Returns detail data for the branch contacts that a ProcessParameters object selects.
        /// </summary>
        public DataSet GetDetailData(object parameters)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedPrincipalBrokerBranchContact = null;
            try
            {
                // The cast throws InvalidCastException for any other type, before a DAL is
                // created. Null casts to null and reaches the DAL as a null key, just as the
                // parameterless overload does.
                param = (ProcessParameters)parameters;

                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedPrincipalBrokerBranchContact = this.CreateDALInstance();

                //  Call DAL to retrieve detail data
                return IDEMasterDetailDALExtendedPrincipalBrokerBranchContact.GetDetailData(param);

            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedPrincipalBrokerBranchContact = null;
            }
        }

        /// <summary>
        /// Sends the DAL a null key like GetDetailData(null) would, but does not touch param, which
        /// keeps its previous value.
        /// </summary>
        public DataSet GetDetailData()
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedPrincipalBrokerBranchContact = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedPrincipalBrokerBranchContact = this.CreateDALInstance();

                //  Call DAL to retrieve detail data
                return IDEMasterDetailDALExtendedPrincipalBrokerBranchContact.GetDetailData(null);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedPrincipalBrokerBranchContact = null;
            }
        }

        /// <summary>
        /// Returns one master row selected by the ProcessParameters argument.
        /// </summary>
        public DataRow GetMasterRow(object parameters)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedPrincipalBrokerBranchContact = null;
            try
            {
                // Same cast rule as in GetDetailData: an argument of another type fails here. The
                // field is replaced even if the DAL call later throws.
                param = (ProcessParameters)parameters;
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedPrincipalBrokerBranchContact = this.CreateDALInstance();

                //  Call DAL to retrieve master row
                return IDEMasterDetailDALExtendedPrincipalBrokerBranchContact.GetMasterRow(param);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedPrincipalBrokerBranchContact = null;
            }
        }

        /// <summary>
        /// Gets a blank master row from a new DAL by passing a null key; nothing is kept between
        /// calls.
        /// </summary>
        public DataRow GetMasterRow()
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedPrincipalBrokerBranchContact = null;
            DataTable dataTbl = null;
            DataRow dataRw = null;
            try
            {
                if (dataRw == null)
                {
                    //  Create instance of DALFactory and interface
                    IDEMasterDetailDALExtendedPrincipalBrokerBranchContact = this.CreateDALInstance();

                    //  Call DAL to retrieve master
                    dataRw = IDEMasterDetailDALExtendedPrincipalBrokerBranchContact.GetMasterRow(null);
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
                IDEMasterDetailDALExtendedPrincipalBrokerBranchContact = null;
            }
        }


        /// <summary>
        /// Saves the master row and its contact set in one DAL call and returns the DAL's flag. No
        /// validation runs at this level.
        /// </summary>
        public bool SaveMasterDetail(DataRow currentRow, DataSet branchContactData)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedPrincipalBrokerBranchContact = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedPrincipalBrokerBranchContact = this.CreateDALInstance();                

                return IDEMasterDetailDALExtendedPrincipalBrokerBranchContact.SaveMasterDetail(currentRow, branchContactData);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedPrincipalBrokerBranchContact = null;
            }
        }        

        /// <summary>
        /// sortColumn goes to the DAL untouched; this method needs no ProcessParameters.
        /// </summary>
        public DataTable GetMasterKeyData(string sortColumn)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedPrincipalBrokerBranchContact = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedPrincipalBrokerBranchContact = this.CreateDALInstance();

                //  Call DAL to retrieve master key data
                return IDEMasterDetailDALExtendedPrincipalBrokerBranchContact.GetMasterKeyData(sortColumn);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedPrincipalBrokerBranchContact = null;
            }
        }
        
        /// <summary>
        /// Deletes by branID as received, without the ProcessParameters cast that the read methods
        /// use.
        /// </summary>
        public bool DeleteMasterDetail(object branID)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedPrincipalBrokerBranchContact = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedPrincipalBrokerBranchContact = this.CreateDALInstance();

                //  Call DAL to delete master detail
                return IDEMasterDetailDALExtendedPrincipalBrokerBranchContact.DeleteMasterDetail(branID);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedPrincipalBrokerBranchContact = null;
            }
        }
      
        /// <summary>
        /// Each call makes a new factory over the stored DataLib and returns the DAL registered for
        /// PrincipalBrokerBranchContact. The factory itself is not kept.
        /// </summary>
        private IDEMasterDetailDALExtended CreateDALInstance()
        {
            IDEMasterDetailDALExtended iDEMasterDetailDALExt = null;
            MFDEMasterDetailDALFactory mfDEMasterDetailDALFact = null;
            
            try
            {
                mfDEMasterDetailDALFact = new MFDEMasterDetailDALFactory(dataLib);
                iDEMasterDetailDALExt = mfDEMasterDetailDALFact.GetDEMasterDetailDALExtended(MFDEMasterDetail.PrincipalBrokerBranchContact);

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
