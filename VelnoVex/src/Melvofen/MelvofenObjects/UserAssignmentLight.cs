/*
 * Carries only a role name and a BunitID string. It is a smaller shape than UserAssignment, which
 * holds a RoleID rather than a name.
 */
namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class UserAssignmentLight
    {
        private string _roleName;
        private string _bunitID;

        public string RoleName
        {
            get { return _roleName; }
            set { _roleName = value; }
        }

        public string BunitID
        {
            get { return _bunitID; }
            set { _bunitID = value; }
        }
    }
}
