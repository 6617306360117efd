using System;
using System.Data;

using Bralerio.Shared;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.DataAccess;
using Bralerio.AppServices.DataAccess.IDAL;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.Shared.VMGold.MF;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Business object for SIP master and detail records. Each call gets a fresh SIP data-access
    /// object from the factory, and all storage work goes through it.
    /// </summary>
    public class SIPBL
    {
        /// <summary>
        /// The data access object
        /// </summary>
        DataLib dataLib = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataLibrary"> DataLib </param>
        public SIPBL(DataLib dataLibrary)
        {
            // The DataLib is kept and handed to every factory and CommonLibBL created later, so
            // all calls share it.
            dataLib = dataLibrary;
        }

        public bool ValidateMasterDetail(DataRow masterDetail)
        {
            IDEMasterDetailDALExtended dal = null;

            try
            {
                dal = CreateDALInstance();

                // True when another stored SIP has this SIP's SIPRefNo.
                return dal.ValidateMasterDetail(masterDetail);
            }
            catch
            {
                throw;
            }
            finally
            {
                dal = null;
            }
        }

        /// <summary>
        /// Get detail data
        /// </summary>
        /// <param name="SIPID">object</param>
        /// <returns>DataSet</returns>
        public DataSet GetDetailData(object SIPID)
        {
            // Declared outside the try so the finally block can clear it whether or not the call
            // throws.
            IDEMasterDetailDALExtended dal = null;

            try
            {
                dal = CreateDALInstance();

                return dal.GetDetailData(SIPID);
            }
            catch
            {
                // A bare throw rethrows with the original stack trace intact.
                throw;
            }
            finally
            {
                // Only the local reference is cleared. The data-access object is not disposed
                // here.
                dal = null;
            }
        }

        /// <summary>
        /// Get detail data
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetDetailData()
        {
            IDEMasterDetailDALExtended dal = null;

            try
            {
                dal = CreateDALInstance();

                // A null id is passed on as is. What comes back for a null id is decided by the
                // data-access object.
                return dal.GetDetailData(null);
            }
            catch
            {
                throw;
            }
            finally
            {
                dal = null;
            }
        }

        /// <summary>
        /// method to get master row
        /// </summary>
        /// <param name="SIPID"> SIP unique id for which data to be fetched </param>
        /// <returns> DataRow </returns>
        public DataRow GetMasterRow(object SIPID)
        {
            IDEMasterDetailDALExtended dal = null;

            try
            {
                dal = CreateDALInstance();

                return dal.GetMasterRow(SIPID);
            }
            catch
            {
                throw;
            }
            finally
            {
                dal = null;
            }
        }

        /// <summary>
        /// method to get master row
        /// </summary>
        /// <returns> DataRow </returns>
        public DataRow GetMasterRow()
        {
            // sipRow starts as null, so the first branch runs and the data-access object
            // is asked for a master row with a null id.
            DataTable tableData = null;
            DataRow sipRow = null;

            IDEMasterDetailDALExtended dal = null;

            try
            {
                if (sipRow == null)
                {
                    dal = CreateDALInstance();

                    sipRow = dal.GetMasterRow(null);
                }
                else
                {
                    // A new row from the same table keeps that table's columns and constraints.
                    tableData = sipRow.Table;

                    sipRow = tableData.NewRow();
                }

                return sipRow;
            }
            catch
            {
                throw;
            }
            finally
            {
                dal = null;
            }
        }

        /// <summary>
        /// Delete method for the SIP
        /// </summary>
        /// <param name="SIPID">SIP unique id</param>
        /// <returns>boolean</returns>
        public bool DeleteMasterDetail(object SIPID)
        {
            IDEMasterDetailDALExtended dal = null;

            try
            {
                dal = CreateDALInstance();

                // The id is passed through unchecked. The returned flag is the data-access
                // object's own result.
                return dal.DeleteMasterDetail(SIPID);
            }
            catch
            {
                throw;
            }
            finally
            {
                dal = null;
            }
        }

        /// <summary>
        /// method to save master detail
        /// </summary>
        /// <param name="SIPRow"> DataRow </param>
        /// <param name="chequeDetailsData"> DataSet </param>
        /// <returns> bool </returns>
        public bool SaveMasterDetail(DataRow SIPRow, DataSet chequeDetailsData)
        {
            IDEMasterDetailDALExtended dal = null;
            CommonLibBL commonLib = null;
            
            // Declared outside the try, but only read inside it.
            int FundID = 0;

            try
            {
                // The column name is "StarDate" as written. A DBNull or unparseable value throws
                // before anything is saved.
                DateTime startDate = Convert.ToDateTime(SIPRow["StarDate"]);
                // DBNull throws InvalidCastException, and a non-numeric value throws
                // FormatException.
                FundID = Convert.ToInt32(SIPRow["FundID"]);
                // Convert.ToChar on a string throws unless the string is exactly one character
                // long.
                char Frequency = Convert.ToChar(SIPRow["Frequency"]);

                commonLib = new CommonLibBL(dataLib);
                // Created before validation so the same data-access object validates and saves.
                dal = CreateDALInstance();
                // Runs before the next date is computed and written, so if validation throws or
                // finds a duplicate (false is returned), the caller's row is left unchanged.
                if (dal.ValidateMasterDetail(SIPRow))
                {
                    return false;
                }
                // The next SIP date is derived from the fund, start date and frequency, then
                // replaces the local start date.
                startDate=commonLib.GetSIPNextDate(FundID, startDate, Frequency);

                // This writes into the caller's row, so the caller sees NextSIPDate even if the
                // save below fails.
                SIPRow["NextSIPDate"] = startDate;  

                return dal.SaveMasterDetail(SIPRow, chequeDetailsData);
            }
            catch
            {
                throw;
            }
            finally
            {
                dal = null;
                commonLib = null;
            }
        }

        /// <summary>
        /// Get master key data
        /// </summary>
        /// <param name="sortColumn">Column to sort by</param>
        /// <returns>DataTable</returns>
        public DataTable GetMasterKeyData(string sortColumn)
        {
            IDEMasterDetailDALExtended dal = null;

            try
            {
                dal = CreateDALInstance();

                // The sort column goes straight to the data-access object. No check is made here.
                return dal.GetMasterKeyData(sortColumn);
            }
            catch
            {
                throw;
            }
            finally
            {
                dal = null;
            }
        }

        /// <summary>
        /// This method returns Lookup view data in the form of DataSet for the passed parameters
        /// </summary>
        /// <param name="parameters">Parameters of the lookup</param>
        /// <returns>DataSet</returns>
        public DataSet GetLookUpViewData(DBParameters parameters)
        {
            IDEMasterDetailDALExtended dal = null;

            try
            {
                dal = CreateDALInstance();

                return dal.GetLookUpViewData(parameters);
            }
            catch
            {
                throw;
            }
            finally
            {
                dal = null;
            }
        }

        /// <summary>
        /// method to create DAL instance object
        /// </summary>
        /// <returns>IDEMasterDetailDALExtended</returns>
        private IDEMasterDetailDALExtended CreateDALInstance()
        {
            // Builds the SIP data-access object. Every public method calls this, so each call gets
            // its own instance.
            IDEMasterDetailDALExtended dal = null;

            MFDEMasterDetailDALFactory factoryInstance = null;

            try
            {
                factoryInstance = new MFDEMasterDetailDALFactory(dataLib);

                // The MFDEMasterDetail value chooses which record type the factory serves.
                dal = factoryInstance.GetDEMasterDetailDALExtended(MFDEMasterDetail.SIP);

                return dal;
            }
            catch
            {
                throw;
            }
            finally
            {
                factoryInstance = null;
            }
        }

    }
}
