/*
 * Entity for one property collected from an item: it refers to its item, classification and
 * property type by three ID columns, each paired with a virtual navigation, and holds a display
 * property and a program property string.
 */
namespace SelraLin.EntityFramework
{


    [System.Data.Services.Common.EntitySetAttribute("CollectedPropertyDefinitions")]
    [System.Data.Services.Common.DataServiceKeyAttribute("PropertyDefinitionId")]
    public partial class CollectedPropertyDefinitions
    {

        public int PropertyDefinitionId { get; set; }

        public int PropertyItemDefinitionId { get; set; }

        public int PropertyDefinitionClassificationId { get; set; }

        public string DisplayProperty { get; set; }

        public string ProgramProperty { get; set; }

        public int PropertyTypeDefinitionId { get; set; }

        public bool Required { get; set; }

        public string LastModifiedBy { get; set; }

        public System.DateTime LastModifiedTime { get; set; }

        public bool Ignore { get; set; }

        /// <summary>
        /// These navigations are virtual, but a context built through the connection-string
        /// constructor creates no proxies, so there they stay null unless included in the query or
        /// loaded explicitly.
        /// </summary>
        public virtual CollectedItemDefinitions CollectedItemDefinitions { get; set; }

        public virtual CollectedPropertyDefinitionClassification CollectedPropertyDefinitionClassification { get; set; }

        public virtual CollectedPropertyTypeDefinitions CollectedPropertyTypeDefinitions { get; set; }
    }
}
