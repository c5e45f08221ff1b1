/*
 * Describes a takeoff worksheet as a tree of plain data objects. A worksheet holds sections; each
 * section holds properties, formulas and building elements; each building element holds key
 * measures; each key measure holds measurement passes; and each pass holds key measure dimensions.
 * Alongside the sections, the worksheet carries a rollout made of rollout sections and items, a
 * configuration, flattened feature rows and an embedded estimate. IEstimatesHandler.Put and Post
 * accept this worksheet and return a TakeoffEstimateResource. Every list property starts null, so
 * code that walks the tree must check each level first.
 */
using System;
using System.Collections.Generic;

namespace Galnetra.WebApi.Shared.Resources
{
    /// <summary>
    /// Root of the tree. Id, AccountId, TakeoffId and CreatedOn are non-nullable, so each always
    /// holds a value, which is its type default when never assigned.
    /// </summary>
    public class TakeoffWorksheetResource
    {
        public Guid Id { get; set; }
        public Guid AccountId { get; set; }
        public Guid TakeoffId { get; set; }
        public List<TakeoffSectionResource> Sections { get; set; }
        public DateTime CreatedOn { get; set; }
        public string Label { get; set; }
        public TakeoffWorksheetRolloutResource TakeoffRollout { get; set; }
        /// <summary>
        /// Embeds a full estimate inside the worksheet, so the estimate travels with the worksheet
        /// that IEstimatesHandler receives in Put and Post.
        /// </summary>
        public TakeoffEstimateResource EstimateResource { get; set; }
        public TakeoffConfigurationResource TakeoffConfiguration { get; set; }
        public List<FlatFeatureResource> FlatFeatures { get; set; }
    }

    /// <summary>
    /// One flattened feature row. The nullable members (int?, decimal?, bool?, DateTime?) can
    /// report that no value is present. Non-nullable ones such as FeatureID, StaticFeatureID,
    /// PhaseID and Active read 0 or false when unset, so for those an unset value looks the same as
    /// a real zero.
    /// </summary>
    public class FlatFeatureResource
    {
        public string PlanModelNum { get; set; }
        public int ID { get; set; }
        /// <summary>
        /// ParentFeatureIDs is one string kept separately from the int? ParentFeatureID, and
        /// nothing here parses one into the other.
        /// </summary>
        public string ParentFeatureIDs { get; set; }
        public int QueryOrder { get; set; }
        public int? MPID { get; set; }
        public int? SeriesID { get; set; }
        public int FlatPhasePlanID { get; set; }
        public int PhaseID { get; set; }
        public int SubdivisionID { get; set; }
        public int DivisionID { get; set; }
        public int BuilderID { get; set; }
        public int MasterPlanID { get; set; }
        public int FeatureID { get; set; }
        public string Code { get; set; }
        public string AccountingCode { get; set; }
        public int? ReferenceFeatureID { get; set; }
        public int? ParentFeatureID { get; set; }
        public int? TopLevelParentFeatureID { get; set; }
        public int? PhasePlanID { get; set; }
        public bool Active { get; set; }
        public int Seq { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public int? BuiltInStageID { get; set; }
        public int? CutoffStageID { get; set; }
        public int? OptionTypeID { get; set; }
        public string LongDesc { get; set; }
        public string AdditionalInfo { get; set; }
        /// <summary>
        /// UnitPrice, UnitCost and UnitQty are decimal? here, whereas the assembly types use double
        /// for similar figures.
        /// </summary>
        public decimal? UnitPrice { get; set; }
        public decimal? UnitCost { get; set; }
        public decimal? UnitQty { get; set; }
        public string SKU { get; set; }
        public bool? AddPriceToBase { get; set; }
        public bool? Print { get; set; }
        public bool? AgentModType { get; set; }
        public bool? AgentModQty { get; set; }
        public bool? AgentModPrice { get; set; }
        public bool? IsElevation { get; set; }
        public bool? IsRequired { get; set; }
        public bool? IsExclusive { get; set; }
        public bool? HasFeature { get; set; }
        public int? LastUser { get; set; }
        public DateTime? LastChanged { get; set; }
        public bool HasReference { get; set; }
        /// <summary>
        /// SpecLevel is decimal? here and on TakeoffBuildingElementResource, but it is a string on
        /// TakeoffConfigurationResource, TakeoffRolloutItemResource and TakeoffAssemblyResource, so
        /// copying it between these types needs a conversion.
        /// </summary>
        public decimal? SpecLevel { get; set; }
        public bool? UseSpecLevel { get; set; }
        public bool? DoesNotInherit { get; set; }
        public int? MeasurementTypeID { get; set; }
        public string MeasurementType { get; set; }
        public int FeatureTypeID { get; set; }
        public int? MeasurementID { get; set; }
        public string AttributeAnswers { get; set; }
        public int? MeasurementReferenceID { get; set; }
        public int? MeasurementReferenceMeasurementID { get; set; }
        public string CodePath { get; set; }
        public int StaticFeatureID { get; set; }
        public string CodeGuidPath { get; set; }
    }

