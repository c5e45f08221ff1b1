/*
 * Holds one BOM Phase record as four string properties backed by private fields; each value is
 * stored and returned unchanged, and each starts as null.
 */
namespace VelnoVex.Melvofen.MelvofenObjects
{
    /// <summary>
    /// Represents a BOM Phase in a Melvofen database
    /// </summary>
    public class BOMPhase
    {
        /// <summary>
        /// _bomPhaseFullID and _bomPhaseID are kept independently; setting one never updates or
        /// checks the other.
        /// </summary>
        private string _bomPhaseFullID;
        private string _bomPhaseID;
        private string _name;
        private string _description;

        public string BomPhaseFullID
        {
            get { return _bomPhaseFullID; }
            set { _bomPhaseFullID = value; }
        }

        public string BomPhaseID
        {
            get { return _bomPhaseID; }
            set { _bomPhaseID = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
    }
}
