/*
 * Data service entity in set ActivityUse, keyed by ActivityUseID. Only Sort and ActivityID are
 * required integers; CategoryID, BOMPhaseID, ComponentID, ObjectClassID and BOMUseID are nullable,
 * and Location is free text.
 */
namespace SelraLin.Company
{
    using System;
    using System.Data.Services.Common;
    
    [DataServiceKey("ActivityUseID")]
	[EntitySet("ActivityUse")]
    public partial class ActivityUse
    {
    	public int ActivityUseID { get; set; }
    	public int Sort { get; set; }
    	/// <summary>
    	/// A Nullable&lt;int&gt; reads back as null rather than zero when no value is stored.
    	/// </summary>
    	public Nullable<int> CategoryID { get; set; }
    	public Nullable<int> BOMPhaseID { get; set; }
    	public Nullable<int> ComponentID { get; set; }
    	public Nullable<int> ObjectClassID { get; set; }
    	public string Location { get; set; }
    	public Nullable<int> BOMUseID { get; set; }
    	public int ActivityID { get; set; }
    }
}
