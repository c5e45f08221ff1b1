/*
 * Holds one option value record as settable properties backed by private fields, with no logic.
 * Its class and type are kept as the strings OVClass and OVType rather than as OptionValueClass or
 * OptionValueType objects. Unset strings stay null, the dates stay DateTime.MinValue and the
 * numbers stay zero.
 */
using System;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class OptionValue
    {
        /// <summary>
        /// Two identifier strings. BOMItmID matches OptionSelection.BOMItmID by name, but neither
        /// class checks that they are consistent.
        /// </summary>
        private string _bOMID;
        private string _bOMItmID;
        private string _color;
        /// <summary>
        /// Unset dates read as DateTime.MinValue, and no order between the two is enforced.
        /// </summary>
        private DateTime _dateEffective;
        private DateTime _dateExpiration;
        private double _depositPercent;
        private string _description;
        private string _isModelSpecific;
        private string _name;
        private string _optValFullID;
        private string _optValID;
        private string _otyUnit;
        /// <summary>
        /// OVClass and OVType are plain strings, so renaming a class or type record does not update
        /// them.
        /// </summary>
        private string _oVClass;
        private string _oVType;
        /// <summary>
        /// Kept as an identifier string that nothing here resolves.
        /// </summary>
        private string _prcOptID;
        /// <summary>
        /// An int sort key that is 0 when unset.
        /// </summary>
        private int _sortOrder;
        private string _stlColSet;
        private string _style;
        /// <summary>
        /// A text flag like IsModelSpecific; any string, including null, is accepted.
        /// </summary>
        private string _usePriceLevels;

        public string BOMID
        {
            get { return _bOMID; }
            set { _bOMID = value; }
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

        public DateTime DateEffective
        {
            get { return _dateEffective; }
            set { _dateEffective = value; }
        }

        public DateTime DateExpiration
        {
            get { return _dateExpiration; }
            set { _dateExpiration = value; }
        }

        public double DepositPercent
        {
            get { return _depositPercent; }
            set { _depositPercent = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Follows the same string-flag convention as OptionSelection.IsModelSpecific.
        /// </summary>
        public string IsModelSpecific
        {
            get { return _isModelSpecific; }
            set { _isModelSpecific = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string OptValFullID
        {
            get { return _optValFullID; }
            set { _optValFullID = value; }
        }

        public string OptValID
        {
            get { return _optValID; }
            set { _optValID = value; }
        }

        public string OtyUnit
        {
            get { return _otyUnit; }
            set { _otyUnit = value; }
        }

        public string OVClass
        {
            get { return _oVClass; }
            set { _oVClass = value; }
        }

        public string OVType
        {
            get { return _oVType; }
            set { _oVType = value; }
        }

        public string PrcOptID
        {
            get { return _prcOptID; }
            set { _prcOptID = value; }
        }

        public int SortOrder
        {
            get { return _sortOrder; }
            set { _sortOrder = value; }
        }

        public string StlColSet
        {
            get { return _stlColSet; }
            set { _stlColSet = value; }
        }

        public string Style
        {
            get { return _style; }
            set { _style = value; }
        }

        public string UsePriceLevels
        {
            get { return _usePriceLevels; }
            set { _usePriceLevels = value; }
        }
    }
}
