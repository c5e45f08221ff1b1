/*
 * Holds one community record as properties that read and write private fields with no validation.
 * Most values are strings, including IsMultiFamily and UsesPhases, while FollowUpWorkflow is an
 * int and TaxPercentage a double. None of the properties carry a DeserializeAs attribute.
 */
namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class Community
    {
        private string _antiMonotonyRule;
        private string _bUnitID;
        private string _city;
        private string _communityID;
        private string _communityRID;
        private string _county;
        private string _description;
        /// <summary>
        /// An int that starts at 0, so an unset value and an explicit 0 look the same.
        /// </summary>
        private int _followUpWorkflow;
        private string _isMultiFamily;
        private string _modelList;
        private string _name;
        private string _props;
        private string _salesOfficeCity;
        private string _salesOfficeCounty;
        private string _salesOfficeState;
        private string _salesOfficeZip;
        private string _shortID;
        private string _stateCode;
        private string _status;
        /// <summary>
        /// Kept exactly as given and never scaled here, so 6.25 stays 6.25 and is not turned into
        /// 0.0625. Being a double, it is held in binary floating point.
        /// </summary>
        private double _taxPercentage;
        private string _usesPhases;
        private string _zipCode;

        public string AntiMonotonyRule { get { return _antiMonotonyRule; } set { _antiMonotonyRule = value; } }
        public string BUnitID { get { return _bUnitID; } set { _bUnitID = value; } }
        public string City { get { return _city; } set { _city = value; } }
        public string CommunityID { get { return _communityID; } set { _communityID = value; } }
        public string CommunityRID { get { return _communityRID; } set { _communityRID = value; } }
        public string County { get { return _county; } set { _county = value; } }
        public string Description { get { return _description; } set { _description = value; } }
        public int FollowUpWorkflow { get { return _followUpWorkflow; } set { _followUpWorkflow = value; } }
        /// <summary>
        /// IsMultiFamily and UsesPhases are strings, not bools, so text such as "Y" or "true"
        /// passes through unchanged and each caller decides how to read it.
        /// </summary>
        public string IsMultiFamily { get { return _isMultiFamily; } set { _isMultiFamily = value; } }
        public string ModelList { get { return _modelList; } set { _modelList = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public string Props { get { return _props; } set { _props = value; } }
        /// <summary>
        /// The SalesOffice properties are separate from City, County, StateCode and ZipCode. The
        /// two sets can differ, and nothing here copies one into the other.
        /// </summary>
        public string SalesOfficeCity { get { return _salesOfficeCity; } set { _salesOfficeCity = value; } }
        public string SalesOfficeCounty { get { return _salesOfficeCounty; } set { _salesOfficeCounty = value; } }
        public string SalesOfficeState { get { return _salesOfficeState; } set { _salesOfficeState = value; } }
        public string SalesOfficeZip { get { return _salesOfficeZip; } set { _salesOfficeZip = value; } }
        public string ShortID { get { return _shortID; } set { _shortID = value; } }
        public string StateCode { get { return _stateCode; } set { _stateCode = value; } }
        public string Status { get { return _status; } set { _status = value; } }
        public double TaxPercentage { get { return _taxPercentage; } set { _taxPercentage = value; } }
        public string UsesPhases { get { return _usesPhases; } set { _usesPhases = value; } }
        public string ZipCode { get { return _zipCode; } set { _zipCode = value; } }
    }
}
