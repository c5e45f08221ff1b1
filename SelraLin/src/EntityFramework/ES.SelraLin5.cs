/*
 * Data class for "IgnoreMissingMaterials", keyed by IgnoreID, pairing an AutodeskCode with a
 * nullable ObjectClassID.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("IgnoreMissingMaterials")]
    [DataServiceKeyAttribute("IgnoreID")]
    public partial class IgnoreMissingMaterials
    {
        public int IgnoreID { get; set; }
        public string AutodeskCode { get; set; }
        public Nullable<int> ObjectClassID { get; set; }
    }
}
