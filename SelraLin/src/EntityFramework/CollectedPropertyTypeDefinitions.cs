/*
 * Entity for a property type, with a description and a key string, and the property definitions
 * that use this type.
 */
using System.Collections.Generic;

namespace SelraLin.EntityFramework
{
    [System.Data.Services.Common.EntitySetAttribute("CollectedPropertyTypeDefinitions")]
    [System.Data.Services.Common.DataServiceKeyAttribute("PropertyTypeDefinitionId")]
    public partial class CollectedPropertyTypeDefinitions
    {
        public CollectedPropertyTypeDefinitions()
        {
            // The collection starts empty so a new type can take definitions without a null check.
            this.CollectedPropertyDefinitions = new HashSet<CollectedPropertyDefinitions>();
        }

        public int PropertyTypeDefinitionId { get; set; }

        public string PropertyTypeDescription { get; set; }

        public string PropertyTypeKey { get; set; }

        public virtual ICollection<CollectedPropertyDefinitions> CollectedPropertyDefinitions { get; set; }
    }
}
