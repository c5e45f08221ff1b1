/*
 * Describes one job with its subdivision, staff, buyer, site, contract, tax, date, lot, warranty,
 * plan, realtor, customer and accounting fields. Every member is an auto-property, so the class
 * neither checks nor derives anything. Dates are nullable DateTime and stay null when unset, while
 * the int, double and bool fields fall back to 0 or false.
 */
using System;

namespace Galnetra.WebApi.Shared.Resources
{
    public class JobResource : LinkableResource
    {
        /// <summary>
        /// JobNumber shares its name and string type with JobEstimateResource.JobNumber; no code
        /// here links the two types.
        /// </summary>
        public string JobNumber { get; set; }

        /// <summary>
        /// SubdivisionId and SubdivisionName, like DivisionId and DivisionName further down, are
        /// stored side by side, and nothing checks that a name fits its id.
        /// </summary>
        public int SubdivisionId { get; set; }

        public string SubdivisionName { get; set; }

        /// <summary>
        /// Staff fields hold plain strings; ProjectManagerUserId, FieldSupervisorUserId,
        /// SupervisorUserId and EstimatorUserId further down are separate properties that nothing
        /// keeps in step with them.
        /// </summary>
        public string FieldSupervisor { get; set; }

        public string JobDescription { get; set; }

        public string JobType { get; set; }

        public string Estimator { get; set; }

        public string Supervisor { get; set; }

        public string ProjectManager { get; set; }

        public string SalesContact { get; set; }

        public string UserContact1 { get; set; }

        public string UserContact2 { get; set; }

        /// <summary>
        /// Buyer contact and address fields are free strings; phone, fax, email and postcode values
        /// are not parsed or format-checked here.
        /// </summary>
        public string BuyerName { get; set; }

        public string BuyerAddress1 { get; set; }

        public string BuyerAddress2 { get; set; }

        public string BuyerCity { get; set; }

        public string BuyerState { get; set; }

        public string BuyerPostCode { get; set; }

        public string BuyerPhone1 { get; set; }

        public string BuyerPhone2 { get; set; }

        public string BuyerFax { get; set; }

        public string BuyerMobile { get; set; }

        public string BuyerEmail { get; set; }

        public string BuyerContact { get; set; }

        public string JobAddress1 { get; set; }

        public string JobAddress2 { get; set; }

        public string JobCity { get; set; }

        public string JobState { get; set; }

        public string JobPostCode { get; set; }

        public string JobCounty { get; set; }

        public string ModelName { get; set; }

        public string UbdMap { get; set; }

        public string MapReference { get; set; }

        public string NearestCrossStreet { get; set; }

        public double ContractAmount { get; set; }

        public string ScopeOfWork1 { get; set; }

        public string ScopeOfWork2 { get; set; }

        public string ScopeOfWork3 { get; set; }

        public string ArchitectName { get; set; }

        public string ArchitectPhone { get; set; }

        public string EngineerName { get; set; }

        public string EngineerPhone { get; set; }

        /// <summary>
        /// UserJobClass1 through UserJobClass16 are sixteen numbered free-text slots with no names
        /// or rules attached in this class.
        /// </summary>
        public string UserJobClass1 { get; set; }

        public string UserJobClass2 { get; set; }
        
        public string UserJobClass3 { get; set; }
        
        public string UserJobClass4 { get; set; }

        public string UserJobClass5 { get; set; }

        public string UserJobClass6 { get; set; }

        public string UserJobClass7 { get; set; }

        public string UserJobClass8 { get; set; }

        public string UserJobClass9 { get; set; }
        
        public string UserJobClass10 { get; set; }

        public string UserJobClass11 { get; set; }

        public string UserJobClass12 { get; set; }

        public string UserJobClass13 { get; set; }

        public string UserJobClass14 { get; set; }

        public string UserJobClass15 { get; set; }

        public string UserJobClass16 { get; set; }

        public string Heading1 { get; set; }

        public string Heading2 { get; set; }

        public string Heading3 { get; set; }

        /// <summary>
        /// There are six tax group strings, one each for labor, material, subcontract, equipment,
        /// other and overhead, beside the TaxExempt flag; no code here applies TaxExempt to them.
        /// </summary>
        public string TaxGroupLabor { get; set; }

