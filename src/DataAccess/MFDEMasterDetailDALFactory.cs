/*
 * Maps each mutual-fund record type to a new DEMasterDetailDAL built over the factory's one
 * DataLib, passing the table, key, unique-column and link-column names that all its generated SQL
 * is built from. A null master table gives a detail-only component: saves insert added rows with
 * no link value, and reads and deletes filter on the link column. A null link column makes the
 * detail key serve as the link. A null unique column makes ValidateMasterDetail return false. Each
 * call builds a fresh component, so nothing is kept between calls beyond the shared DataLib.
 */
using System;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MF;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;

namespace Bralerio.AppServices.DataAccess.DALFactory.VMGold.MF
{
    /// <summary>
    /// Hands out the data-access component of a mutual-fund record type, set up with that record
    /// type's tables: master table, key and unique column, then detail table, key and link column
    /// (null where there is none).
    /// </summary>
    public class MFDEMasterDetailDALFactory
    {
        /// <summary>
        /// Every component this factory hands out keeps this same DataLib, so their saves and
        /// deletes begin, commit and roll back transactions on one object.
        /// </summary>
        private DataLib dataLib = null;

        /// <summary>
        /// The components that this factory hands out work on the given data library.
        /// </summary>
        /// <param name="dataLibrary">DataLib</param>
        public MFDEMasterDetailDALFactory(DataLib dataLibrary)
        {
            dataLib = dataLibrary;
        }

