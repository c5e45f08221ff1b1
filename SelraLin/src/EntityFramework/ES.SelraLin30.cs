/*
 * Package entity for "PackageInfo", keyed by PackageID. It holds stored package fields plus lists
 * of sub packages and sub components, quantity fields and a combined option string.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Collections.Generic;
    using System.Data.Services;
    using System.Data.Services.Common;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    
    [EntitySetAttribute("PackageInfo")]
    [DataServiceKeyAttribute("PackageID")]
    public partial class PackageInfo
    {
        public int PackageID { get; set; }
        public string PackageDescription { get; set; }
        public Nullable<int> ParentObjectClassID { get; set; }
        public string AutodeskCode { get; set; }
        public string Notes { get; set; }
        public Nullable<System.DateTime> ModifyTimeStamp { get; set; }
        public int PackageType { get; set; }
        /// <summary>
        /// This class does not initialize SubPackagesList or SubComponentList, so they are null
        /// until a caller assigns a List.
        /// </summary>
        public List<SubPackages> SubPackagesList { get; set; }
        public List<SubComponents> SubComponentList { get; set; }
        /// <summary>
        /// Quantity and EvaluatedQuantity are non-nullable doubles that read 0 when unset.
        /// </summary>
        public double Quantity { get; set; }
        public double EvaluatedQuantity { get; set; }
        public string CombinedOptionString { get; set; }
    }
}