        public string TaxGroupMaterial { get; set; }

        public string TaxGroupSubcontract { get; set; }

        public string TaxGroupEquipment { get; set; }

        public string TaxGroupOther { get; set; }

        public string TaxGroupOverhead { get; set; }
        
        public bool TaxExempt { get; set; }

        /// <summary>
        /// JobSize is an int and JobUnit a separate string, the same pair of types
        /// JobEstimateResource uses.
        /// </summary>
        public int JobSize { get; set; }

        public string JobUnit { get; set; }

        /// <summary>
        /// StartDate, CompletionDate and ClosingDate are nullable, so null means not set, and no
        /// order between them is enforced.
        /// </summary>
        public DateTime? StartDate { get; set; }

        public DateTime? CompletionDate { get; set; }

        public DateTime? ClosingDate { get; set; }

        public string JobNotes { get; set; }

        public string Document { get; set; }

        public int ExpectedDuration { get; set; }

        public string DurationUnit { get; set; }

        /// <summary>
        /// UserJobDate1 through UserJobDate12 are twelve nullable free date slots.
        /// </summary>
        public DateTime? UserJobDate1 { get; set; }

        public DateTime? UserJobDate2 { get; set; }

        public DateTime? UserJobDate3 { get; set; }

        public DateTime? UserJobDate4 { get; set; }

        public DateTime? UserJobDate5 { get; set; }

        public DateTime? UserJobDate6 { get; set; }

        public DateTime? UserJobDate7 { get; set; }

        public DateTime? UserJobDate8 { get; set; }

        public DateTime? UserJobDate9 { get; set; }

        public DateTime? UserJobDate10 { get; set; }

        public DateTime? UserJobDate11 { get; set; }

        public DateTime? UserJobDate12 { get; set; }

        /// <summary>
        /// Lot identity is split over block, section and number strings, with LotSize and
        /// LotPremium as doubles.
        /// </summary>
        public string LotBlockCode { get; set; }

        public string LotSectionCode { get; set; }

        public string LotNumber { get; set; }
        
        public double LotSize { get; set; }

        public double LotPremium { get; set; }

        public string JobLegalDescription { get; set; }

        /// <summary>
        /// LotAvailability, CurrentPhase and LotStatus are bare ints; LotStatusName further down is
        /// a separate string that nothing here derives from LotStatus.
        /// </summary>
        public int LotAvailability { get; set; }

        public int CurrentPhase { get; set; }
        
        public int LotStatus { get; set; }

        public string LotSwing { get; set; }

        public bool OriginalEstimateFinalized { get; set; }

        public bool JobClosed { get; set; }

        public string SupervisorEmail { get; set; }

        public bool EmailSupervisorPOs { get; set; }

        public string WorkDays { get; set; }
        
        public string ProjectName { get; set; }

        public string IgBusinessRule { get; set; }

        public string AcntJobNumber { get; set; }

        public string ProjectManagerUserId { get; set; }

        public string FieldSupervisorUserId { get; set; }

        public string SupervisorUserId { get; set; }

        public string EstimatorUserId { get; set; }

        public DateTime? WarrantyStartDate { get; set; }

        public DateTime? WarrantyEndDate { get; set; }

        /// <summary>
        /// DivisionId and PhaseReleaseId are ints, and PhaseSeq is another int with no tie to
        /// CurrentPhase above.
        /// </summary>
        public int DivisionId { get; set; }

        public string DivisionName { get; set; }

        public int PhaseReleaseId { get; set; }

        public int PhaseSeq { get; set; }

        public string LotStatusName { get; set; }

        public string LotUnit { get; set; }

        public string PlanCode { get; set; }

        public string PlanDescription { get; set; }

        public string Permit { get; set; }

        public string ElevationCode { get; set; }

        public string SeriesCode { get; set; }

        public string RealtorName { get; set; }

        public string RealtorCompany { get; set; }

        /// <summary>
        /// CustomerId, AcntDbId and the two accounting code strings are independent values; none is
        /// looked up or checked here.
        /// </summary>
        public int CustomerId { get; set; }

        public string AccountingCustomerCode { get; set; }

        public int AcntDbId { get; set; }

        public string AcntCompanyCode { get; set; }

        public string ETag { get; set; }
    }
}
