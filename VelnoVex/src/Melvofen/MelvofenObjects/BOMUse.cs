/*
 * Holds one BOM Use record as settable properties over private fields, passing values through
 * without validation or conversion. Both date fields start at a fixed year-1900 value built in
 * their initialisers instead of the DateTime default, so a new object carries that date until a
 * caller overwrites it. Other strings start null, Quantity at 0.0 and SortOrder at 0. No logic
 * links the members, so consistency between them, such as the effective date preceding the
 * expiration date, is not checked here.
 */
using System;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    /// <summary>
    /// Represents a BOM Use in a Melvofen database
    /// </summary>
    public class BOMUse
    {
        private string _bOMID;
        private string _bOMUseFullID;
        private string _bUnitID;
        private string _condition;
        /// <summary>
        /// A reader testing for an unset date must compare against this same initial value;
        /// default(DateTime) never matches an untouched object.
        /// </summary>
        private DateTime _dateEffective = new DateTime(1900, 1, 1);

        /// <summary>
        /// Same starting value as _dateEffective, so an untouched object has an expiration equal to
        /// its effective date.
        /// </summary>
        private DateTime _dateExpiration = new DateTime(1900, 1, 1);

        private string _description;
        private string _drawingID;
        private string _filterCondition;
        private string _instruction;
        private string _isCondPriceBOM;
        private string _isMasterBOM;
        private string _modelID;
        private string _name;
        private string _optSelID;
        private string _optValID;
        private string _optValType;
        /// <summary>
        /// Stored as a double, so fractional quantities are kept, and zero or negative values are
        /// not rejected.
        /// </summary>
        private double _quantity;
        private int _sortOrder;

        /// <summary>
        /// BOMID and BOMUseFullID are independent values; nothing derives one from the other.
        /// </summary>
        public string BOMID
        {
            get { return _bOMID; }
            set { _bOMID = value; }
        }

        public string BOMUseFullID
        {
            get { return _bOMUseFullID; }
            set { _bOMUseFullID = value; }
        }

        public string BUnitID
        {
            get { return _bUnitID; }
            set { _bUnitID = value; }
        }

        /// <summary>
        /// Condition and FilterCondition are separate strings, and neither is parsed or evaluated
        /// here.
        /// </summary>
        public string Condition
        {
            get { return _condition; }
            set { _condition = value; }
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

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string DrawingID
        {
            get { return _drawingID; }
            set { _drawingID = value; }
        }

        public string FilterCondition
        {

            get { return _filterCondition; }
            set { _filterCondition = value; }
        }

        public string Instruction
        {
            get { return _instruction; }
            set { _instruction = value; }
        }

        public string IsCondPriceBOM
        {
            get { return _isCondPriceBOM; }
            set { _isCondPriceBOM = value; }
        }

        public string IsMasterBOM
        {
            get { return _isMasterBOM; }
            set { _isMasterBOM = value; }
        }

        public string ModelID
        {
            get { return _modelID; }
            set { _modelID = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string OptSelID
        {
            get { return _optSelID; }
            set { _optSelID = value; }
        }

        public string OptValID
        {
            get { return _optValID; }
            set { _optValID = value; }
        }

        public string OptValType
        {
            get { return _optValType; }
            set { _optValType = value; }
        }

        public double Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        public int SortOrder
        {
            get { return _sortOrder; }
            set { _sortOrder = value; }
        }
    }
}
