/*
 * Holds one option as string properties plus the bool IsCadOption, each over a private field.
 * ModelOption declares the same seven properties and adds four more. The two classes share no base
 * type, so a change to one does not carry to the other.
 */
using RestSharp.Deserializers;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class MasterOption
    {
        private string _category;
        private string _description;
        private string _groupID;
        private string _iD;
        private bool _isCadOption;
        private string _location;
        private string _name;

        public string Category { get { return _category; } set { _category = value; } }
        public string Description { get { return _description; } set { _description = value; } }
        public string GroupID { get { return _groupID; } set { _groupID = value; } }
        public string ID { get { return _iD; } set { _iD = value; } }
        public bool IsCadOption { get { return _isCadOption; } set { _isCadOption = value; } }
        public string Location { get { return _location; } set { _location = value; } }
        public string Name { get { return _name; } set { _name = value; } }
    }
}
