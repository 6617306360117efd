using System;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.Report;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Xunit;

namespace Bralerio.AppServices.BusinessLogic.Tests
{
    /// <summary>
    /// The rules that the jobs rest on: fund days, SIP dates, duplicates, and what a save stores.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// FundBL pads the days of the month to 1..31, keeps a stored day's flags and adds the
        /// "TransactionData" copy.
        /// </summary>
        [Fact]
        public void FundDaysArePaddedKeepingStoredFlags()
        {
            FundBL fundBL = new FundBL(TestDatabase.Create());
            DataRow fundRow = fundBL.GetMasterRow();
            DataSet dateData = fundBL.GetDetailData();
            DataTable dateTable = dateData.Tables["TransactionDateData"];

            Assert.Equal(31, dateTable.Rows.Count);
            Assert.Equal(31, dateData.Tables["TransactionData"].Rows.Count);
            fundRow["FundName"] = "Bluechip Fund";
            foreach (DataRow dateRow in dateTable.Select("DateOfMont <> 5"))
            {
                dateRow.Delete();
            }
            dateTable.Rows[0]["IsSWP"] = 1;
            Assert.True(fundBL.SaveMasterDetail(fundRow, dateData));

            dateData = fundBL.GetDetailData(fundRow["FundID"]);
            dateTable = dateData.Tables["TransactionDateData"];
            Assert.Equal(31, dateTable.Rows.Count);
            Assert.Equal(31, dateData.Tables["TransactionData"].Rows.Count);
            Assert.Single(dateTable.Select("TranDateID IS NOT NULL AND DateOfMont = 5 AND IsSWP = 1"));
            Assert.Equal(30, dateTable.Select("TranDateID IS NULL AND IsSWP = 0").Length);
        }

        /// <summary>
        /// SIPBL stores as NextSIPDate the start date stepped one instalment and then forward to the
        /// fund's next SIP day (days 5 and 20 here), or the stepped date where the fund marks none.
        /// </summary>
        [Theory]
        [InlineData('M', true, "2026-01-10", "2026-02-20")]
        [InlineData('Q', true, "2026-01-25", "2026-05-05")]
        [InlineData('M', false, "2026-01-10", "2026-02-10")]
        public void SipNextDateFollowsFrequencyAndFundSipDays(char frequency, bool fundHasSipDays, string startDate, string nextDate)
        {
            DataLib dataLib = TestDatabase.Create();
            SIPBL sipBL = new SIPBL(dataLib);
            DataRow sipRow = NewSip(dataLib, fundHasSipDays, sipBL, frequency, DateTime.Parse(startDate));

            Assert.True(sipBL.SaveMasterDetail(sipRow, sipBL.GetDetailData()));

            Assert.Equal(DateTime.Parse(nextDate), sipBL.GetMasterRow(sipRow["SIPID"])["NextSIPDate"]);
        }

        /// <summary>
        /// A frequency other than 'M' or 'Q' is refused and no SIP is stored.
        /// </summary>
        [Fact]
        public void SipWithUnknownFrequencyIsRefused()
        {
            DataLib dataLib = TestDatabase.Create();
            SIPBL sipBL = new SIPBL(dataLib);
            DataRow sipRow = NewSip(dataLib, true, sipBL, 'W', new DateTime(2026, 1, 10));

            Assert.Throws<ArgumentException>(() => sipBL.SaveMasterDetail(sipRow, sipBL.GetDetailData()));

            Assert.Equal(0, sipBL.GetMasterKeyData("SIPID").Rows.Count);
        }

