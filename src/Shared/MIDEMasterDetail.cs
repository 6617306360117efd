namespace Bralerio.Shared.VMGold.MF
{
    /// <summary>
    /// The insurance record types whose data-access component MIDEMasterDetailDALFactory hands
    /// out.
    /// </summary>
    public enum MIDEMasterDetail
    {
        CommissionEntry,
        FamilyHistoryMI,
        ImportTransactionFileStructureMI,
        InsurerBranchMI,
        InsurerMI,
        MIProduct,
        MIProductCashFlow,
        MedicalHistoryMI
    }
}
