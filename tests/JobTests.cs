/*
 * Runs the business-logic classes through their jobs against a database that TestDatabase.Create
 * makes for each case. The classes are built by reflection from the InlineData type with the
 * DataLib, and their methods are called by name through TestDatabase.Call, so one theory covers
 * classes whose method signatures differ. FindMethod decides whether a class offers listing or
 * deleting, and those checks run only where it does. The first theory saves a master row with one
 * detail row and reads it back. The second stores rows through a record type's data-access
 * component and reads them through a read-only class. CountDetailRows is the shared check for
 * both.
 */
using System;
using System.Data;
using Bralerio.Shared;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.Report;
using Bralerio.Shared.VMGold.MF;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Xunit;

namespace Bralerio.AppServices.BusinessLogic.Tests
{
    /// <summary>
    /// The job of each of the 36 business-logic classes, run against an in-memory database.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// A new row saved with one detail row, then listed, loaded, its details read and deleted,
        /// as far as the class offers those calls. Classes with no master table key their reads and
        /// deletes by the detail value; the branch contact classes read by ProcessParameters.
        /// </summary>
        [Theory]
        [InlineData(typeof(AMCBL), "AMCID", "AMCName", "AMCBranch", "BranName", "Fort", false)]
        [InlineData(typeof(AMCBranchContactBL), "BranID", "BranName", "AMCBranchContact", "ContName", "R. Iyer", true)]
        [InlineData(typeof(ApplicationAcknowledgementBL), "ApplicationACKID", "AckNo", "ApplicationAckDetail", "ApplicationNo", "APP-1", false)]
        [InlineData(typeof(BrokeragePayableProcessBL), null, null, "BrokPayable", "StatementNo", "ST-1", false)]
        [InlineData(typeof(BrokeragePayableRatesBL), "BrokRateID", "RateName", "BrokPayableRateDetail", "Rate", 0.5, false)]
        [InlineData(typeof(BrokeragePaymentPlanBL), "PaymentPlanID", "PlanName", "BrokPaymentPlanDetail", "InstalmentNo", 1, false)]
        [InlineData(typeof(BrokerageRectificationBL), null, null, "BrokPayable", "StatementNo", "ST-2", false)]
        [InlineData(typeof(BrokerageUpdaPaymDetaBL), "PayTermID", "TermName", "BrokPayableTermsDetail", "PaymentDays", 30, false)]
        [InlineData(typeof(CommissionBLMI), "CommissionID", "CommName", "CommissionDetail", "PolicyYear", 1, false)]
        [InlineData(typeof(FamilyHistoryBLMI), "HistKey", "MembName", "FamilyHistoryDetail", "Relation", "Father", false)]
        [InlineData(typeof(FundBL), "FundID", "FundName", "TransactionDateData", "IsSIP", 1, false)]
        [InlineData(typeof(ImportTransactionFileStructureBLMI), "StruID", "StruName", "ImportTranFileStructureDetail", "FieldName", "PolicyNo", false)]
        [InlineData(typeof(IncentiveCompPayablesBL), "IncentiveCompPayaID", "PayaName", "IncentiveCompPayableDetail", "Amount", 1200.0, false)]
        [InlineData(typeof(IncentiveCompetitionsBL), "IncentiveCompetitionsID", "CompName", "IncentiveCompetitionDetail", "Incentive", 2500.0, false)]
        [InlineData(typeof(InsurerBLMI), "InsuID", "InsuName", "InsurerBranch", "BranName", "Chennai", false)]
        [InlineData(typeof(InsurerBranchBLMI), "BranID", "BranName", "InsurerBranchContact", "ContName", "S. Rao", false)]
        [InlineData(typeof(MedicalHistoryBLMI), "HistKey", "MembName", "MedicalHistoryDetail", "Ailment", "Asthma", false)]
        [InlineData(typeof(PrincipalBrokerBL), "PrinBrokID", "PrinBrokName", "PrincipalBrokerBranch", "BranName", "Pune", false)]
        [InlineData(typeof(PrincipalBrokerBranchContactBL), "BranID", "BranName", "PrincipalBrokerBranchContact", "ContName", "A. Shah", true)]
        [InlineData(typeof(PrincipalBrokerImportStructureBL), "PrincipalBrokerImportID", "StruName", "PrincipalBrokerImportDetail", "FieldName", "Folio", false)]
        [InlineData(typeof(ProductBLMI), "ProdID", "ProdName", "ProductDetail", "Term", 20, false)]
        [InlineData(typeof(ProductCashFlowBLMI), "CashFlowID", "CashFlowName", "ProductCashFlowDetail", "PolicyYear", 3, false)]
        [InlineData(typeof(RegistrarBL), "RegistrarID", "RegistrarName", "RegistrarBranch", "BranName", "Hyderabad", false)]
        [InlineData(typeof(RegistrarBranchContactBL), "BranID", "BranName", "RegistrarBranchContact", "ContName", "K. Das", false)]
        [InlineData(typeof(SIPBL), "SIPID", "SIPRefNo", "SIPCheque", "ChequeNo", "100234", false)]
        [InlineData(typeof(SaleChanMappBL), "SaleChanID", "SaleChanName", "SaleChanMapp", "SubBrokerID", 7, false)]
        [InlineData(typeof(StockImportStructureBL), "StockImportID", "StruName", "StockImportStructureDetail", "FieldName", "ISIN", false)]
        [InlineData(typeof(SubBrokLoginManagBL), null, null, "SubBrokLogin", "LoginName", "agent7", false)]
        [InlineData(typeof(SubBrokerBL), "SubBrokerID", "SubBrokerName", "SubBrokerDetail", "Address", "MG Road", false)]
        [InlineData(typeof(TrailPayableBL), "TrailPayableID", "Remarks", "TrailPayableDetail", "Amount", 410.5, false)]
        [InlineData(typeof(TrailReceivableBL), "TrailReceivableID", "Remarks", "TrailReceivableDetail", "Amount", 820.25, false)]
        [InlineData(typeof(UpfrontPayableBL), "UpfrontPayableID", "Remarks", "UpfrontPayableDetail", "Amount", 150.0, false)]
        [InlineData(typeof(UpfrontReceivableBL), "UpfrontReceivableID", "Remarks", "UpfrontReceivableDetail", "Amount", 300.0, false)]
        public void SavesListsLoadsReadsDetailsAndDeletes(Type businessLogicType, string masterKey, string masterColumn,
                                                           string detailTableName, string detailColumn, object detailValue, bool readsByParameters)
        {
            // Each case makes its own DataLib, and the counts of exactly one row below rest on it
            // holding no rows of this class yet.
            DataLib dataLib = TestDatabase.Create();
            // The class must have a constructor that takes the DataLib alone.
            object businessLogic = Activator.CreateInstance(businessLogicType, dataLib);
            // Built from the class name, so each case writes its own value, for example "Test
            // AMCBL".
            string masterValue = "Test " + businessLogicType.Name;
            DataRow masterRow = null;
            DataSet detailData = null;
            DataTable detailTable = null;
            DataTable masterList = null;
            object key = null;
            object readKey = null;

            // A null masterKey marks BrokeragePayableProcessBL, BrokerageRectificationBL and
            // SubBrokLoginManagBL. For these masterRow stays null and only the detail row is
            // saved.
            if (masterKey != null)
            {
                // A null key asks for a blank row, so the key column must still be DBNull until
                // the save fills it.
                masterRow = (DataRow)TestDatabase.Call(businessLogic, "GetMasterRow", (object)null);
                Assert.Equal(DBNull.Value, masterRow[masterKey]);
                masterRow[masterColumn] = masterValue;
                if (businessLogicType == typeof(SIPBL))
                {
                    // SIPBL works out NextSIPDate from these on save.
                    masterRow["FundID"] = 1;
                    masterRow["StarDate"] = new DateTime(2026, 1, 10);
                    masterRow["Frequency"] = "M";
                }
            }
            // A null key gives the detail tables for a new entry.
            detailData = (DataSet)TestDatabase.Call(businessLogic, "GetDetailData", (object)null);
            detailTable = detailData.Tables[detailTableName];
            // FundBL hands out its 31 padded day rows; the other classes hand out an empty table.
            if (detailTable.Rows.Count == 0)
            {
                // Only detailColumn is set on the new row; its other columns keep what NewRow
                // gives them.
                detailTable.Rows.Add(detailTable.NewRow());
            }
            // For FundBL this sets IsSIP on the first padded day row instead of on an added row.
            detailTable.Rows[0][detailColumn] = detailValue;

            // The save must write the new key back into masterRow, because the key is read from
            // that same row afterwards.
            Assert.True((bool)TestDatabase.Call(businessLogic, "SaveMasterDetail", masterRow, detailData));

            // Classes without a master row are keyed by a one-entry DBParameters of the detail
            // column and value, for example StatementNo = "ST-1".
            key = masterRow == null ? Parameters(detailColumn, detailValue) : masterRow[masterKey];
            readKey = key;
            // Only AMCBranchContactBL and PrincipalBrokerBranchContactBL read this way, with the
            // key wrapped as BranID = key. The delete below still gets the bare key.
            if (readsByParameters)
            {
                readKey = new ProcessParameters();
                ((ProcessParameters)readKey).Add(masterKey, key);
            }
            // The 1 asks for a GetMasterKeyData taking one argument; classes without it skip the
            // list check.
            if (TestDatabase.FindMethod(businessLogicType, "GetMasterKeyData", 1) != null)
            {
                // The list is asked for by the key column name. It should hold only the row saved
                // above, carrying masterValue.
                masterList = (DataTable)TestDatabase.Call(businessLogic, "GetMasterKeyData", masterKey);
                Assert.Equal(1, masterList.Rows.Count);
                Assert.Equal(masterValue, masterList.Rows[0][masterColumn]);
            }
            if (masterRow != null)
            {
                // A DBNull here would mean the save never wrote the generated key into masterRow.
                Assert.NotEqual(DBNull.Value, key);
                Assert.Equal(masterValue, ((DataRow)TestDatabase.Call(businessLogic, "GetMasterRow", readKey))[masterColumn]);
            }
            // Finding the value once shows that the detail row was stored under the master's key.
            Assert.Equal(1, CountDetailRows(businessLogic, readKey, detailTableName, detailColumn, detailValue));

            // Classes with no one-argument DeleteMasterDetail stop after the reads.
            if (TestDatabase.FindMethod(businessLogicType, "DeleteMasterDetail", 1) != null)
            {
                // Delete gets the bare key, or the detail DBParameters where there is no master
                // table.
                Assert.True((bool)TestDatabase.Call(businessLogic, "DeleteMasterDetail", key));
                Assert.Equal(0, CountDetailRows(businessLogic, readKey, detailTableName, detailColumn, detailValue));
                if (masterRow != null)
                {
                    // Once deleted, GetMasterRow for the key gives null, not a blank row.
                    Assert.Null(TestDatabase.Call(businessLogic, "GetMasterRow", readKey));
                }
            }
        }

