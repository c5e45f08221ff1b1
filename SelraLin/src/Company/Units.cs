/*
 * Data service entity in set Units, keyed by ID, with text fields, a required DecimalPlaces
 * integer, and collections of the Components and ObjectClass rows that refer to it.
 */
namespace SelraLin.Company
{
    using System.Collections.Generic;
    using System.Data.Services.Common;
    
    [DataServiceKey("ID")]
	[EntitySet("Units")]
    public partial class Units
    {
        public Units()
        {
            // Both collections start empty, so they are non-null on new objects and on entities EF
            // materializes.
            this.Components = new HashSet<Components>();
            this.ObjectClass = new HashSet<ObjectClass>();
        }
    
    	public int ID { get; set; }
    	public string Name { get; set; }
    	public string Description { get; set; }
    	public string DisplayUnit { get; set; }
    	public int DecimalPlaces { get; set; }
    
        public virtual ICollection<Components> Components { get; set; }
        public virtual ICollection<ObjectClass> ObjectClass { get; set; }
    }
}
