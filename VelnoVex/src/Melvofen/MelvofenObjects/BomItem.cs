/*
 * Holds one BOM item record as settable properties over private fields, with no validation,
 * conversion or logic linking members. It repeats many of the same-named members Bom carries, such
 * as BOMItmClass, Packaging, StockLength and WasteFactor, but the two classes share no base type
 * or code, so each copy is set and read separately. Strings start null, the doubles Multiplier,
 * StockLength and WasteFactor start at 0.0, and SortOrder starts at 0.
 */
using System;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    /// <summary>
    /// Represents a BomItem in a Melvofen database
    /// </summary>
    public class BomItem
    {
        /// <summary>
        /// _bidItmID and _bIDItmName are kept separately and never looked up from each other; their
        /// properties are spelled BidItmID and BIDItmName, so code that binds or reflects by name
        /// must match that exact casing.
        /// </summary>
        private string _bidItmID;
        private string _bIDItmName;
        /// <summary>
        /// _bidItmQtyUnit and _qtyUnit are two separate strings; setting one leaves the other
        /// unchanged.
        /// </summary>
        private string _bidItmQtyUnit;
        private string _bOMItmClass;
        /// <summary>
        /// _bOMItmFullID and _bOMItmID are stored independently, and neither is built from the
        /// other.
        /// </summary>
        private string _bOMItmFullID;
        private string _bOMItmID;
        /// <summary>
        /// _color and _style are free text with no set of allowed values.
        /// </summary>
        private string _color;
        private string _description;
        private string _isCADBOM;
        /// <summary>
        /// The three Is...Specific fields, like _isTaxable, are strings rather than bools, so no
        /// fixed set of values is enforced.
        /// </summary>
        private string _isModelSpecific;
        private string _isOptSelSpecific;
        private string _isOptValSpecific;
        private string _isTaxable;
        /// <summary>
        /// _multiplier starts at 0.0 when never set, so a caller that multiplies by it without
        /// assigning it first gets zero.
        /// </summary>
        private double _multiplier;
        private string _name;
        private string _optValClass;
        private string _optValType;
        private string _packaging;
        /// <summary>
        /// The Part... fields hold free text; none is parsed or checked against another member.
        /// </summary>
        private string _partDesc;
        private string _partHand;
        private string _partMfgr;
        private string _partSize;
        private string _precut;
        private string _qtyUnit;
        private string _rolloutLocation;
        private string _rolloutUse;
        /// <summary>
        /// _sortOrder is only stored; nothing in this class orders items by it.
        /// </summary>
        private int _sortOrder;
        /// <summary>
        /// _stockLength and _wasteFactor have the same types and 0.0 defaults as the matching Bom
        /// fields, but this class never copies them from a Bom.
        /// </summary>
        private double _stockLength;
        private string _style;
        private string _type;
        private double _wasteFactor;
        public string BidItmID
        {
            get { return _bidItmID; }
            set { _bidItmID = value; }
        }

        public string BIDItmName
        {
            get { return _bIDItmName; }
            set { _bIDItmName = value; }
        }

        public string BidItmQtyUnit
        {
            get { return _bidItmQtyUnit; }
            set { _bidItmQtyUnit = value; }
        }

        public string BOMItmClass
        {
            get { return _bOMItmClass; }
            set { _bOMItmClass = value; }
        }

        public string BOMItmFullID
        {
            get { return _bOMItmFullID; }
            set { _bOMItmFullID = value; }
        }

        public string BOMItmID
        {
            get { return _bOMItmID; }
            set { _bOMItmID = value; }
        }

        public string Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string IsCADBOM
        {
            get { return _isCADBOM; }
            set { _isCADBOM = value; }
        }

        public string IsModelSpecific
        {
            get { return _isModelSpecific; }
            set { _isModelSpecific = value; }
        }

        public string IsOptSelSpecific
        {
            get { return _isOptSelSpecific; }
            set { _isOptSelSpecific = value; }
        }

        public string IsOptValSpecific
        {
            get { return _isOptValSpecific; }
            set { _isOptValSpecific = value; }
        }

        public string IsTaxable
        {
            get { return _isTaxable; }
            set { _isTaxable = value; }
        }

        public double Multiplier
        {
            get { return _multiplier; }
            set { _multiplier = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string OptValClass
        {
            get { return _optValClass; }
            set { _optValClass = value; }
        }

        public string OptValType
        {
            get { return _optValType; }
            set { _optValType = value; }
        }

        public string Packaging
        {
            get { return _packaging; }
            set { _packaging = value; }
        }

        public string PartDesc
        {
            get { return _partDesc; }
            set { _partDesc = value; }
        }

        public string PartHand
        {
            get { return _partHand; }
            set { _partHand = value; }
        }

        public string PartMfgr
        {
            get { return _partMfgr; }
            set { _partMfgr = value; }
        }

        public string PartSize
        {
            get { return _partSize; }
            set { _partSize = value; }
        }

        public string Precut
        {
            get { return _precut; }
            set { _precut = value; }
        }

        public string QtyUnit
        {
            get { return _qtyUnit; }
            set { _qtyUnit = value; }
        }

        public string RolloutLocation
        {
            get { return _rolloutLocation; }
            set { _rolloutLocation = value; }
        }

        public string RolloutUse
        {
            get { return _rolloutUse; }
            set { _rolloutUse = value; }
        }

        public int SortOrder
        {
            get { return _sortOrder; }
            set { _sortOrder = value; }
        }

        public double StockLength
        {
            get { return _stockLength; }
            set { _stockLength = value; }
        }

        public string Style
        {
            get { return _style; }
            set { _style = value; }
        }

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public double WasteFactor
        {
            get { return _wasteFactor; }
            set { _wasteFactor = value; }
        }
    }
}
