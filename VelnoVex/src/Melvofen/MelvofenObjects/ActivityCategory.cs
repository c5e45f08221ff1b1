/*
 * Holds one ActivityCategory record as four settable properties over private fields, with no
 * validation or conversion; strings start null and SortOrder starts at 0.
 */
namespace VelnoVex.Melvofen.MelvofenObjects
{
    /// <summary>
    /// Represents an ActivityCategory in a Melvofen database
    /// </summary>
    public class ActivityCategory
    {
        private string _actCategRID;
        private string _description;
        private string _name;
        /// <summary>
        /// SortOrder is only stored; no code in this class orders categories by it.
        /// </summary>
        private int _sortOrder;

        public string ActCategRID
        {
            get { return _actCategRID; }
            set { _actCategRID = value; }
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

        public int SortOrder
        {
            get { return _sortOrder; }
            set { _sortOrder = value; }
        }
    }
}
