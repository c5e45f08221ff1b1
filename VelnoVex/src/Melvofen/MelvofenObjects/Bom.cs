/*
 * Holds one BOM record as settable properties over private fields, with values stored and returned
 * unchanged. Flag-like members such as IsCADBOM and Precut are strings, so any text, or null, may
 * be held. The double members start at 0.0 and the strings start as null.
 */
using System;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    /// <summary>
    /// Represents a BOM in a Melvofen database
    /// </summary>
    public class Bom
    {
        /// <summary>
        /// _bOMFullID and _bOMID are set independently; the class neither derives nor compares
        /// them.
        /// </summary>
        private string _bOMFullID;
        private string _bOMID;
        /// <summary>
        /// _bOMItmClass holds text only, not a reference to a BomItemClass object.
        /// </summary>
        private string _bOMItmClass;
        private string _description;
        private string _isCADBOM;
        private string _name;
        /// <summary>
        /// _optValClass and _optValType are plain strings with no link to any other member of this
        /// class.
        /// </summary>
        private string _optValClass;
        private string _optValType;
        private string _packaging;
        private string _precut;
        private string _qtyUnit;
        private string _rolloutLocation;
        private string _rolloutUse;
        /// <summary>
        /// No unit is stored with this value, and none is applied here.
        /// </summary>
        private double _stockLength;
        private string _type;
        /// <summary>
        /// _wasteFactor starts at 0.0 and is not range-checked, so any value, including a negative
        /// one, is accepted as given.
        /// </summary>
        private double _wasteFactor;
        public string BOMFullID
        {
            get { return _bOMFullID; }
            set { _bOMFullID = value; }
        }

        public string BOMID
        {
            get { return _bOMID; }
            set { _bOMID = value; }
        }

        public string BOMItmClass
        {
            get { return _bOMItmClass; }
            set { _bOMItmClass = value; }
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

        public double StockLength
        {
            get { return _stockLength; }
            set { _stockLength = value; }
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
