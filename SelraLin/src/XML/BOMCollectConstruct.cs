/*
 * XML-serializable record saying whether a construct is collected, with its location, BOM phase
 * and mirror mode; it sorts by construct text, clones into a new instance, and matches constructs
 * by file name alone.
 */
using System.Xml.Serialization;
using System;
using System.IO;

namespace SelraLin.XML
{


    /// <summary>
    /// The type is serialized as BOMCollectConstructs and the Construct property as the element
    /// Constructs, so renaming the class or property does not change the XML.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("BOMCollectConstructs")]
    public class BOMCollectConstruct : IComparable<BOMCollectConstruct>, ICloneable
    {
        public bool Collect { get; set; }

        [XmlElement("Constructs")]
        public string Construct { get; set; }

        public string Location { get; set; }
        public string BOMPhase { get; set; }
        public MirrorMode MirrorMode { get; set; }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances while reading.
        /// </summary>
        public BOMCollectConstruct()
        {

        }

        public BOMCollectConstruct(bool collect, string construct, string location, string bomPhase, MirrorMode mirrorMode)
        {
            Collect = collect;
            Construct = construct;
            Location = location;
            BOMPhase = bomPhase;
            this.MirrorMode = mirrorMode;
        }

        /// <summary>
        /// Compares two <see cref="BOMCollectConstruct"/> objects based on the Construct property.
        /// </summary>
        /// <param name="other">The other construct to compare to</param>
        /// <returns>The comparison value</returns>
        public int CompareTo(BOMCollectConstruct other)
        {
            // string.Compare without options is culture-sensitive and case-sensitive; a null
            // Construct sorts before any string, while other itself must not be null.
            return string.Compare(Construct, other.Construct);
        }

        public object Clone()
        {
            // Copies all five values through the full constructor.
            return new BOMCollectConstruct(Collect, Construct, Location, BOMPhase, this.MirrorMode);
        }

        public bool IsMatchingConstruct(string construct) 
        {
            // Directory and extension are dropped from both sides and case is ignored, so
            // "parts/Wall.dwg" matches "WALL.DXF"; two nulls also match, since
            // GetFileNameWithoutExtension returns null for null.
            return string.Equals(Path.GetFileNameWithoutExtension(Construct), Path.GetFileNameWithoutExtension(construct),StringComparison.OrdinalIgnoreCase);
        }
    }
}
