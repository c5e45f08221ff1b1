/*
 * Holds one row of RolloutPackages results and has no data service key or entity set. Every id
 * column and nodeDistance is a nullable int, and Quantity is a string.
 */
namespace SelraLin.EntityFramework
{
    using System;
    
    public partial class RolloutPackages_Result
    {
        public Nullable<int> SubPackageID { get; set; }
        public Nullable<int> PackageID { get; set; }
        public string Quantity { get; set; }
        public Nullable<int> MiniPackageID { get; set; }
        public Nullable<int> CalcRuleID { get; set; }
        public Nullable<int> ConditionID { get; set; }
        public Nullable<int> BOMUseID { get; set; }
        public Nullable<int> nodeDistance { get; set; }
    }
}
