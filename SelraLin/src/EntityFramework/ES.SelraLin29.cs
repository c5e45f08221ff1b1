/*
 * Package row for "PackageCombo", keyed by PackageID. Quantity is a string rather than a number,
 * so any numeric use needs parsing. CalcRuleID and MiniPackageID are nullable.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("PackageCombo")]
    [DataServiceKeyAttribute("PackageID")]
    public partial class PackageCombo
    {
        public int PackageID { get; set; }
        public string PackageDescription { get; set; }
        public Nullable<int> ParentObjectClassID { get; set; }
        public string AutodeskCode { get; set; }
        public string Quantity { get; set; }
        public Nullable<int> CalcRuleID { get; set; }
        public Nullable<int> MiniPackageID { get; set; }
    }
}
