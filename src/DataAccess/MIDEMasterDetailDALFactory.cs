/*
 * Maps each insurance record type to a new DEMasterDetailDAL over the DataLib passed with that
 * call. It uses the same table, key, unique-column and link-column scheme as
 * MFDEMasterDetailDALFactory. It keeps no field, so components from different calls can work on
 * different DataLibs.
 */
using System;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MF;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;

namespace Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF
{
    /// <summary>
    /// Hands out the data-access component of an insurance record type, set up with that record
    /// type's tables as MFDEMasterDetailDALFactory does.
    /// </summary>
    public class MIDEMasterDetailDALFactory
    {
        /// <summary>
        /// Returns the data-access component of the record type, working on the given data
        /// library.
        /// </summary>
        /// <param name="dataLib">DataLib</param>
        /// <param name="recordType">The record type</param>
        public IDEMasterDetailDALExtended GetDEMasterDetailDALExtended(DataLib dataLib, MIDEMasterDetail recordType)
        {
            switch (recordType)
            {
                case MIDEMasterDetail.CommissionEntry:
                    return new DEMasterDetailDAL(dataLib, "Commission", "CommissionID", "CommName", "CommissionDetail", "CommDetailID", "CommissionID");
                // Family history and medical history have no unique column, so
                // ValidateMasterDetail always returns false for them. Their detail rows link back
                // through HistKey.
                case MIDEMasterDetail.FamilyHistoryMI:
                    return new DEMasterDetailDAL(dataLib, "FamilyHistory", "HistKey", null, "FamilyHistoryDetail", "HistDetailID", "HistKey");
                case MIDEMasterDetail.ImportTransactionFileStructureMI:
                    return new DEMasterDetailDAL(dataLib, "ImportTranFileStructure", "StruID", "StruName", "ImportTranFileStructureDetail", "StruDetailID", "StruID");
                case MIDEMasterDetail.InsurerMI:
                    return new DEMasterDetailDAL(dataLib, "Insurer", "InsuID", "InsuName", "InsurerBranch", "BranID", "InsuID");
                // InsurerBranch is the detail table of InsurerMI and the master table here, so
                // branch rows saved under either record type are the same rows.
                case MIDEMasterDetail.InsurerBranchMI:
                    return new DEMasterDetailDAL(dataLib, "InsurerBranch", "BranID", "BranName", "InsurerBranchContact", "ContID", "BranID");
                case MIDEMasterDetail.MIProduct:
                    return new DEMasterDetailDAL(dataLib, "Product", "ProdID", "ProdName", "ProductDetail", "ProdDetailID", "ProdID");
                case MIDEMasterDetail.MIProductCashFlow:
                    return new DEMasterDetailDAL(dataLib, "ProductCashFlow", "CashFlowID", "CashFlowName", "ProductCashFlowDetail", "CashFlowDetailID", "CashFlowID");
                case MIDEMasterDetail.MedicalHistoryMI:
                    return new DEMasterDetailDAL(dataLib, "MedicalHistory", "HistKey", null, "MedicalHistoryDetail", "HistDetailID", "HistKey");
                // Unlisted values throw. This factory has no base-interface getter, so a caller
                // that wants IDEMasterDetailDAL uses this result directly.
                default:
                    throw new ArgumentOutOfRangeException("recordType");
            }
        }
    }
}
