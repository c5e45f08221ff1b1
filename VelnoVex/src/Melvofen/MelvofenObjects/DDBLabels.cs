/*
 * Describes one label record in which Type, FontName and FontStyle come from constants and cannot
 * be set. Contents, Layer, Color, Width, LabelSize and Angle are assigned by callers and stored
 * unchecked.
 */
using System;
using VelnoVex;
using RenlaDex;
using SelraLin;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    /// <summary>
    /// Represents a DDB Label in a Melvofen database
    /// </summary>
    public class DDBLabels
    {
        // types
        private const string _type = "Default";
        private const string _font = "Arial";
        private const string _fontStyle = "Bold";
     
        // Color
        private string _color;

        public int ObjectRID { get; set; }

        public int DDBDwgRID { get; set; }

        public int EntityId { get; set; }

        public string Name { get; set; }

        public string Decription { get; set; }

        public string Contents { get; set; }

        public string Type
        {
            get { return _type; }
        }

        public string FontName
        {
            get { return _font; }
        }

        public string FontStyle
        {
            get { return _fontStyle; }
        }

        /// <summary>
        /// Layer is a plain int and is not typed as, or checked against, the values of
        /// DDBLayers.Layers.
        /// </summary>
        public int Layer { get; set; }

        /// <summary>
        /// Color has no default here, so it stays null until set, unlike DDBLines, whose color
        /// starts as Red.
        /// </summary>
        public string Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public double Width { get; set; }

        public double LabelSize { get; set; }

        public double Angle { get; set; }
    }
}