        /// <summary>
        /// SIPBL finds a duplicate in a new SIP whose SIPRefNo a stored SIP has, and none in the
        /// stored SIP itself; the duplicate is refused with false and not stored.
        /// </summary>
        [Fact]
        public void SipWithStoredRefNoIsADuplicate()
        {
            DataLib dataLib = TestDatabase.Create();
            SIPBL sipBL = new SIPBL(dataLib);
            DataRow storedRow = NewSip(dataLib, true, sipBL, 'M', new DateTime(2026, 1, 10));
            DataRow duplicateRow = null;

            Assert.True(sipBL.SaveMasterDetail(storedRow, sipBL.GetDetailData()));
            duplicateRow = NewSip(dataLib, false, sipBL, 'Q', new DateTime(2026, 2, 1));

            Assert.False(sipBL.ValidateMasterDetail(storedRow));
            Assert.True(sipBL.ValidateMasterDetail(duplicateRow));
            Assert.False(sipBL.SaveMasterDetail(duplicateRow, sipBL.GetDetailData()));
            Assert.Equal(1, sipBL.GetMasterKeyData("SIPID").Rows.Count);
        }

        /// <summary>
        /// A second new row with a stored row's unique name is refused with false and not stored;
        /// the stored row itself saves again.
        /// </summary>
        [Theory]
        [InlineData(typeof(CommissionBLMI), "CommName")]
        [InlineData(typeof(InsurerBLMI), "InsuName")]
        [InlineData(typeof(ImportTransactionFileStructureBLMI), "StruName")]
        [InlineData(typeof(ProductCashFlowBLMI), "CashFlowName")]
        [InlineData(typeof(PrincipalBrokerImportStructureBL), "StruName")]
        [InlineData(typeof(ProductBLMI), "ProdName")]
        [InlineData(typeof(SubBrokerBL), "SubBrokerName")]
        [InlineData(typeof(BrokeragePaymentPlanBL), "PlanName")]
        [InlineData(typeof(BrokerageUpdaPaymDetaBL), "TermName")]
        [InlineData(typeof(StockImportStructureBL), "StruName")]
        public void DuplicateIsRefused(Type businessLogicType, string uniqueColumn)
        {
            object businessLogic = Activator.CreateInstance(businessLogicType, TestDatabase.Create());
            DataRow firstRow = (DataRow)TestDatabase.Call(businessLogic, "GetMasterRow");
            DataRow secondRow = null;

            firstRow[uniqueColumn] = "Endowment";
            Assert.True((bool)TestDatabase.Call(businessLogic, "SaveMasterDetail", firstRow, TestDatabase.Call(businessLogic, "GetDetailData")));
            secondRow = (DataRow)TestDatabase.Call(businessLogic, "GetMasterRow");
            secondRow[uniqueColumn] = "Endowment";

            Assert.False((bool)TestDatabase.Call(businessLogic, "SaveMasterDetail", secondRow, TestDatabase.Call(businessLogic, "GetDetailData")));
            Assert.True((bool)TestDatabase.Call(businessLogic, "SaveMasterDetail", firstRow, TestDatabase.Call(businessLogic, "GetDetailData")));
            Assert.Equal(1, ((DataTable)TestDatabase.Call(businessLogic, "GetMasterKeyData", uniqueColumn)).Rows.Count);
        }

        /// <summary>
        /// A save whose detail row can't be stored throws and stores nothing, the master row
        /// included, which keeps its DBNull key.
        /// </summary>
        [Fact]
        public void SaveThatFailsPartWayStoresNothing()
        {
            ApplicationAcknowledgementBL acknowledgementBL = new ApplicationAcknowledgementBL(TestDatabase.Create());
            DataRow acknowledgementRow = acknowledgementBL.GetMasterRow();
            DataSet detailData = acknowledgementBL.GetDetailData();

            acknowledgementRow["AckNo"] = "ACK-9";
            detailData.Tables["ApplicationAckDetail"].Columns.Add("NoSuchColumn");
            detailData.Tables["ApplicationAckDetail"].Rows.Add(detailData.Tables["ApplicationAckDetail"].NewRow());

            Assert.ThrowsAny<Exception>(() => acknowledgementBL.SaveMasterDetail(acknowledgementRow, detailData));

            Assert.Equal(DBNull.Value, acknowledgementRow["ApplicationACKID"]);
            Assert.Equal(0, acknowledgementBL.GetMasterKeyData("AckNo").Rows.Count);
        }