        /// <summary>
        /// Returns the data-access component of the record type.
        /// </summary>
        /// <param name="recordType">The record type</param>
        public IDEMasterDetailDALExtended GetDEMasterDetailDALExtended(MFDEMasterDetail recordType)
        {
            // Each case returns a new instance, so a caller that needs one component for several
            // calls must hold on to it.
            switch (recordType)
            {
                // AMC rows are keyed by AMCID, kept unique by AMCName, and own AMCBranch rows
                // linked through AMCID. AMCBranch is also the master table of BranchDSAEntry, so
                // the same branch rows are reached from either record type.
                case MFDEMasterDetail.AMCEntry:
                    return new DEMasterDetailDAL(dataLib, "AMC", "AMCID", "AMCName", "AMCBranch", "BranID", "AMCID");
                case MFDEMasterDetail.BranchDSAEntry:
                    return new DEMasterDetailDAL(dataLib, "AMCBranch", "BranID", "BranName", "AMCBranchContact", "ContID", "BranID");
                case MFDEMasterDetail.ApplicationAcknowledgementEntry:
                    return new DEMasterDetailDAL(dataLib, "ApplicationAck", "ApplicationACKID", "AckNo", "ApplicationAckDetail", "AckDetailID", "ApplicationACKID");
                // The four brokerage-payable record types share one detail-only component over
                // BrokPayable. With no master and no link column, GetDetailData and
                // DeleteMasterDetail filter on BrokPayableID itself, and added rows are inserted
                // with no link value.
                case MFDEMasterDetail.BrokPayableProcessEntry:
                case MFDEMasterDetail.BrokPayableRectifyEntry:
                case MFDEMasterDetail.BrokPayableStatementUpdation:
                case MFDEMasterDetail.BrokerageOutstandingEntry:
                    return new DEMasterDetailDAL(dataLib, null, null, null, "BrokPayable", "BrokPayableID", null);
                case MFDEMasterDetail.BrokPayableRatesEntry:
                    return new DEMasterDetailDAL(dataLib, "BrokPayableRate", "BrokRateID", "RateName", "BrokPayableRateDetail", "RateDetailID", "BrokRateID");
                case MFDEMasterDetail.BrokPaymentPlanInputsEntry:
                    return new DEMasterDetailDAL(dataLib, "BrokPaymentPlan", "PaymentPlanID", "PlanName", "BrokPaymentPlanDetail", "PlanDetailID", "PaymentPlanID");
                case MFDEMasterDetail.BrokeragePayableTermsEntry:
                    return new DEMasterDetailDAL(dataLib, "BrokPayableTerms", "PayTermID", "TermName", "BrokPayableTermsDetail", "TermDetailID", "PayTermID");
                // A fund's days are TransactionDateData rows linked by FundID.
                // CommonLibBL.GetSIPNextDate reads them through this case to find the fund's SIP
                // days.
                case MFDEMasterDetail.FundMF:
                    return new DEMasterDetailDAL(dataLib, "Fund", "FundID", "FundName", "TransactionDateData", "TranDateID", "FundID");
                case MFDEMasterDetail.IncentiveCompetitionsMF:
                    return new DEMasterDetailDAL(dataLib, "IncentiveCompetition", "IncentiveCompetitionsID", "CompName", "IncentiveCompetitionDetail", "CompDetailID", "IncentiveCompetitionsID");
                case MFDEMasterDetail.IncentiveCompPayablesMF:
                    return new DEMasterDetailDAL(dataLib, "IncentiveCompPayable", "IncentiveCompPayaID", "PayaName", "IncentiveCompPayableDetail", "PayaDetailID", "IncentiveCompPayaID");
                case MFDEMasterDetail.InvoicingPrincipalBrokerStructure:
                    return new DEMasterDetailDAL(dataLib, "PrincipalBrokerImport", "PrincipalBrokerImportID", "StruName", "PrincipalBrokerImportDetail", "ImportDetailID", "PrincipalBrokerImportID");
                case MFDEMasterDetail.PrincipalBroker:
                    return new DEMasterDetailDAL(dataLib, "PrincipalBroker", "PrinBrokID", "PrinBrokName", "PrincipalBrokerBranch", "BranID", "PrinBrokID");
                case MFDEMasterDetail.PrincipalBrokerBranchContact:
                    return new DEMasterDetailDAL(dataLib, "PrincipalBrokerBranch", "BranID", "BranName", "PrincipalBrokerBranchContact", "ContID", "BranID");
                case MFDEMasterDetail.Registrar:
                    return new DEMasterDetailDAL(dataLib, "Registrar", "RegistrarID", "RegistrarName", "RegistrarBranch", "BranID", "RegistrarID");
                case MFDEMasterDetail.RegistrarBranchContact:
                    return new DEMasterDetailDAL(dataLib, "RegistrarBranch", "BranID", "BranName", "RegistrarBranchContact", "ContID", "BranID");
                // SIPRefNo is the unique column, so ValidateMasterDetail flags a SIP whose
                // reference number is already stored under another SIPID.
                case MFDEMasterDetail.SIP:
                    return new DEMasterDetailDAL(dataLib, "SIP", "SIPID", "SIPRefNo", "SIPCheque", "ChequeID", "SIPID");
                case MFDEMasterDetail.SaleChanMapp:
                    return new DEMasterDetailDAL(dataLib, "SaleChan", "SaleChanID", "SaleChanName", "SaleChanMapp", "MappID", "SaleChanID");
                case MFDEMasterDetail.StockImportStructure:
                    return new DEMasterDetailDAL(dataLib, "StockImportStructure", "StockImportID", "StruName", "StockImportStructureDetail", "StruDetailID", "StockImportID");
                // This component is detail-only but linked by SaleChanID: GetDetailData(5) reads,
                // and DeleteMasterDetail(5) deletes, the SubBrokLogin rows whose SaleChanID is 5.
                // Saving inserts added rows with whatever SaleChanID they already hold.
                case MFDEMasterDetail.SubBrokLoginManag:
                    return new DEMasterDetailDAL(dataLib, null, null, null, "SubBrokLogin", "LoginID", "SaleChanID");
                case MFDEMasterDetail.SubBroker:
                    return new DEMasterDetailDAL(dataLib, "SubBroker", "SubBrokerID", "SubBrokerName", "SubBrokerDetail", "SubBrokerDetailID", "SubBrokerID");
                // Rows are grouped by WEFDate rather than by an ID, so a date key reads or deletes
                // every eligibility row with that date.
                case MFDEMasterDetail.SubBrokerCategoryEligibility:
                    return new DEMasterDetailDAL(dataLib, null, null, null, "SubBrokCateElig", "CateEligID", "WEFDate");
                // The four trail and upfront cases have no unique column, so ValidateMasterDetail
                // always returns false for them.
                case MFDEMasterDetail.TrailPayable:
                    return new DEMasterDetailDAL(dataLib, "TrailPayable", "TrailPayableID", null, "TrailPayableDetail", "TrailPayableDetailID", "TrailPayableID");
                case MFDEMasterDetail.TrailReceivable:
                    return new DEMasterDetailDAL(dataLib, "TrailReceivable", "TrailReceivableID", null, "TrailReceivableDetail", "TrailReceivableDetailID", "TrailReceivableID");
                case MFDEMasterDetail.UpfrontPayable:
                    return new DEMasterDetailDAL(dataLib, "UpfrontPayable", "UpfrontPayableID", null, "UpfrontPayableDetail", "UpfrontPayableDetailID", "UpfrontPayableID");
                case MFDEMasterDetail.UpfrontReceivable:
                    return new DEMasterDetailDAL(dataLib, "UpfrontReceivable", "UpfrontReceivableID", null, "UpfrontReceivableDetail", "UpfrontReceivableDetailID", "UpfrontReceivableID");
                // Any value not listed, including an undefined value cast from an integer, throws
                // rather than returning null.
                default:
                    throw new ArgumentOutOfRangeException("recordType");
            }
        }

        /// <summary>
        /// Returns the data-access component of the record type, as its base interface.
        /// </summary>
        /// <param name="recordType">The record type</param>
        public IDEMasterDetailDAL GetDEMasterDetailDAL(MFDEMasterDetail recordType)
        {
            // Returns the same kind of new component, typed so that GetLookUpViewData is not
            // exposed.
            return GetDEMasterDetailDALExtended(recordType);
        }
    }
}
