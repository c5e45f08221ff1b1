/*
 * XML mapping for an OpsMonitorSettings root element in no namespace that holds one Setting
 * element, made of Key and Value child elements.
 */
namespace SelraLin.XML
{


    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class OpsMonitorSettings
    {

        /// <summary>
        /// Only one Setting is modelled; the root holds a single reference rather than an array.
        /// </summary>
        private OpsMonitorSettingsSetting settingField;

        public OpsMonitorSettingsSetting Setting
        {
            get
            {
                return this.settingField;
            }
            set
            {
                this.settingField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class OpsMonitorSettingsSetting
    {

        private string keyField;

        private string valueField;

        /// <summary>
        /// Key and Value have no XmlAttribute mark, so they map to child elements, not attributes;
        /// a missing element leaves its string null.
        /// </summary>
        public string Key
        {
            get
            {
                return this.keyField;
            }
            set
            {
                this.keyField = value;
            }
        }

        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }


}