        /// <summary>
        /// A save of a stored row updates it, updates its modified detail rows and deletes its
        /// deleted ones.
        /// </summary>
        [Fact]
        public void SaveUpdatesModifiedAndDeletesDeletedDetailRows()
        {
            ApplicationAcknowledgementBL acknowledgementBL = new ApplicationAcknowledgementBL(TestDatabase.Create());
            DataRow acknowledgementRow = acknowledgementBL.GetMasterRow();
            DataSet detailData = acknowledgementBL.GetDetailData();
            DataTable detailTable = detailData.Tables["ApplicationAckDetail"];

            acknowledgementRow["AckNo"] = "ACK-1";
            detailTable.Rows.Add(null, null, "APP-1", 100.0);
            detailTable.Rows.Add(null, null, "APP-2", 200.0);
            Assert.True(acknowledgementBL.SaveMasterDetail(acknowledgementRow, detailData));

            acknowledgementRow = acknowledgementBL.GetMasterRow(acknowledgementRow["ApplicationACKID"]);
            acknowledgementRow["AckNo"] = "ACK-1A";
            detailData = acknowledgementBL.GetDetailData(acknowledgementRow["ApplicationACKID"]);
            detailTable = detailData.Tables["ApplicationAckDetail"];
            detailTable.Select("ApplicationNo = 'APP-1'")[0]["Amount"] = 150.0;
            detailTable.Select("ApplicationNo = 'APP-2'")[0].Delete();
            Assert.True(acknowledgementBL.SaveMasterDetail(acknowledgementRow, detailData));

            detailTable = acknowledgementBL.GetDetailData(acknowledgementRow["ApplicationACKID"]).Tables["ApplicationAckDetail"];
            Assert.Equal(1, detailTable.Rows.Count);
            Assert.Equal(150.0, detailTable.Rows[0]["Amount"]);
            Assert.Equal("ACK-1A", acknowledgementBL.GetMasterRow(acknowledgementRow["ApplicationACKID"])["AckNo"]);
        }

        /// <summary>
        /// A branch saved as a fund house's detail is the branch that AMCBranchContactBL loads by
        /// ProcessParameters.
        /// </summary>
        [Fact]
        public void BranchSavedWithFundHouseLoadsAsBranchContactMaster()
        {
            DataLib dataLib = TestDatabase.Create();
            AMCBL amcBL = new AMCBL(dataLib);
            DataRow amcRow = amcBL.GetMasterRow(null);
            DataSet branchData = amcBL.GetDetailData(null);
            ProcessParameters parameters = new ProcessParameters();
            DataRow branchRow = null;

            amcRow["AMCName"] = "Horizon AMC";
            branchRow = branchData.Tables["AMCBranch"].Rows.Add(null, null, "Fort", "Mumbai");
            Assert.True(amcBL.SaveMasterDetail(amcRow, branchData));

            parameters.Add("BranID", branchRow["BranID"]);
            branchRow = new AMCBranchContactBL(dataLib).GetMasterRow(parameters);
            Assert.Equal("Fort", branchRow["BranName"]);
            Assert.Equal(amcRow["AMCID"], branchRow["AMCID"]);
        }

        private static DataRow NewSip(DataLib dataLib, bool fundHasSipDays, SIPBL sipBL, char frequency, DateTime startDate)
        {
            FundBL fundBL = new FundBL(dataLib);
            DataRow fundRow = fundBL.GetMasterRow();
            DataSet dateData = fundBL.GetDetailData();
            DataRow sipRow = sipBL.GetMasterRow();

            fundRow["FundName"] = "Midcap Fund";
            if (fundHasSipDays)
            {
                dateData.Tables["TransactionDateData"].Select("DateOfMont = 5")[0]["IsSIP"] = 1;
                dateData.Tables["TransactionDateData"].Select("DateOfMont = 20")[0]["IsSIP"] = 1;
            }
            fundBL.SaveMasterDetail(fundRow, dateData);
            sipRow["SIPRefNo"] = "SIP-1";
            sipRow["FundID"] = fundRow["FundID"];
            sipRow["StarDate"] = startDate;
            sipRow["Frequency"] = frequency.ToString();
            return sipRow;
        }
    }
}
