/*
 * Holds one section record as six settable strings with no logic or validation. CommunityID is a
 * string with no link to any community object, and nothing here keeps SectionID and SectionRID in
 * step.
 */
namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class Section
    {
        private string _communityID;
        private string _description;
        private string _name;
        private string _sectionID;
        private string _sectionRID;
        /// <summary>
        /// Free text; no set of allowed values is enforced.
        /// </summary>
        private string _status;

        public string CommunityID
        {
            get { return _communityID; }
            set { _communityID = value; }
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

        public string SectionID
        {
            get { return _sectionID; }
            set { _sectionID = value; }
        }

        public string SectionRID
        {
            get { return _sectionRID; }
            set { _sectionRID = value; }
        }

        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }
    }
}