    /// <summary>
    /// Descriptive settings for one takeoff. Division, subdivision and phase each appear both as a
    /// nullable id and as text (a number or a name), and nothing here keeps each pair in step.
    /// Model area, room counts, story count and lot area are decimal?, so they may be absent or
    /// fractional.
    /// </summary>
    public class TakeoffConfigurationResource
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Tags { get; set; }
        public string TakeoffType { get; set; }
        public string Model { get; set; }
        public string MarketingName { get; set; }
        public string Series { get; set; }
        public string Job { get; set; }
        public string SalesConfig { get; set; }
        public int? DivisionId { get; set; }
        public string DivisionNum { get; set; }
        public string DivisionName { get; set; }
        public int? SubdivisionId { get; set; }
        public string SubdivisionNum { get; set; }
        public string SubdivisionMarketingName { get; set; }
        public int? PhaseId { get; set; }
        public string PhaseName { get; set; }
        public string County { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string SpecLevel { get; set; }
        public int? GarageOrientationId { get; set; }
        public string GarageOrientationDescription { get; set; }
        public decimal? ModelArea { get; set; }
        public decimal? BedroomCount { get; set; }
        public decimal? BathroomCount { get; set; }
        public decimal? StoryCount { get; set; }
        public decimal? LotArea { get; set; }
        public Guid? GroupId { get; set; }
        public string GroupName { get; set; }
        public Guid? WorkFlowStepId { get; set; }
        public string WorkFlowStep { get; set; }
        public Guid? AssignedTo { get; set; }
        public string AssignedToName { get; set; }
        public int? EstimateId { get; set; }
        public DateTime? EstimateSubmittedOn { get; set; }

        /// <summary>
        /// When a new takeoff is created based on a model or an estimate, the new takeoff's 
        /// worksheet rollout needs to track which original worksheet we started with
        /// </summary>
        public Guid? MasterWorksheetId { get; set; }

        /// <summary>
        /// Phase plan price
        /// </summary>
        public decimal? PhasePlanPrice { get; set; }

        /// <summary>
        /// Phase plan cost
        /// </summary>
        public decimal? PhasePlanCost { get; set; }
    }

    /// <summary>
    /// One section of the worksheet, with both its own Id and a SectionId. Sequence is only an int
    /// value; nothing here orders the Sections list by it, so consumers that need section order
    /// must sort on it themselves.
    /// </summary>
    public class TakeoffSectionResource
    {
        public Guid Id { get; set; }
        public Guid SectionId { get; set; }
        public string Name { get; set; }
        public int Sequence { get; set; }
        public List<TakeoffSectionPropertyResource> Properties { get; set; }
        public List<TakeoffBuildingElementResource> BuildingElements { get; set; }
        public List<TakeoffSectionFormulaResource> Formulas { get; set; }
    }

    /// <summary>
    /// A section property whose entered value is always held as a string in PropertyValue, whatever
    /// its Type. Required is only a flag; nothing here checks that PropertyValue is filled.
    /// SectionPropertySelectItems supplies text/value pairs for selection, and those values are
    /// strings as well.
    /// </summary>
    public class TakeoffSectionPropertyResource
    {
        public Guid Id { get; set; }
        public Guid SectionPropertyId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public SectionPropertyType Type { get; set; }
        public int Sequence { get; set; }
        public bool Required { get; set; }
        public string PropertyValue { get; set; }
        public List<TakeoffSectionPropertySelectItemsResource> SectionPropertySelectItems { get; set; }
    }

    

    /// <summary>
    /// Formula holds the expression as plain text; nothing in this file parses or evaluates it.
    /// </summary>
    public class TakeoffSectionFormulaResource
    {
        public Guid Id { get; set; }
        public Guid SectionFormulaId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Formula { get; set; }
    }

    public class TakeoffSectionPropertySelectItemsResource
    {
        public Guid Id { get; set; }
        public Guid SectionPropertySelectItemId { get; set; }
        public string Text { get; set; }
        public string Value { get; set; }
    }

  

    /// <summary>
    /// One element inside a section. FeatureId is a Guid?, while the feature code and guid text
    /// travel separately as strings. Quantity is a decimal? paired with a QuantitySource string,
    /// the same pairing TakeoffKeyMeasureResource uses.
    /// </summary>
    public class TakeoffBuildingElementResource
    {
        public Guid Id { get; set; }
        public Guid BuildingElementId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int Sequence { get; set; }

        public string ResultType { get; set; }
        public string UnitofMeasure { get; set; }
        public string ElementType { get; set; }
        //if true, include in base
        public bool CollectForBasePlan { get; set; }
        public string LocationTag { get; set; }
        public Guid? FeatureId { get; set; }
        public string FeatureType { get; set; }
        public string FeatureCode { get; set; }
        public string FeatureDesc { get; set; }
        public string FeatureCodeGuid { get; set; }
        public string FeatureGuidDerived { get; set; }
        public decimal? Quantity { get; set; }
        public string QuantitySource { get; set; }
       
