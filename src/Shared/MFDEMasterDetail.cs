/*
 * Lists the mutual-fund record types. The tests hand one of these members to
 * MFDEMasterDetailDALFactory.GetDEMasterDetailDAL to get that record type's data-access component,
 * and then save and read rows through it directly. The shown tests use BrokerageOutstandingEntry,
 * BrokPayableStatementUpdation and SubBrokerCategoryEligibility this way.
 */
namespace Bralerio.Shared.VMGold.MF
{
    /// <summary>
    /// The mutual-fund record types whose data-access component MFDEMasterDetailDALFactory hands
    /// out.
    /// </summary>
    public enum MFDEMasterDetail
    {
        AMCEntry,
        ApplicationAcknowledgementEntry,
        BranchDSAEntry,
        BrokPayableProcessEntry,
        BrokPayableRatesEntry,
        BrokPayableRectifyEntry,
        BrokPayableStatementUpdation,
        BrokPaymentPlanInputsEntry,
        BrokerageOutstandingEntry,
        BrokeragePayableTermsEntry,
        FundMF,
        IncentiveCompPayablesMF,
        IncentiveCompetitionsMF,
        InvoicingPrincipalBrokerStructure,
        PrincipalBroker,
        PrincipalBrokerBranchContact,
        Registrar,
        RegistrarBranchContact,
        SIP,
        SaleChanMapp,
        StockImportStructure,
        SubBrokLoginManag,
        SubBroker,
        SubBrokerCategoryEligibility,
        TrailPayable,
        TrailReceivable,
        UpfrontPayable,
        UpfrontReceivable
    }
}
