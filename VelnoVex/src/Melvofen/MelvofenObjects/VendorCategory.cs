/*
 * Holds one vendor category record: text fields, an int sort order that defaults to 0, and two
 * string identifiers.
 */
namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class VendorCategory
    {
        private string _description;
        private string _name;
        private int _sortOrder;
        /// <summary>
        /// Shares its name with VendorDefinition.VndCategID, so a definition can be compared to its
        /// category by string; nothing enforces the match.
        /// </summary>
        private string _vndCategID;
        private string _vndCategRID;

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

        public int SortOrder
        {
            get { return _sortOrder; }
            set { _sortOrder = value; }
        }

        public string VndCategID
        {
            get { return _vndCategID; }
            set { _vndCategID = value; }
        }

        public string VndCategRID
        {
            get { return _vndCategRID; }
            set { _vndCategRID = value; }
        }
    }
}
