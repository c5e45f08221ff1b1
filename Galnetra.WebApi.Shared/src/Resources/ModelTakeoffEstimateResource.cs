/*
 * Describes a model takeoff estimate with code, takeoff, location, spec level and room count
 * fields. Its assemblies are a list of AssemblyResource, each holding its own AssemblyDetails, so
 * the data nests three levels deep. The class adds only auto-properties to LinkableResource, so
 * Assemblies stays null until set.
 */
using System;
using System.Collections.Generic;

namespace Galnetra.WebApi.Shared.Resources
{
    public class ModelTakeoffEstimateResource : LinkableResource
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


        public string SalesArea { get; set; }

        public string PhaseReleaseCode { get; set; }

        public string SpecLevel { get; set; }

        public string County { get; set; }

        public string State { get; set; }

        public string Country { get; set; }

        public string GarageOrientation { get; set; }

        /// <summary>
        /// Bedroom, bathroom and story counts are doubles rather than ints, so a value such as 2.5
        /// fits.
        /// </summary>
        public double BedroomCount { get; set; }

        public double BathroomCount { get; set; }

        public double StoryCount { get; set; }

        public string Group { get; set; }

        public Guid ModelExpertId { get; set; }

        public string Workflow { get; set; }

        // Child nodes

        public List<AssemblyResource> Assemblies { get; set; }
    }

}
