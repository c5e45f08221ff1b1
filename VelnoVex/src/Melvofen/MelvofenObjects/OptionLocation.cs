/*
 * Holds one option location with the same shape as OptionCategory, its full ID kept in
 * OptLoctnFullID. The properties only read and write private fields.
 */
using RestSharp.Deserializers;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class OptionLocation
    {
        private string _description;
        private string _iDCol;
        /// <summary>
        /// ImageName is just a string, and no file lookup or existence check happens here.
        /// </summary>
        private string _imageName;
        private string _name;
        private string _optLoctnFullID;
        /// <summary>
        /// An int SortOrder, so ordering is numeric and an unset value of 0 sorts ahead of any
        /// positive order.
        /// </summary>
        private int _sortOrder;
        private string _webGroupName;

        public string Description { get { return _description; } set { _description = value; } }
        public string IDCol { get { return _iDCol; } set { _iDCol = value; } }
        public string ImageName { get { return _imageName; } set { _imageName = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public string OptLoctnFullID { get { return _optLoctnFullID; } set { _optLoctnFullID = value; } }
        public int SortOrder { get { return _sortOrder; } set { _sortOrder = value; } }
        public string WebGroupName { get { return _webGroupName; } set { _webGroupName = value; } }
    }
}
