/*
 * Holds a user's name fields and two integer identifiers, all settable with no logic.
 */
namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class UserInformation
    {
        private string _userName;
        private string _name;
        /// <summary>
        /// Both identifiers are ints, unlike the string IDs in the sibling classes, so an unset one
        /// reads as 0.
        /// </summary>
        private int _ralrarexUserRID;
        private int _ralrarexUserID;

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public int RALRAREXUserRID
        {
            get { return _ralrarexUserRID; }
            set { _ralrarexUserRID = value; }
        }

        public int RALRAREXUserID
        {
            get { return _ralrarexUserID; }
            set { _ralrarexUserID = value; }
        }
    }
}
