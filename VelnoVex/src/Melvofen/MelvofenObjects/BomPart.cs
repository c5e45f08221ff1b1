/*
 * Holds one BOM part record as settable properties over private fields, with no validation,
 * conversion or logic between members. Unlike in BOMUse, the two dates have no initialiser, so
 * they start at default(DateTime), the earliest value the type can hold. The numeric fields D1,
 * D2, D3, Quantity and Waste start at 0.0, and the other members start at null.
 */
using System;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    /// <summary>
    /// Represents a BomPart in a Melvofen database
    /// </summary>
    public class BomPart
    {
        /// <summary>
        /// The ID fields here are strings that refer to other records only by value; no object
        /// references are held, so consistency with those records is not checked in this class.
        /// </summary>
        private string _actID;
        private string _bOMID;
        private string _bOMItmID;
        private string _bOMPrtFullID;
        private string _condition;
        /// <summary>
        /// _d1, _d2 and _d3 are three independent doubles with no unit or range enforced here.
        /// </summary>
        private double _d1;
        private double _d2;
        private double _d3;
        /// <summary>
        /// Because these dates start at DateTime.MinValue, a check written against BOMUse's
        /// year-1900 starting value does not recognise an untouched BomPart date as unset.
        /// </summary>
        private DateTime _dateEffective;
        private DateTime _dateExpiration;
        private string _filterCondition;
        /// <summary>
        /// _isDiscPart and _isTaxablePart are strings rather than bools, like the flag fields of
        /// the other record classes.
        /// </summary>
        private string _isDiscPart;
        private string _isTaxablePart;
        private string _name;
        private string _optLocation;
        private string _optSel;
        private string _optVal;
        /// <summary>
        /// _prodLineFilter and _prodTypeFilter, like _filterCondition, are stored as text and never
        /// applied here.
        /// </summary>
        private string _prodLineFilter;
        private string _prodTypeFilter;
        /// <summary>
        /// _quantity and _quantityFormula are kept side by side; the formula text is never
        /// evaluated here, so Quantity does not change when the formula does.
        /// </summary>
        private double _quantity;
        private string _quantityFormula;
        private string _remarks;
        private string _s1;
        private string _s2;
        private string _specification;
        /// <summary>
        /// _useBOMUseInstr is also string-typed; the class neither reads BOMUse.Instruction nor
        /// acts on this value.
        /// </summary>
        private string _useBOMUseInstr;
        private string _usedFor;
        /// <summary>
        /// _waste is a double that is not range-checked, so negative values are accepted.
        /// </summary>
        private double _waste;
        public string ActID
        {
            get { return _actID; }
            set { _actID = value; }
        }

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

        public string BOMPrtFullID
        {
            get { return _bOMPrtFullID; }
            set { _bOMPrtFullID = value; }
        }

        public string Condition
        {
            get { return _condition; }
            set { _condition = value; }
        }

        public double D1
        {
            get { return _d1; }
            set { _d1 = value; }
        }

        public double D2
        {
            get { return _d2; }
            set { _d2 = value; }
        }

        public double D3
        {
            get { return _d3; }
            set { _d3 = value; }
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

        public string FilterCondition
        {
            get { return _filterCondition; }
            set { _filterCondition = value; }
        }

        public string IsDiscPart
        {
            get { return _isDiscPart; }
            set { _isDiscPart = value; }
        }

        public string IsTaxablePart
        {
            get { return _isTaxablePart; }
            set { _isTaxablePart = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string OptLocation
        {
            get { return _optLocation; }
            set { _optLocation = value; }
        }

        public string OptSel
        {
            get { return _optSel; }
            set { _optSel = value; }
        }

        public string OptVal
        {
            get { return _optVal; }
            set { _optVal = value; }
        }

        public string ProdLineFilter
        {
            get { return _prodLineFilter; }
            set { _prodLineFilter = value; }
        }

        public string ProdTypeFilter
        {
            get { return _prodTypeFilter; }
            set { _prodTypeFilter = value; }
        }

        public double Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        public string QuantityFormula
        {
            get { return _quantityFormula; }
            set { _quantityFormula = value; }
        }

        public string Remarks
        {
            get { return _remarks; }
            set { _remarks = value; }
        }

        public string S1
        {
            get { return _s1; }
            set { _s1 = value; }
        }

        public string S2
        {
            get { return _s2; }
            set { _s2 = value; }
        }

        public string Specification
        {
            get { return _specification; }
            set { _specification = value; }
        }

        public string UseBOMUseInstr
        {
            get { return _useBOMUseInstr; }
            set { _useBOMUseInstr = value; }
        }

        public string UsedFor
        {
            get { return _usedFor; }
            set { _usedFor = value; }
        }

        public double Waste
        {
            get { return _waste; }
            set { _waste = value; }
        }
    }
}
