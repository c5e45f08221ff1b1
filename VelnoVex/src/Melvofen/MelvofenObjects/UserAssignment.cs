/*
 * Holds one user assignment record as eight settable strings with no logic. Even the yes/no style
 * AcceptUserNotifs is text, so callers compare strings.
 */
namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class UserAssignment
    {
        private string _acceptUserNotifs;
        /// <summary>
        /// Spelled BunitID here but BUnitID in OptionSelectionMenu and VendorDefinition, so a
        /// case-sensitive name match treats these as different names.
        /// </summary>
        private string _bunitID;
        private string _description;
        /// <summary>
        /// A plain string; this class does not check that it is unique across assignments.
        /// </summary>
        private string _key;
        private string _name;
        /// <summary>
        /// An identifier string; UserAssignmentLight carries a role name instead.
        /// </summary>
        private string _roleID;
        private string _userAssmtRID;
        private string _userName;

        public string AcceptUserNotifs
        {
            get { return _acceptUserNotifs; }
            set { _acceptUserNotifs = value; }
        }

        public string BunitID
        {
            get { return _bunitID; }
            set { _bunitID = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string RoleID
        {
            get { return _roleID; }
            set { _roleID = value; }
        }

        public string UserAssmtRID
        {
            get { return _userAssmtRID; }
            set { _userAssmtRID = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
    }
}
