/*
 * Describes one polyline record in which Type, LineStyle, a LineWidth of 2.0 and a Closed flag of
 * true are fixed, while the IDs, names, Layer and Color are set by callers.
 */
using System;
using VelnoVex;
using RenlaDex;
using SelraLin;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    /// <summary>
    /// Represents a DDB line in a Melvofen database
    /// </summary>
    public class DDBLines
    {
        // Type
        private const string _type = "PolyLine";

        // LineStyle
        private const string _style = "Solid";

        public int DDBLineRID { get; set; }

        public int DDBDwgRID { get; set; }

        public int EntityId { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Type
        {
            get { return _type; }
        }

        public int Layer { get; set; }

        /// <summary>
        /// Default to Red
        /// </summary>
        public string Color
        {
            get { return _color; }
            set { _color = value; }
        }
        /// <summary>
        /// This field is declared after the Color property it backs, but field initialisers run at
        /// construction regardless of order, so every new line starts as Red until Color is
        /// assigned.
        /// </summary>
        private string _color = "Red";

        public double LineWidth
        {
            get { return 2.00; }
        }

        public string LineStyle
        {
            get { return _style; }
        }

        public bool Closed
        {
            get { return true; }
        }
    }
}
