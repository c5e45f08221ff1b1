/*
 * Data service entity in set SpecialBlocks, keyed by ID, with a Name and a three-state
 * IgnoreMirrorText: true, false or null.
 */
namespace SelraLin.Company
{
    using System;
    using System.Data.Services.Common;
    
    [DataServiceKey("ID")]
	[EntitySet("SpecialBlocks")]
    public partial class SpecialBlocks
    {
    	public int ID { get; set; }
    	public string Name { get; set; }
    	public Nullable<bool> IgnoreMirrorText { get; set; }
    }
}
