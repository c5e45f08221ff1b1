/*
 * Holds a reference to one object as two strings, RefObjFullID and RefObjType, each a getter and
 * setter over a private field.
 */
using RestSharp.Deserializers;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class OpsDocumentSet
    {
        private string _RefObjFullID;
        private string _RefObjType;

        public string RefObjFullID { get { return _RefObjFullID; } set { _RefObjFullID = value; } }
        public string RefObjType { get { return _RefObjType; } set { _RefObjType = value; } }
    }
}
