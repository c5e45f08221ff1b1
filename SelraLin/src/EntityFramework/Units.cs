/*
 * Defines a unit with a name, description, display text and decimal place count, and holds the
 * components linked to it.
 */
namespace SelraLin.EntityFramework
{
    using System.Collections.Generic;
    using System.Data.Services.Common;
    
    [EntitySet("Units")]
    [DataServiceKey("ID")]
    public class Units
    {
        public Units()
        {
            // Starts empty, so a new unit never holds a null collection.
            this.Components = new HashSet<Components>();
        }
    
        public int ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string DisplayUnit { get; set; }
        public int DecimalPlaces { get; set; }

        public virtual ICollection<Components> Components { get; set; }
    }
}
