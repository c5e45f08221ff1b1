/*
 * Holds a home as two string properties, Description and HomeFullId, each backed by a private
 * field.
 */
namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class Home
    {
        private string _description;
        private string _homeFullId;

        public string Description { get { return _description; } set { _description = value; } }
        public string HomeFullId { get { return _homeFullId; } set { _homeFullId = value; } }
    }
}
