/*
 * Data service entity in set SubComponentsCustomFields, keyed by ID, naming a custom field in
 * Value. SubComponentsCustomData collects the rows that store values for this field.
 */
namespace SelraLin.Company
{
    using System.Collections.Generic;
    using System.Data.Services.Common;
    
    [DataServiceKey("ID")]
	[EntitySet("SubComponentsCustomFields")]
    public partial class SubComponentsCustomFields
    {
        public SubComponentsCustomFields()
        {
            // Starts the collection empty, so it is non-null both on new objects and on entities
            // EF builds.
            this.SubComponentsCustomData = new HashSet<SubComponentsCustomData>();
        }
    
    	public int ID { get; set; }
    	public string Value { get; set; }
    
        public virtual ICollection<SubComponentsCustomData> SubComponentsCustomData { get; set; }
    }
}
