/*
 * Carries one assembly with its code, pricing, sizing and spec fields, and its detail lines as a
 * list of AssemblyDetailResource. ModelTakeoffEstimateResource holds these objects in its
 * Assemblies list, and AssemblyDetails stays null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Galnetra.WebApi.Shared.Resources
{
    public class AssemblyResource
    {
        public int Id { get; set; }

        public string Code { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// SalesUnitPrice and SalesQuantity are stored separately; no total is computed from them
        /// in this class.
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

        public Guid ModelExpertId { get; set; }
        
        public string ETag { get; set; }

        // Child nodes
        public List<AssemblyDetailResource> AssemblyDetails { get; set; }
    }
}
