/*
 * Carries one option of a job estimate, held in JobEstimateResource.Options, with pricing,
 * selection, description and feature fields and its own detail lines. Nothing here computes a
 * price from OptionSalesPrice and OptionQty or ties IsSelected to OptionSelections; each value is
 * set on its own.
 */
using System;
using System.Collections.Generic;

namespace Galnetra.WebApi.Shared.Resources
{
    public class EstOptionResource
    {
        public int OptionId { get; set; }

        public Guid CubitId { get; set; }
        
        public string OptionNumber { get; set; }

        public string OptionDesc { get; set; }

        public double OptionSalesPrice { get; set; }

        public double OptionQty { get; set; }

        public bool IsBaseHouse { get; set; }

        public bool IncludeInBase { get; set; }

        public string OptionNotes { get; set; }

        public bool IsSelected { get; set; } 

        public string OptionSelections { get; set; }

        public string OptionLongDesc { get; set; }

        public string OptionExtendedDesc { get; set; }

        public string OptionCategoryCode { get; set; }

        /// <summary>
        /// EstimateDetails stays null until assigned, so code that walks an option's details has to
        /// allow for null.
        /// </summary>
        public List<EstEstimateDetailResource> EstimateDetails { get; set; }

        public string SpecLevel { get; set; }

        public bool ElevationOption { get; set; }

        public string OptionUnit { get; set; }

        public string OptionAttributes { get; set; }

        public string FeatureCode { get; set; }

        public string FeatureType { get; set; }

        public string FeatureDescription { get; set; }

        public Guid ModelExpertId { get; set; }
    }
}
