/*
 * Forwards sale channel mapping reads, saves and deletes to the DAL that
 * MFDEMasterDetailDALFactory returns for SaleChanMapp, creating a new DAL instance on every call.
 * That DAL is held through IDEMasterDetailDAL, so only members of that interface are reachable
 * here. Arguments and results pass through unchanged.
 */
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.Shared.VMGold.MF;
using System.Data;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    public class SaleChanMappBL
    {
        private DataLib dataLib = null;

        public SaleChanMappBL(DataLib dataLibrary)
        {
            dataLib = dataLibrary;
        }

        public DataRow GetMasterRow(object objpara)
        {
            IDEMasterDetailDAL IDAL = null;
            try
            {
                IDAL = CreateDALInstance();
                return IDAL.GetMasterRow(objpara);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDAL = null;
            }
        }

        /// <summary>
        /// Saves the row and its dataset in one DAL call, with no validation here, and returns the
        /// DAL's flag.
        /// </summary>
        public bool SaveMasterDetail(DataRow saleChanRow, DataSet SaleChanData)
        {
            IDEMasterDetailDAL IDAL = null;
            try
            {
                IDAL = CreateDALInstance();
                return IDAL.SaveMasterDetail(saleChanRow,SaleChanData);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDAL = null;
            }
        }

        /// <summary>
        /// The factory's result is stored in an IDEMasterDetailDAL variable, so callers of this
        /// method see only the base interface's members.
        /// </summary>
        private IDEMasterDetailDAL CreateDALInstance()
        {
            IDEMasterDetailDAL iDEMasterDetailDALExt = null;
            MFDEMasterDetailDALFactory mfDEMasterDetailDALFact = null;

            try
            {
                mfDEMasterDetailDALFact = new MFDEMasterDetailDALFactory(dataLib);
                iDEMasterDetailDALExt = mfDEMasterDetailDALFact.GetDEMasterDetailDALExtended(MFDEMasterDetail.SaleChanMapp);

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

        /// <summary>
        /// objpara goes straight to the DAL delete, and the DAL's flag is returned.
        /// </summary>
        public bool DeleteMasterDetail(object objpara)
        {
            IDEMasterDetailDAL IDAL = null;
            try
            {
                IDAL = CreateDALInstance();
                return IDAL.DeleteMasterDetail(objpara);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDAL = null;
            }
        }

        /// <summary>
        /// dbParams is passed through uncast, and the DAL's DataSet is returned as is.
        /// </summary>
        public DataSet GetDetailData(object dbParams)
        {
            IDEMasterDetailDAL IDAL = null;
            try
            {
                IDAL = CreateDALInstance();
                return IDAL.GetDetailData(dbParams);
            }
            catch
            {
                throw;
            }
            finally
            {
                IDAL = null;
            }
        }
    }
}
