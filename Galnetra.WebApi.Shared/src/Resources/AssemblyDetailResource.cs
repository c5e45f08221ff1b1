/*
 * Carries one assembly detail line, held in AssemblyResource.AssemblyDetails, with item, phase,
 * quantity, unit, cost, tax and feature fields. Every member is a plain auto-property, so nothing
 * here derives ExtendedCost, TaxAmount or OrderQty from the other fields; whatever fills the
 * object has to set each one itself.
 */
using System;
using System.Collections.Generic;

namespace Galnetra.WebApi.Shared.Resources
{
    public class AssemblyDetailResource 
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

        /// <summary>
        /// WastePercent is an int, so fractional percentages can't be stored; ApplyWaste is a
        /// separate flag that nothing in the class couples to it.
        /// </summary>
        public int WastePercent { get; set; }

        public bool ApplyWaste { get; set; }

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

        /// <summary>
        /// Warnings and WarningsList are set independently; assigning one neither fills nor clears
        /// the other, and the list stays null until assigned.
        /// </summary>
        public string Warnings { get; set; }

        public List<EstWarningResource> WarningsList { get; set; }

        /// <summary>
        /// Errors and ErrorsList follow the same rule: two separate properties that nothing keeps
        /// in step.
        /// </summary>
        public string Errors { get; set; }

        public List<EstErrorResource> ErrorsList { get; set; }

        /// <summary>
        /// ModelExpertId is a Guid, a value type, so unlike the string fields it can't be null.
        /// </summary>
        public Guid ModelExpertId { get; set; }

        public string SpecLevel { get; set; }

        public string ResultType { get; set; }

        public string PricingMethod { get; set; }
        
        /// <summary>
        /// AsmPackageElementId and the nested AsmPackageElement are assigned separately; no code
        /// here keeps the id equal to anything inside the nested object.
        /// </summary>
        public int AsmPackageElementId { get; set; }

        public AsmPackageElementResource AsmPackageElement { get; set; }

        public string FeatureCode { get; set; }

        public string FeatureType { get; set; }

        public string FeatureDescription { get; set; }

        public string ETag { get; set; } 
    }
}
