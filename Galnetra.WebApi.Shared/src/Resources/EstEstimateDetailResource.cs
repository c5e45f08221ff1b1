/*
 * Carries one estimate detail line inside EstOptionResource.EstimateDetails, with item, takeoff,
 * order, cost, tax and feature fields, plus model, division, subdivision, phase and activity kept
 * as plain text. It has no behavior. Quantities, costs and tax hold whatever the producer set. The
 * integer OptionId, HeadingId, ItemHeaderId and PackageElementId are never checked against the
 * nested ItemHeader list or the PackageElement object.
 */
using System;
using System.Collections.Generic;

namespace Galnetra.WebApi.Shared.Resources
{
    public class EstEstimateDetailResource
    {
        public int EstItemId { get; set; }

        public Guid CubitId { get; set; }

        public int OptionId { get; set; }

        public int PurchasingActivityId { get; set; }

        public int TLPEItemsId { get; set; }
        
        public string PhaseCode { get; set; }

        public string ItemNumber { get; set; }

        public string Category { get; set; }

        public int Instance { get; set; }

        public int SeqNumber { get; set; }

        public string Location { get; set; }

        public string SortKey1 { get; set; }

        public string SortKey2 { get; set; }

        public string ItemDesc { get; set; }

        public string ItemNotes { get; set; }

        /// <summary>
        /// TakeOffQuantity and OrderQty are independent doubles; the class does not turn one into
        /// the other through CNVFactor, MultDiv or the RND fields.
        /// </summary>
        public double TakeOffQuantity { get; set; }

        public string TakeOffUnit { get; set; }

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

        public double TaxAmount { get; set; }

        /// <summary>
        /// POIssued and OrigOptionId carry no logic here; they are false and 0 until set.
        /// </summary>
        public bool POIssued { get; set; }

        public int OrigOptionId { get; set; }

        public int HeadingId { get; set; }
               
        /// <summary>
        /// Warnings and WarningsList, like Errors and ErrorsList, are assigned independently, and
        /// the list properties stay null until assigned.
        /// </summary>
        public string Warnings { get; set; }

        public List<EstWarningResource> WarningsList { get; set; }

        public string Errors { get; set; }

        public List<EstErrorResource> ErrorsList { get; set; }
               
        public int ItemHeaderId { get; set; }

        /// <summary>
        /// ItemHeader is a list although ItemHeaderId is a single int; nothing here limits the list
        /// to one entry or matches its ids to ItemHeaderId.
        /// </summary>
        public List<EstItemHeaderResource> ItemHeader { get; set; }

        public string FeatureCode { get; set; }

        public string FeatureType { get; set; }

        public string FeatureDesc { get; set; }

        public Guid ModelExpertId { get; set; }

        public string SpecLevel { get; set; }

        public string ResultType { get; set; }
             
        public string PricingMethod { get; set; }

        public int PackageElementId { get; set; }

        public EstPackageElementResource PackageElement { get; set; }

        public string Model { get; set; }

        public string Division { get; set; }

        public string Subdivision { get; set; }

        public string Phase { get; set; }

        public string Activity { get; set; } 
    }
}
