/*
 * Entity for a classification type that groups property definitions; each definition refers to it
 * through PropertyDefinitionClassificationId.
 */
using System.Collections.Generic;

namespace SelraLin.EntityFramework
{
    [System.Data.Services.Common.EntitySetAttribute("CollectedPropertyDefinitionClassification")]
    [System.Data.Services.Common.DataServiceKeyAttribute("PropertyDefinitionClassificationId")]
    public partial class CollectedPropertyDefinitionClassification
    {
        public CollectedPropertyDefinitionClassification()
        {
            // The collection starts empty so a new classification can take definitions without a
            // null check.
            this.CollectedPropertyDefinitions = new HashSet<CollectedPropertyDefinitions>();
        }

        public int PropertyDefinitionClassificationId { get; set; }

        public string ClassificationType { get; set; }

        public virtual ICollection<CollectedPropertyDefinitions> CollectedPropertyDefinitions { get; set; }
    }
}
