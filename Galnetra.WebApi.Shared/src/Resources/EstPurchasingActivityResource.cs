/*
 * Describes a purchasing activity on a job estimate, with sort keys, tax settings, a trade id, and
 * the selected and default vendor ids, each next to its own list of supplier names.
 */
using System;
using System.Collections.Generic;

namespace Galnetra.WebApi.Shared.Resources
{
    public class EstPurchasingActivityResource
    {
        public int EstActivityId { get; set; }

        public Guid CubitId { get; set; }
        
        public string PurchasingActivityDesc { get; set; }

        public string ReleaseCode { get; set; }

        public string Key1Sort { get; set; }
        
        public string Key2Sort { get; set; }

        /// <summary>
        /// Taxable is a string here, unlike the bool Taxable on the estimate detail and assembly
        /// detail resources.
        /// </summary>
        public string Taxable { get; set; }
       
        public string TaxGroup { get; set; }

        public int TradeId { get; set; }

        public int SelectedVendorId { get; set; }

        public List<EstSelectedVendorSupplierResource> SelectedVendorSupplier { get; set; }

        public int DefaultVendorId { get; set; }

        public List<EstDefaultVendorSupplierResource> DefaultVendorSupplier { get; set; }

    }
}
