/*
 * Holds one business unit record as string and double properties. Each property only gets and sets
 * its own private field, with no checks or conversion. The RestSharp DeserializeAs attribute on BL
 * lets a deserializer fill it from a field named "B/L", which cannot be a C# identifier.
 */
using RestSharp.Deserializers;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class BusinessUnit
    {
        private string _bL;
        private string _bUnitID;
        private string _bUnitRID;
        private string _city;
        private string _country;
        private string _description;
        private string _enabledInWeb;
        private string _externalWebID;
        private double _geoLocLat;
        private double _geoLocLng;
        private string _legalName;
        private string _name;
        private string _parent;
        private string _phoneMain;
        private string _stateCode;
        private string _streetAddress;
        private string _webGroupName;
        private string _zipCode;

        /// <summary>
        /// The slash in "B/L" rules out a matching property name, so this attribute supplies the
        /// source name. Renaming the property keeps the mapping, but editing the string changes
        /// which incoming field fills BL.
        /// </summary>
        [DeserializeAs(Name="B/L")]
        public string BL { get { return _bL; } set { _bL = value; } }
        public string BUnitID { get { return _bUnitID; } set { _bUnitID = value; } }
        public string BUnitRID { get { return _bUnitRID; } set { _bUnitRID = value; } }
        public string City { get { return _city; } set { _city = value; } }
        public string Country { get { return _country; } set { _country = value; } }
        public string Description { get { return _description; } set { _description = value; } }
        /// <summary>
        /// EnabledInWeb is text rather than bool, so whatever value arrives is kept as is, and
        /// callers compare strings themselves.
        /// </summary>
        public string EnabledInWeb { get { return _enabledInWeb; } set { _enabledInWeb = value; } }
        public string ExternalWebID { get { return _externalWebID; } set { _externalWebID = value; } }
        /// <summary>
        /// Latitude and longitude are doubles that start at 0 and stay 0 when never set. An unset
        /// location therefore reads as 0, 0 and looks the same as a real point there.
        /// </summary>
        public double GeoLocLat { get { return _geoLocLat; } set { _geoLocLat = value; } }
        public double GeoLocLng { get { return _geoLocLng; } set { _geoLocLng = value; } }
        public string LegalName { get { return _legalName; } set { _legalName = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public string Parent { get { return _parent; } set { _parent = value; } }
        public string PhoneMain { get { return _phoneMain; } set { _phoneMain = value; } }
        public string StateCode { get { return _stateCode; } set { _stateCode = value; } }
        public string StreetAddress { get { return _streetAddress; } set { _streetAddress = value; } }
        public string WebGroupName { get { return _webGroupName; } set { _webGroupName = value; } }
        public string ZipCode { get { return _zipCode; } set { _zipCode = value; } }
    }
}
