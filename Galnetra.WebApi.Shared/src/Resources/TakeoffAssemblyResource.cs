/*
 * Plain data for takeoff assemblies. A TakeoffAssemblyResource holds header fields and a list of
 * TakeoffAssemblyDetailResource lines, and TakeoffRoomResource is a separate record with an id,
 * name and description. None of these classes derives from LinkableResource. AssemblyDetails,
 * WarningsList and ErrorsList start null, so readers must check them before enumerating. Prices,
 * quantities and costs in this file are double, not decimal.
 */
using System.Collections.Generic;

namespace Galnetra.WebApi.Shared.Resources
{
    public class TakeoffAssemblyResource
    {
        public int Id { get; set; }

        public string Code { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// SalesUnitPrice and SalesQuantity are binary doubles, while the takeoff worksheet types
        /// use decimal for money and quantities, so converting between them can change the last
        /// digits.
        /// </summary>
        public double SalesUnitPrice { get; set; }
        public double SalesQuantity { get; set; }
        public bool IsBaseHouse { get; set; }
        public bool IncludeInBase { get; set; }
        public string Notes { get; set; }
        public string SpecLevel { get; set; }
        public bool IsElevation { get; set; }
        public string Unit { get; set; }
        public int Size { get; set; }
        public string SalesAttributes { get; set; }
        /// <summary>
        /// ModelExpertId is a string here, but on TakeoffAssemblyDetailResource it is a Guid, so
        /// moving the value between the two needs a parse or a ToString.
        /// </summary>
        public string ModelExpertId { get; set; }
        public string CodeExtended { get; set; }
        public string AccountingCode { get; set; }
        public int FeatureId { get; set; }
        public int StaticFeatureId { get; set; }
        public string LongDescription { get; set; }
        public string AdditionalInfo { get; set; }
        public string SKU { get; set; }
        public bool UseSpecLevel { get; set; }
        public string AttributeAnswers { get; set; }
        public string DescriptionPath { get; set; }
        public int OptionTypeId { get; set; }
        public string ETag { get; set; }
        public string CodeGuidPath { get; set; }

        /// <summary>
        /// Starts null; a new assembly has no detail list until one is assigned.
        /// </summary>
        public List<TakeoffAssemblyDetailResource> AssemblyDetails { get; set; }
    }
    
    public class TakeoffRoomResource
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// One detail line of an assembly. The text Warnings and Errors sit beside WarningsList and
    /// ErrorsList as separate properties, and nothing here derives one from the other.
    /// </summary>
    public class TakeoffAssemblyDetailResource
    {
        public int Id { get; set; }
        public int TlpeItemsId { get; set; }
        public double Factor { get; set; }
        public int TlpeBomClassId { get; set; }
        public string OptionItemNotes { get; set; }
        public string ItemNotes { get; set; }
        public string PhaseCode { get; set; }
        public string ItemNumber { get; set; }
        public string Category { get; set; }
        public int Instance { get; set; }
        public int SeqNumber { get; set; }
        public string Location { get; set; }
        public string SortKey1 { get; set; }
        public string SortKey2 { get; set; }
        public string ItemDesc { get; set; }
        public string TakeoffUnit { get; set; }
        public int WastePercent { get; set; }
        public bool ApplyWaste { get; set; }
        /// <summary>
        /// CNVFactor, RNDUnit, OrderQty, UnitCost and ExtendedCost are plain settable doubles. No
        /// code here computes ExtendedCost or OrderQty from the other fields, so whoever fills the
        /// line must keep them consistent.
        /// </summary>
        public double CNVFactor { get; set; }
        public string MultDiv { get; set; }
        public string OrderUnit { get; set; }
        public double OrderQty { get; set; }
        public string RNDDir { get; set; }
        public double RNDUnit { get; set; }
        public double UnitCost { get; set; }
        public double ExtendedCost { get; set; }
        public bool LumpSum { get; set; }
        public bool Taxable { get; set; }
        public string TaxGroup { get; set; }
        public string TaxGroupType { get; set; }
        public double TaxAmount { get; set; }
        public string Warnings { get; set; }
        public List<EstWarningResource> WarningsList { get; set; }
        public string Errors { get; set; }
        public List<EstErrorResource> ErrorsList { get; set; }
        /// <summary>
        /// A non-nullable Guid, so it always holds a value, unlike the string ModelExpertId on the
        /// assembly.
        /// </summary>
        public System.Guid ModelExpertId { get; set; }
        public string SpecLevel { get; set; }
        public string ResultType { get; set; }
        public string PricingMethod { get; set; }
        public string FeatureCode { get; set; }
        public string FeatureType { get; set; }
        public string FeatureDescription { get; set; }
        public string ETag { get; set; }
        public string FeatureCodeGuidDerived { get; set; }
        public int RoomId { get; set; }
       
    }
}
