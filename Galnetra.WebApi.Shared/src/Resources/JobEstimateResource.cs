/*
 * Holds the top-level estimate for a job, keyed by EstHeaderId and JobNumber, with estimate,
 * reference, base house and plan text. It also has three child lists: purchasing activities,
 * options and takeoff entries. Options nest further, because each EstOptionResource holds its own
 * EstimateDetails. The class adds only auto-properties on top of LinkableResource, so all three
 * lists are null until set.
 */
using System;
using System.Collections.Generic;

namespace Galnetra.WebApi.Shared.Resources
{
    public class JobEstimateResource : LinkableResource
    {
        public int EstHeaderId { get; set; }

        public Guid CubitId { get; set; } 
        
        public string JobNumber { get; set; }

        public int EstimateNumber { get; set; }

        public string EstimateDesc { get; set; }

        public string ReferenceNumber { get; set; }

        public int ReferenceType { get; set; }

        public string ReferenceDesc { get; set; }

        public double EstimateSalesPrice { get; set; }

        public string Estimator { get; set; }

        public int JobSize { get; set; }

        public string JobUnit { get; set; }
        
        public string VarianceJCCategory { get; set; }

        public int CustomOptionId { get; set; }

        public string BaseHouseCode { get; set; }

        public string BaseHouseDesc { get; set; }

        public string PlanCode { get; set; }

        public string PlanDesc { get; set; }

        public List<EstPurchasingActivityResource> PurchasingActivity { get; set; }

        public List<EstOptionResource> Options { get; set; }

        public List<EstTakeoffResource> Takeoff { get; set; } 
    }
}
