/*
 * Holds one option group as plain properties over private fields. It matches OptionCategory except
 * that it has no ImageName or WebGroupName.
 */
using RestSharp.Deserializers;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class OptionGroup
    {
        private string _description;
        private string _iDCol;
        private string _name;
        private string _optGroupFullID;
        /// <summary>
        /// SortOrder starts at 0, so an unset group sorts ahead of any group with a positive order.
        /// </summary>
        private int _sortOrder;

        public string Description { get { return _description; } set { _description = value; } }
        public string IDCol { get { return _iDCol; } set { _iDCol = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public string OptGroupFullID { get { return _optGroupFullID; } set { _optGroupFullID = value; } }
        public int SortOrder { get { return _sortOrder; } set { _sortOrder = value; } }
    }
}
