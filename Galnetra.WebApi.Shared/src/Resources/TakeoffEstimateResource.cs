/*
 * Describes a takeoff estimate with the same code, takeoff, location, spec level and room count
 * fields as ModelTakeoffEstimateResource, plus SubdivisionNum. Its assemblies are typed as
 * TakeoffAssemblyResource rather than AssemblyResource.
 */
using System;
using System.Collections.Generic;

namespace Galnetra.WebApi.Shared.Resources
{
    public class TakeoffEstimateResource : LinkableResource
    {
        public int Id { get; set; }

        public string Code { get; set; }

        public string Description { get; set; }

        public string Notes { get; set; }

        public int Size { get; set; }

        public string Name { get; set; }

        public string TakeoffDesc { get; set; }

        public string TakeoffTags { get; set; }

        public string TakeoffSeries { get; set; }

        public string DivCode { get; set; }

        public string SubdivisionNum { get; set; }

        public string SalesArea { get; set; }

        public string PhaseReleaseCode { get; set; }

        public string SpecLevel { get; set; }
               
        public string County { get; set; }

        public string State { get; set; }

        public string Country { get; set; }

        public string GarageOrientation { get; set; }

        /// <summary>
        /// Room and story counts are doubles, as on ModelTakeoffEstimateResource.
        /// </summary>
        public double BedroomCount { get; set; }

        public double BathroomCount { get; set; }

        public double StoryCount { get; set; }

        public string Group { get; set; }

        public Guid ModelExpertId { get; set; }

        public string Workflow { get; set; }

        /// <summary>
        /// Assemblies stays null until assigned, since nothing in the class fills it.
        /// </summary>
        public List<TakeoffAssemblyResource> Assemblies { get; set; }

    }
}
