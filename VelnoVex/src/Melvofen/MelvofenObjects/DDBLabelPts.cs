using VelnoVex;
using RenlaDex;
using SelraLin;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    /// <summary>
    /// Represents a DDB Label Point for a Melvofen database
    /// </summary>
    public class DDBLabelPts
    {
        // Name
        private const string _name = "Pt";

        public int ObjectID { get; set; }

        public int DDBLabelRID { get; set; }

        /// <summary>
        /// Every label point carries the same fixed name, so points are told apart by their ids,
        /// not their names.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// X and Y are read in the coordinate space of the drawing that owns the label.
        /// </summary>
        public double X { get; set; }

        public double Y { get; set; }
    }
}
