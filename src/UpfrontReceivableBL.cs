/*
 * Forwards reads, saves and deletes of upfront receivable master and detail data to a
 * master-detail data-access object. Each public method gets a new data-access object from
 * CreateDALInstance, which hands the DataLib given to the constructor to a factory. The only state
 * shared between calls is that DataLib. Errors from the factory or the data-access object are
 * rethrown unchanged; the finally blocks only clear local references. A save runs only after the
 * data-access object's own validation has been called on the master row.
 */
using System;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF.CommonLib;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF {
    public class UpfrontReceivableBL {
        /// <summary>
        /// Set once by the constructor and passed to every factory built here; it is not checked
        /// for null in this class.
        /// </summary>
        private DataLib dataLib = null;

        public UpfrontReceivableBL(DataLib dataLibrary) {
            this.dataLib = dataLibrary;
        }

        /// <summary>
        /// The sort column is passed through unchanged; any checking of it is left to the
        /// data-access object.
        /// </summary>
        public DataTable GetMasterKeyData(String sortColumn) {
            Bralerio.AppServices.DataAccess.IDAL.VMGold.IDEMasterDetailDAL dal = null;

            try {
                dal = this.CreateDALInstance();
                return dal.GetMasterKeyData(sortColumn);
            } catch {
                throw;
            } finally {
                dal = null;
            }
        }

        public DataRow GetMasterRow(Object upfrontReceivableID) {
            Bralerio.AppServices.DataAccess.IDAL.VMGold.IDEMasterDetailDAL dal = null;

            try {
                dal = this.CreateDALInstance();
                return dal.GetMasterRow(upfrontReceivableID);
            } catch {
                throw;
            } finally {
                dal = null;
            }
        }

        public DataRow GetMasterRow() {
            Bralerio.AppServices.DataAccess.IDAL.VMGold.IDEMasterDetailDAL dal = null;

            try {
                dal = this.CreateDALInstance();
                // Passing null to the DAL asks for a master row with no ID.
                return dal.GetMasterRow(null);
            } catch {
                throw;
            } finally {
                dal = null;
            }
        }

        public DataSet GetDetailData(Object upfrontReceivableID) {
            Bralerio.AppServices.DataAccess.IDAL.VMGold.IDEMasterDetailDAL dal = null;

            try {
                dal = this.CreateDALInstance();
                return dal.GetDetailData(upfrontReceivableID);
            } catch {
                throw;
            } finally {
                dal = null;
            }
        }

        /// <summary>
        /// Like the parameterless GetMasterRow, this asks the data-access object for detail data
        /// with a null ID.
        /// </summary>
        public DataSet GetDetailData() {
            Bralerio.AppServices.DataAccess.IDAL.VMGold.IDEMasterDetailDAL dal = null;

            try {
                dal = this.CreateDALInstance();
                return dal.GetDetailData(null);
            } catch {
                throw;
            } finally {
                dal = null;
            }
        }

        /// <summary>
        /// Only the master row is validated; the detail DataSet goes straight to the save call.
        /// </summary>
        public Boolean SaveMasterDetail(DataRow upfrontReceivableRow, DataSet upfrontReceivableData) {
            Bralerio.AppServices.DataAccess.IDAL.VMGold.IDEMasterDetailDAL dal = null;

            try {
                dal = this.CreateDALInstance();
                // Validation runs before the save, so if ValidateMasterDetail throws or returns
                // true, SaveMasterDetail is never reached and nothing is written.
                if (dal.ValidateMasterDetail(upfrontReceivableRow)) {
                    // A true validation result is returned as false, so a false return can come
                    // from either a rejected row or the data-access object's own save result.
                    return false;
                }
                return dal.SaveMasterDetail(upfrontReceivableRow, upfrontReceivableData);
            } catch {
                throw;
            } finally {
                dal = null;
            }
        }

        /// <summary>
        /// The ID is forwarded as given, with no null check here.
        /// </summary>
        public Boolean DeleteMasterDetail(Object upfrontReceivableID) {
            Bralerio.AppServices.DataAccess.IDAL.VMGold.IDEMasterDetailDAL dal = null;

            try {
                dal = this.CreateDALInstance();
                return dal.DeleteMasterDetail(upfrontReceivableID);
            } catch {
                throw;
            } finally {
                dal = null;
            }
        }

        /// <summary>
        /// Builds a new factory on every call and caches nothing, so each public method call works
        /// with its own data-access object.
        /// </summary>
        private Bralerio.AppServices.DataAccess.IDAL.VMGold.IDEMasterDetailDAL CreateDALInstance() {
            Bralerio.AppServices.DataAccess.IDAL.VMGold.IDEMasterDetailDAL dalInstance = null;
            Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF.MFDEMasterDetailDALFactory dalFactory = null;

            try {
                dalFactory = new Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF.MFDEMasterDetailDALFactory(this.dataLib);
                // The UpfrontReceivable value selects the variant of the shared master-detail
                // data-access object that the factory returns.
                dalInstance = dalFactory.GetDEMasterDetailDALExtended(MFDEMasterDetail.UpfrontReceivable);
                return dalInstance;
            } catch {
                throw;
            } finally {
                dalFactory = null;
            }
        }
    }
}
