/*
 * Holds one option category as properties over private fields. Values are stored as given, with no
 * validation.
 */
using RestSharp.Deserializers;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class OptionCategory
    {
        private string _description;
        private string _iDCol;
        private string _imageName;
        private string _name;
        private string _optCategFullID;
        /// <summary>
        /// SortOrder is an int, so ordering is numeric and 2 comes before 10. An unset value is 0
        /// and sorts ahead of any positive order.
        /// </summary>
        private int _sortOrder;
        private string _webGroupName;

        public string Description { get { return _description; } set { _description = value; } }
        /// <summary>
        /// IDCol is a plain string, and nothing here ties it to OptCategFullID.
        /// </summary>
        public string IDCol { get { return _iDCol; } set { _iDCol = value; } }
        public string ImageName { get { return _imageName; } set { _imageName = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public string OptCategFullID { get { return _optCategFullID; } set { _optCategFullID = value; } }
        public int SortOrder { get { return _sortOrder; } set { _sortOrder = value; } }
        public string WebGroupName { get { return _webGroupName; } set { _webGroupName = value; } }
    }
}
