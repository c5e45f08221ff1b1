/*
 * Describes one layer record in which Visible and IsChanged always return true and Status always
 * returns the constant Changed. Only the IDs, number, sort order, names and reference fields vary
 * between instances.
 */
using VelnoVex;
using RenlaDex;
using SelraLin;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    /// <summary>
    /// Represents a DDB layer in a Melvofen database
    /// </summary>
    public class DDBLayers
    {
        // Status
        private const string _status = "Changed";

        public int DDBLayerRID { get; set; }

        public int DDBDwgRID { get; set; }

        public int Number { get; set; }

        public int SortOrder { get; set; }

        public bool Visible
        {
            get { return true; }
        }

        public string ID { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public bool IsChanged
        {
            get { return true; }
        }

        public string Status
        {
            get { return _status; }
        }

        public string RefObjType { get; set; }

        public int RefObjRID { get; set; }

        /// <summary>
        /// The nested Layers enum numbers four layers from 0 to 3; Number is a plain int and is not
        /// typed as, or checked against, this enum.
        /// </summary>
        public enum Layers
        {
            Default = 0,

            Surfaces = 1,
 
            Tags = 2,

            Labels = 3
        }
    }
}
