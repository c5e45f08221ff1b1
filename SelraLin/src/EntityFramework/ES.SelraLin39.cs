/*
 * Data class for "SpecialBlocks", keyed by ID, with a Name and a nullable IgnoreMirrorText flag
 * that reads null when unset.
 */
namespace SelraLin.EntityFramework
{
    using System;
    using System.Data.Services;
    using System.Data.Services.Common;
    
    
    [EntitySetAttribute("SpecialBlocks")]
    [DataServiceKeyAttribute("ID")]
    public partial class SpecialBlocks
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public Nullable<bool> IgnoreMirrorText { get; set; }
    }
}
