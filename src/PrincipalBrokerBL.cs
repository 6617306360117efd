/*
 * Passes principal broker master rows, detail sets, key lists, saves and deletes to a data access
 * object that MFDEMasterDetailDALFactory returns for the PrincipalBroker key. The only state kept
 * is the DataLib handed to the constructor, and every DAL instance created here shares it. Each
 * public method builds a new factory and DAL through CreateDALInstance, makes one DAL call and
 * returns the result unchanged. Exceptions are rethrown with their stack intact. The finally
 * blocks only clear local references, so no call leaves anything behind for the next.
 */
using System;
using System.Data;

using Bralerio.Shared.Report.CommonLibrary;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MF;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;



namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    public class PrincipalBrokerBL
    {
        /// <summary>
        /// Set once by the constructor and never reassigned here; if it is null, that null is
        /// passed on to the factory as is.
        /// </summary>
        private DataLib dataLib = null;

        public PrincipalBrokerBL(DataLib dataLibrary)
        {
            dataLib = dataLibrary;
        }

        /// <summary>
        /// Asks the DAL for the detail DataSet of one principal broker. The key is passed through
        /// untyped, so its expected type is whatever the PrincipalBroker DAL accepts.
        /// </summary>
        public DataSet GetDetailData(object prinBrokID)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedPrincipalBroker = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedPrincipalBroker = this.CreateDALInstance();

                //  Call DAL to retrieve detail data
                return IDEMasterDetailDALExtendedPrincipalBroker.GetDetailData(prinBrokID);

            }
            catch
            {
                // A bare throw rethrows the same exception with its original stack, and the catch
                // adds no handling, so DAL errors reach the caller unchanged.
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedPrincipalBroker = null;
            }
        }

        /// <summary>
        /// Same as calling GetDetailData(null): the DAL receives a null key and its result is
        /// returned as is.
        /// </summary>
        public DataSet GetDetailData()
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedPrincipalBroker = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedPrincipalBroker = this.CreateDALInstance();

                //  Call DAL to retrieve detail data
                return IDEMasterDetailDALExtendedPrincipalBroker.GetDetailData(null);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedPrincipalBroker = null;
            }
        }

        /// <summary>
        /// Returns the broker's master row as the DAL builds it for the given key, using a DAL
        /// instance created for this call alone.
        /// </summary>
        public DataRow GetMasterRow(object prinBrokID)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedPrincipalBroker = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedPrincipalBroker = this.CreateDALInstance();

                //  Call DAL to retrieve master row
                return IDEMasterDetailDALExtendedPrincipalBroker.GetMasterRow(prinBrokID);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedPrincipalBroker = null;
            }
        }

        /// <summary>
        /// Gets a blank master row by calling a freshly created DAL with a null key. Nothing is
        /// cached between calls, so each call goes back to the DAL.
        /// </summary>
        public DataRow GetMasterRow()
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedPrincipalBroker = null;
            DataTable dataTbl = null;
            DataRow dataRw = null;
            try
            {
                if (dataRw == null)
                {
                    //  Create instance of DALFactory and interface
                    IDEMasterDetailDALExtendedPrincipalBroker = this.CreateDALInstance();

                    //  Call DAL to retrieve master
                    dataRw = IDEMasterDetailDALExtendedPrincipalBroker.GetMasterRow(null);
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
                IDEMasterDetailDALExtendedPrincipalBroker = null;
            }
        }


        /// <summary>
        /// Hands the broker row and its detail set to the DAL save in one call and returns the
        /// DAL's success flag.
        /// </summary>
        public bool SaveMasterDetail(DataRow prinBrokerRow, DataSet prinBrokerDetailData)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedPrincipalBroker = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedPrincipalBroker = this.CreateDALInstance();                

                // A DBNull PrinBrokID marks a record not yet stored, but new and existing rows
                // reach the same DAL save, so any insert-versus-update handling happens in the
                // DAL. If the row's table has no PrinBrokID column, the indexer throws before the
                // DAL is called.
                if (prinBrokerRow["PrinBrokID"] == System.DBNull.Value) //Insert record
                {
                   return IDEMasterDetailDALExtendedPrincipalBroker.SaveMasterDetail(prinBrokerRow, prinBrokerDetailData);
                }
                else
                    return IDEMasterDetailDALExtendedPrincipalBroker.SaveMasterDetail(prinBrokerRow, prinBrokerDetailData);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedPrincipalBroker = null;
            }
        }        
       
        /// <summary>
        /// sortColumn is passed to the DAL untouched, and the DAL's key table is returned.
        /// </summary>
        public DataTable GetMasterKeyData(string sortColumn)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedPrincipalBroker = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedPrincipalBroker = this.CreateDALInstance();

                //  Call DAL to retrieve master key data
                return IDEMasterDetailDALExtendedPrincipalBroker.GetMasterKeyData(sortColumn);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedPrincipalBroker = null;
            }
        }

        /// <summary>
        /// Passes prinBrokID to the DAL's DeleteMasterDetail and returns its flag.
        /// </summary>
        public bool DeleteMasterDetail(object prinBrokID)
        {
            IDEMasterDetailDALExtended IDEMasterDetailDALExtendedPrincipalBroker = null;
            try
            {
                //  Create instance of DALFactory and interface
                IDEMasterDetailDALExtendedPrincipalBroker = this.CreateDALInstance();

                //  Call DAL to delete master detail
                return IDEMasterDetailDALExtendedPrincipalBroker.DeleteMasterDetail(prinBrokID);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDEMasterDetailDALExtendedPrincipalBroker = null;
            }
        }

        /// <summary>
        /// Builds a new factory over the shared DataLib and asks it for the PrincipalBroker DAL.
        /// The factory reference is dropped in finally, and the returned DAL serves the calling
        /// method for one operation only.
        /// </summary>
        private IDEMasterDetailDALExtended CreateDALInstance()
        {
            IDEMasterDetailDALExtended iDEMasterDetailDALExt = null;
            MFDEMasterDetailDALFactory mfDEMasterDetailDALFact = null;
            
            try
            {
                mfDEMasterDetailDALFact = new MFDEMasterDetailDALFactory(dataLib);
                iDEMasterDetailDALExt = mfDEMasterDetailDALFact.GetDEMasterDetailDALExtended(MFDEMasterDetail.PrincipalBroker);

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
