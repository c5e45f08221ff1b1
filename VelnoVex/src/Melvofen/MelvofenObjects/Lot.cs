/*
 * Holds one lot record as properties over private fields, with no validation or conversion. Three
 * properties carry RestSharp DeserializeAs attributes because their source names, "Block#",
 * "Filing#" and "CommunityID|LotID", contain characters C# identifiers cannot hold. The int
 * properties start at 0, so a missing number reads as 0.
 */
using System;

using RestSharp.Deserializers;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class Lot
    {
        private string _block;
        private string _city;
        private string _communityIDLotID;
        private string _description;
        private int _excludedModels;
        private string _filing;
        private string _foundation;
        private string _garage;
        private string _grade;
        private string _handing;
        private string _iD;
        private int _lotNumber;
        private string _lotPremium;
        private string _lotRID;
        private string _lotSize;
        private string _name;
        private int _neighbors;
        private string _notes;
        private string _parcelID;
        private int _phaseID;
        private string _sectionID;
        private string _sellerName;
        private string _sellerNotes;
        private string _status;
        private string _streetAddress;
        private string _type;
        private string _zipCode;

        /// <summary>
        /// A "#" cannot be part of a property name, so this attribute ties Block to "Block#".
        /// Editing the string changes which incoming field fills Block.
        /// </summary>
        [DeserializeAs(Name="Block#")]
        public string Block { get { return _block; } set { _block = value; } }
        public string City { get { return _city; } set { _city = value; } }
        /// <summary>
        /// The source name contains "|", which an identifier cannot. The value itself is kept as
        /// one string, and nothing here splits it.
        /// </summary>
        [DeserializeAs(Name="CommunityID|LotID")]
        public string CommunityIDLotID { get { return _communityIDLotID; } set { _communityIDLotID = value; } }
        public string Description { get { return _description; } set { _description = value; } }
        /// <summary>
        /// ExcludedModels is an int, not a list, and starts at 0 like LotNumber, Neighbors and
        /// PhaseID.
        /// </summary>
        public int ExcludedModels { get { return _excludedModels; } set { _excludedModels = value; } }
        /// <summary>
        /// Same reason as Block: the "#" in "Filing#" needs this attribute to reach the Filing
        /// property.
        /// </summary>
        [DeserializeAs(Name="Filing#")]
        public string Filing { get { return _filing; } set { _filing = value; } }
        public string Foundation { get { return _foundation; } set { _foundation = value; } }
        public string Garage { get { return _garage; } set { _garage = value; } }
        public string Grade { get { return _grade; } set { _grade = value; } }
        public string Handing { get { return _handing; } set { _handing = value; } }
        public string ID { get { return _iD; } set { _iD = value; } }
        public int LotNumber { get { return _lotNumber; } set { _lotNumber = value; } }
        /// <summary>
        /// LotPremium and LotSize are strings, so these values arrive and leave as text with no
        /// numeric parsing.
        /// </summary>
        public string LotPremium { get { return _lotPremium; } set { _lotPremium = value; } }
        public string LotRID { get { return _lotRID; } set { _lotRID = value; } }
        public string LotSize { get { return _lotSize; } set { _lotSize = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public int Neighbors { get { return _neighbors; } set { _neighbors = value; } }
        public string Notes { get { return _notes; } set { _notes = value; } }
        public string ParcelID { get { return _parcelID; } set { _parcelID = value; } }
        public int PhaseID { get { return _phaseID; } set { _phaseID = value; } }
        public string SectionID { get { return _sectionID; } set { _sectionID = value; } }
        public string SellerName { get { return _sellerName; } set { _sellerName = value; } }
        public string SellerNotes { get { return _sellerNotes; } set { _sellerNotes = value; } }
        public string Status { get { return _status; } set { _status = value; } }
        public string StreetAddress { get { return _streetAddress; } set { _streetAddress = value; } }
        public string Type { get { return _type; } set { _type = value; } }
        public string ZipCode { get { return _zipCode; } set { _zipCode = value; } }
    }
}
