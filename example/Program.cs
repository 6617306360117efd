using System;
using System.Data;
using System.IO;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;

namespace Bralerio.AppServices.BusinessLogic.Example
{
    /// <summary>
    /// A caller of the library: saves a fund whose SIP days are the 5th and the 20th and a monthly
    /// SIP on it, then prints the fund list and the SIP's next date.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Works on the database file named by the first argument, backoffice.db when none is
        /// given.
        /// </summary>
        /// <param name="args">The database file</param>
        public static void Main(string[] args)
        {
            DataLib dataLib = null;
            FundBL fundBL = null;
            SIPBL sipBL = null;
            DataRow fundRow = null;
            DataSet dateData = null;
            DataRow sipRow = null;

            try
            {
                dataLib = new DataLib("Data Source=" + (args.Length > 0 ? args[0] : "backoffice.db"));
                dataLib.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")), null);

                fundBL = new FundBL(dataLib);
                fundRow = fundBL.GetMasterRow();
                fundRow["FundName"] = "Bluechip Growth Fund";
                dateData = fundBL.GetDetailData();
                foreach (DataRow dateRow in dateData.Tables["TransactionDateData"].Select("DateOfMont IN (5, 20)"))
                {
                    dateRow["IsSIP"] = 1;
                }
                fundBL.SaveMasterDetail(fundRow, dateData);

                sipBL = new SIPBL(dataLib);
                sipRow = sipBL.GetMasterRow();
                sipRow["SIPRefNo"] = "SIP-" + fundRow["FundID"];
                sipRow["FundID"] = fundRow["FundID"];
                sipRow["StarDate"] = DateTime.Today;
                sipRow["Frequency"] = "M";
                sipRow["Amount"] = 5000;
                sipBL.SaveMasterDetail(sipRow, sipBL.GetDetailData());

                Console.WriteLine("Funds:");
                foreach (DataRow listRow in fundBL.GetMasterKeyData("FundID").Rows)
                {
                    Console.WriteLine("  " + listRow["FundID"] + "  " + listRow["FundName"]);
                }
                Console.WriteLine("SIP " + sipRow["SIPRefNo"] + " started " + DateTime.Today.ToString("yyyy-MM-dd") + ", NextSIPDate " +
                                  ((DateTime)sipBL.GetMasterRow(sipRow["SIPID"])["NextSIPDate"]).ToString("yyyy-MM-dd"));
            }
            catch
            {
                throw;
            }
            finally
            {
                dataLib = null;
                fundBL = null;
                sipBL = null;
                fundRow = null;
                dateData = null;
                sipRow = null;
            }
        }
    }
}
