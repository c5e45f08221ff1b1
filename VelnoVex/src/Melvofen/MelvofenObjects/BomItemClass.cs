namespace VelnoVex.Melvofen.MelvofenObjects
{
    /// <summary>
    /// Represents a BomItemClass in a Melvofen database
    /// </summary>
    public class BomItemClass
    {
        private string _acts;
        private string _bOMItmClassFullID;
        private string _defaultAct;
        private string _description;
        private string _name;
        /// <summary>
        /// Acts holds the activities as one string rather than a list, and DefaultAct is a separate
        /// string.
        /// </summary>
        public string Acts
        {
            get { return _acts; }
            set { _acts = value; }
        }

        /// <summary>
        /// The full id is a separate string from the name, and nothing here ties the two together.
        /// </summary>
        public string BOMItmClassFullID
        {
            get { return _bOMItmClassFullID; }
            set { _bOMItmClassFullID = value; }
        }

        public string DefaultAct
        {
            get { return _defaultAct; }
            set { _defaultAct = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
