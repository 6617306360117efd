using System;
using System.Data;
using Bralerio.Shared;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Xunit;

namespace Bralerio.AppServices.BusinessLogic.Tests
{
    /// <summary>
    /// Methods that once ended in a fixed value and now reach the store.
    /// </summary>
    public class ForwardingTests
    {
        /// <summary>
        /// The parameterless GetMasterRow and GetDetailData give a new entry a blank row and empty
        /// detail tables.
        /// </summary>
        [Theory]
        [InlineData(typeof(AMCBL), "AMCID", "AMCBranch")]
        [InlineData(typeof(AMCBranchContactBL), "BranID", "AMCBranchContact")]
        [InlineData(typeof(RegistrarBL), "RegistrarID", "RegistrarBranch")]
        [InlineData(typeof(RegistrarBranchContactBL), "BranID", "RegistrarBranchContact")]
        public void NewEntryGetsBlankRowAndEmptyDetailTables(Type businessLogicType, string masterKey, string detailTableName)
        {
            object businessLogic = Activator.CreateInstance(businessLogicType, TestDatabase.Create());
            DataRow masterRow = (DataRow)TestDatabase.Call(businessLogic, "GetMasterRow");
            DataSet detailData = (DataSet)TestDatabase.Call(businessLogic, "GetDetailData");

            Assert.Equal(DBNull.Value, masterRow[masterKey]);
            Assert.Equal(0, detailData.Tables[detailTableName].Rows.Count);
        }

        /// <summary>
        /// UpfrontPayableBL's lookup view holds the stored rows that match the parameters.
        /// </summary>
        [Fact]
        public void UpfrontPayableLookUpViewHoldsMatchingRows()
        {
            UpfrontPayableBL upfrontPayableBL = new UpfrontPayableBL(TestDatabase.Create());
            DBParameters parameters = new DBParameters();
            DataRow payableRow = null;
            DataSet lookUpData = null;

            foreach (string remarks in new string[] { "November", "December" })
            {
                payableRow = upfrontPayableBL.GetMasterRow();
                payableRow["Remarks"] = remarks;
                Assert.True(upfrontPayableBL.SaveMasterDetail(payableRow, upfrontPayableBL.GetDetailData()));
            }
            parameters.Add("Remarks", "December");
            lookUpData = upfrontPayableBL.GetLookUpViewData(parameters);

            Assert.Equal(1, lookUpData.Tables["UpfrontPayable"].Rows.Count);
            Assert.Equal(payableRow["UpfrontPayableID"], lookUpData.Tables["UpfrontPayable"].Rows[0]["UpfrontPayableID"]);
        }
    }
}
