using VelnoVex;
using RenlaDex;
using SelraLin;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    /// <summary>
    /// Represents a DDB line point in a Melvofen database
    /// </summary>
    public class DDBLinePts
    {
        // Name
        private const string _name = "Pt";

        public int DDBLinePtRID { get; set; }

        public int DDBLineRID { get; set; }

        /// <summary>
        /// Every line point shares one fixed name, so order and identity come only from the ids.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        public double X { get; set; }

        public double Y { get; set; }
    }
}
