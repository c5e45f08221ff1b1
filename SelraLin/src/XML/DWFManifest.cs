/*
 * Classes that map a DWF manifest XML document in the DWF-Manifest:6.0 namespace for use with
 * XmlSerializer. Manifest is the root: it holds an Interfaces element with one interface, a list
 * of properties, a list of sections, and version and objectId attributes. Each section names its
 * source and a table of contents of resources, each resource giving a role, a MIME type and an
 * href. Values sit in private fields behind plain properties; properties marked as attributes map
 * to XML attributes, and the rest map to child elements.
 */
namespace SelraLin.XML
{


    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "DWF-Manifest:6.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "DWF-Manifest:6.0", IsNullable = false)]
    public partial class Manifest
    {

        /// <summary>
        /// A child element rather than an attribute, because its property carries no XmlAttribute
        /// mark.
        /// </summary>
        private ManifestInterfaces interfacesField;

        private ManifestProperty[] propertiesField;

        private ManifestSection[] sectionsField;

        /// <summary>
        /// Stored as decimal, so XmlSerializer parses the attribute culture-invariantly, reading
        /// "6.0" as 6.0; a non-numeric value makes deserialization fail.
        /// </summary>
        private decimal versionField;

        private string objectIdField;

        public ManifestInterfaces Interfaces
        {
            get
            {
                return this.interfacesField;
            }
            set
            {
                this.interfacesField = value;
            }
        }

        /// <summary>
        /// Serialized as a Properties wrapper element with one Property child per entry; with
        /// IsNullable false, null entries are left out when writing.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Property", IsNullable = false)]
        public ManifestProperty[] Properties
        {
            get
            {
                return this.propertiesField;
            }
            set
            {
                this.propertiesField = value;
            }
        }

        /// <summary>
        /// Same wrapper pattern: a Sections element holding Section children; if the wrapper is
        /// absent when reading, the array stays null rather than empty.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Section", IsNullable = false)]
        public ManifestSection[] Sections
        {
            get
            {
                return this.sectionsField;
            }
            set
            {
                this.sectionsField = value;
            }
        }

        /// <summary>
        /// Written as an attribute on the root element, not as a child element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }

        /// <summary>
        /// Also an attribute on the root; kept as raw text with no format check.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string objectId
        {
            get
            {
                return this.objectIdField;
            }
            set
            {
                this.objectIdField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "DWF-Manifest:6.0")]
    public partial class ManifestInterfaces
    {

        /// <summary>
        /// Marked as an anonymous type, this class describes the content of the Interfaces element
        /// inline, so its class name never appears in the XML.
        /// </summary>
        private ManifestInterfacesInterface interfaceField;

        /// <summary>
        /// A single-valued property, so the wrapper maps exactly one Interface child, not a list.
        /// </summary>
        public ManifestInterfacesInterface Interface
        {
            get
            {
                return this.interfaceField;
            }
            set
            {
                this.interfaceField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "DWF-Manifest:6.0")]
    public partial class ManifestInterfacesInterface
    {

        private string objectIdField;

        private string nameField;

        private string hrefField;

        /// <summary>
        /// The interface's three values are all attributes of the Interface element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string objectId
        {
            get
            {
                return this.objectIdField;
            }
            set
            {
                this.objectIdField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <summary>
        /// href is kept as raw attribute text; nothing here resolves it against the package.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string href
        {
            get
            {
                return this.hrefField;
            }
            set
            {
                this.hrefField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "DWF-Manifest:6.0")]
    public partial class ManifestProperty
    {

        private string nameField;

        private string valueField;

        /// <summary>
        /// Each Property element carries its name and value as attributes, not as text content.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                // Inside this setter, value is the implicit setter parameter, not the property of
                // the same name, so the field receives the incoming value.
                this.valueField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "DWF-Manifest:6.0")]
    public partial class ManifestSection
    {

        /// <summary>
        /// Source is a child element of Section, since its property has no XmlAttribute mark.
        /// </summary>
        private ManifestSectionSource sourceField;

        private ManifestSectionResource[] tocField;

        private string typeField;

        private string nameField;

        private string titleField;

        public ManifestSectionSource Source
        {
            get
            {
                return this.sourceField;
            }
            set
            {
                this.sourceField = value;
            }
        }

        /// <summary>
        /// Maps to a Toc wrapper element holding Resource children, each read into a
        /// ManifestSectionResource.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Resource", IsNullable = false)]
        public ManifestSectionResource[] Toc
        {
            get
            {
                return this.tocField;
            }
            set
            {
                this.tocField = value;
            }
        }

        /// <summary>
        /// The section's type, name and title are attributes of the Section element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string title
        {
            get
            {
                return this.titleField;
            }
            set
            {
                this.titleField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "DWF-Manifest:6.0")]
    public partial class ManifestSectionSource
    {

        private string providerField;

        private string hrefField;

        /// <summary>
        /// provider and href are both attributes of the Source element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string provider
        {
            get
            {
                return this.providerField;
            }
            set
            {
                this.providerField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string href
        {
            get
            {
                return this.hrefField;
            }
            set
            {
                this.hrefField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "DWF-Manifest:6.0")]
    public partial class ManifestSectionResource
    {

        private string roleField;

        private string mimeField;

        private string hrefField;

        /// <summary>
        /// role, mime and href are all attributes of the Resource element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string role
        {
            get
            {
                return this.roleField;
            }
            set
            {
                this.roleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string mime
        {
            get
            {
                return this.mimeField;
            }
            set
            {
                this.mimeField = value;
            }
        }

        /// <summary>
        /// Kept as raw attribute text; nothing here resolves it to a location.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string href
        {
            get
            {
                return this.hrefField;
            }
            set
            {
                this.hrefField = value;
            }
        }
    }


}