        /// <summary>
        /// The read-only classes read the rows that their record type's data-access component
        /// stored.
        /// </summary>
        [Theory]
        [InlineData(typeof(BrokerageOutstandingBL), MFDEMasterDetail.BrokerageOutstandingEntry, "BrokPayable", "StatementNo", "ST-7")]
        [InlineData(typeof(BrokeragePayableStatementBL), MFDEMasterDetail.BrokPayableStatementUpdation, "BrokPayable", "StatementNo", "ST-8")]
        [InlineData(typeof(SubBrokCateEligBL), MFDEMasterDetail.SubBrokerCategoryEligibility, "SubBrokCateElig", "Category", "Gold")]
        public void ReadOnlyClassesReadStoredRows(Type businessLogicType, MFDEMasterDetail recordType, string detailTableName,
                                                  string detailColumn, string detailValue)
        {
            DataLib dataLib = TestDatabase.Create();
            // Rows are stored through the record type's own data-access component, since the
            // read-only classes are given no save here.
            IDEMasterDetailDAL dal = new MFDEMasterDetailDALFactory(dataLib).GetDEMasterDetailDAL(recordType);
            // A null key gives empty detail tables with the columns the save expects.
            DataSet storedData = dal.GetDetailData(null);
            DataRow storedRow = storedData.Tables[detailTableName].NewRow();

            storedRow[detailColumn] = detailValue;
            storedData.Tables[detailTableName].Rows.Add(storedRow);
            // The null master stores the detail row on its own.
            Assert.True(dal.SaveMasterDetail(null, storedData));

            // The read-only class shares the DataLib, so it sees the stored row. It reads by the
            // column and value.
            Assert.Equal(1, CountDetailRows(Activator.CreateInstance(businessLogicType, dataLib), Parameters(detailColumn, detailValue),
                                            detailTableName, detailColumn, detailValue));
        }

        /// <summary>
        /// Builds the one-entry column-to-value form that the data access matches on.
        /// </summary>
        private static DBParameters Parameters(string column, object value)
        {
            DBParameters parameters = new DBParameters();
            parameters.Add(column, value);
            return parameters;
        }

        /// <summary>
        /// Counts the detail rows that hold detailValue. The key is whatever this class's
        /// GetDetailData takes: a bare key, DBParameters or ProcessParameters.
        /// </summary>
        private static int CountDetailRows(object businessLogic, object key, string detailTableName, string detailColumn, object detailValue)
        {
            DataSet detailData = (DataSet)TestDatabase.Call(businessLogic, "GetDetailData", key);
            int count = 0;

            foreach (DataRow detailRow in detailData.Tables[detailTableName].Rows)
            {
                // Compared as strings because the types can differ. DataLib reads an INTEGER
                // column as long, so int 1 and long 1 are unequal as objects, yet both give "1".
                if (Convert.ToString(detailRow[detailColumn]) == Convert.ToString(detailValue))
                {
                    count++;
                }
            }
            return count;
        }
    }
}