        /// <summary>
        /// IsBase is a separate flag from CollectForBasePlan, and nothing here ties their values
        /// together.
        /// </summary>
        public bool IsBase { get; set; }
        public decimal? SpecLevel { get; set; }
        public bool? UseSpecLevel { get; set; }

        public TakeoffSectionPropertyResource SectionProperty { get; set; }

        public List<TakeoffKeyMeasureResource> KeyMeasures { get; set; }

        /// <summary>
        /// Returns a shallow copy made with MemberwiseClone. Value-type and string members are
        /// copied, but the clone shares the same SectionProperty object and the same KeyMeasures
        /// list as the original. Adding to clone.KeyMeasures or editing its SectionProperty
        /// therefore also changes the source element. Assign new instances on the clone first if
        /// the two must stay independent.
        /// </summary>
        public TakeoffBuildingElementResource Clone()
        {
            // The cast is needed because MemberwiseClone returns object. The copy has the runtime
            // type of the instance, so cloning a subclass instance yields that subclass.
            return (TakeoffBuildingElementResource) MemberwiseClone();
        }
    }

    /// <summary>
    /// A measure within a building element. QuantitySource is a plain string with no fixed set of
    /// values enforced here. The notes above state how it selects among DefaultValue, Quantity and
    /// the rollup. MeasurementPasses holds the individual passes.
    /// </summary>
    public class TakeoffKeyMeasureResource
    {
        public Guid Id { get; set; }
        public Guid KeyMeasureId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ResultType { get; set; }
        public string UnitofMeasure { get; set; }
        //Value used when Quantitysource is default
        public decimal? DefaultValue { get; set; }
        //Value used when Quantitysource is blank
        public decimal? Quantity { get; set; }
        //Value used when Quantitysource is “Rollup” taking the value from the same measure in the section summary
        public bool RollupToTotal { get; set; }
        //Determines whether or not the user can see the key measure on the worksheet/takeoff
        public bool ShowInTakeoff { get; set; }
        public string QuantitySource { get; set; }

        public TakeoffSectionPropertyResource SectionProperty { get; set; }

        public List<TakeoffMeasurementPassResource> MeasurementPasses { get; set; }
    }

    /// <summary>
    /// One measurement pass. Value is a decimal? and Sequence is an int order key. No code here
    /// computes Value from KeyMeasureDimensions.
    /// </summary>
    public class TakeoffMeasurementPassResource
    {
        public Guid Id { get; set; }
        public string Label { get; set; }
        public decimal? Value { get; set; }
        public List<TakeoffKeyMeasureDimensionResource> KeyMeasureDimensions { get; set; }
        public int Sequence { get; set; }
    }

    /// <summary>
    /// A named dimension with a decimal? Value, its unit text and an optional DivideBy. Either
    /// number may be null, so arithmetic on them must handle a missing value.
    /// </summary>
    public class TakeoffKeyMeasureDimensionResource
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public decimal? Value { get; set; }
        public string UnitofMeasure { get; set; }
        //value is divided by
        public decimal? DivideBy { get; set; }
    }

    /// <summary>
    /// The rollout of a worksheet: an Id plus per-section lists of rollout items, held apart from
    /// the Sections tree.
    /// </summary>
    public class TakeoffWorksheetRolloutResource
    {
        public Guid Id { get; set; }
        public List<TakeoffWorksheetRolloutSectionResource> RolloutSections { get; set; }
    }

    /// <summary>
    /// Groups rollout items under a SectionId. The link to a section exists only as this Guid
    /// value, not as an object reference.
    /// </summary>
    public class TakeoffWorksheetRolloutSectionResource
    {
        public Guid Id { get; set; }
        public Guid SectionId { get; set; }
        public List<TakeoffRolloutItemResource> RolloutItems { get; set; }
    }

    /// <summary>
    /// One rollout line. Quantity is a non-nullable decimal, so it reads 0 when unset, unlike the
    /// decimal? quantities on building elements and key measures. References to a formula, package,
    /// package item, purchasing activity and trade are optional Guid? ids, several of them paired
    /// with a name string.
    /// </summary>
    public class TakeoffRolloutItemResource
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Note { get; set; }
        public decimal Quantity { get; set; }
       
        public Guid? CollectionElementId { get; set; }
        public Guid? SectionFormulaId { get; set; }
        public string SectionFormulaName { get; set; }
        public Guid? PackageId { get; set; }
        public string PackageName { get; set; }
        public Guid? PackageItemId { get; set; }
        public Guid? PackageItemPurchasingActivityId { get; set; }
        public string PackageItemPurchasingActivityName { get; set; }
        public Guid? TradeId { get; set; }
        public string TradeName { get; set; }
        public string FeatureCode { get; set; }
        public string FeatureType { get; set; }
        public string FeatureCodeGuid { get; set; }
        public string FeatureCodeGuidDerived { get; set; }
        public string SpecLevel { get; set; }
        public string Source { get; set; }
        public string ExternalId { get; set; }
    }
}
