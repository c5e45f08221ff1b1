/*
 * Defines a custom field for sub-components, identified by ID with a text Value, and holds the
 * data rows that use it.
 */
namespace SelraLin.EntityFramework
{
    using System.Collections.Generic;
    using System.Data.Services.Common;
    
    [EntitySet("SubComponentsCustomFields")]
    [DataServiceKey("ID")]
    public class SubComponentsCustomFields
    {
        public SubComponentsCustomFields()
        {
            // Starts empty, so a new field begins with a non-null collection.
            this.SubComponentsCustomData = new HashSet<SubComponentsCustomData>();
        }
    
        public int ID { get; set; }
        public string Value { get; set; }
    
        public virtual ICollection<SubComponentsCustomData> SubComponentsCustomData { get; set; }
    }
}
