/*
 * Data service entity in set SubComponents, keyed by SubComponentID. Quantity, IsStockLength,
 * Line_Number and Drawing_ID are strings and every other id is nullable. The
 * SubComponentsCustomData collection holds the custom-data rows whose key includes this
 * SubComponentID.
 */
namespace SelraLin.Company
{
    using System;
    using System.Collections.Generic;
    using System.Data.Services.Common;
    
    [DataServiceKey("SubComponentID")]
	[EntitySet("SubComponents")]
    public partial class SubComponents
    {
        public SubComponents()
        {
            // Starts the collection empty so callers can add to it at once. EF also runs this
            // constructor when it materializes rows, so loaded entities begin with an empty set
            // too.
            this.SubComponentsCustomData = new HashSet<SubComponentsCustomData>();
        }
    
    	public int SubComponentID { get; set; }
    	public Nullable<int> ComponentID { get; set; }
    	public string Quantity { get; set; }
    	public Nullable<int> PackageID { get; set; }
    	public Nullable<int> CalcRuleID { get; set; }
    	public Nullable<int> ConditionID { get; set; }
    	public string SubCompDescription { get; set; }
    	public Nullable<int> BOMUseID { get; set; }
    	public string IsStockLength { get; set; }
    	public string Line_Number { get; set; }
    	public string Drawing_ID { get; set; }
    	public string Instruction { get; set; }
    
        public virtual ICollection<SubComponentsCustomData> SubComponentsCustomData { get; set; }
    }
}
