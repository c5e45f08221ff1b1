/*
 * Holds one vendor definition record as settable strings with no logic, shaped for RestSharp
 * deserialization. Only VCBU carries a DeserializeAs attribute; the other properties have none and
 * are matched by their own names. VndCategID can be compared with VendorCategory.VndCategID.
 */
using RestSharp.Deserializers;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class VendorDefinition
    {
        private string _bUnitID;
        private string _holdPO;
        private string _name;
        private string _status;
        private string _vCBU;
        private string _vndCategID;
        private string _vndDefRID;
        private string _vndID;

        public string BUnitID
        {
            get { return _bUnitID; }
            set { _bUnitID = value; }
        }

        public string HoldPO
        {
            get { return _holdPO; }
            set { _holdPO = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// The source field is named VC/BU, which cannot be a C# identifier, so this attribute
        /// tells RestSharp's deserializer to fill VCBU from it. Without the attribute, the property
        /// would have to match by the name VCBU instead.
        /// </summary>
        [DeserializeAs(Name = "VC/BU")]
        public string VCBU
        {
            get { return _vCBU; }
            set { _vCBU = value; }
        }

        public string VndCategID
        {
            get { return _vndCategID; }
            set { _vndCategID = value; }
        }

        public string VndDefRID
        {
            get { return _vndDefRID; }
            set { _vndDefRID = value; }
        }

        public string VndID
        {
            get { return _vndID; }
            set { _vndID = value; }
        }
    }
}
