/*
 * Holds one option selection record as plain settable properties, each backed by its own private
 * field, with no validation, defaults or logic. Yes/no style attributes such as IsRequired or
 * IsCADOpt are kept as strings, so callers compare text rather than test a bool. A value is
 * present only when other code sets it: an unset string stays null, an unset date stays
 * DateTime.MinValue, and unset numbers stay zero.
 */
using System;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class OptionSelection
    {
        /// <summary>
        /// Has the same name and type as OptionValue.BOMItmID; neither class checks that the two
        /// agree.
        /// </summary>
        private string _bOMItmID;
        /// <summary>
        /// Both dates are value types, so an unset date reads as DateTime.MinValue rather than
        /// null. Nothing here checks that DateEffective comes before DateExpiration.
        /// </summary>
        private DateTime _dateEffective;
        private DateTime _dateExpiration;
        /// <summary>
        /// A double with no range check, so whether 10 means ten percent or a fraction is left to
        /// whoever fills it.
        /// </summary>
        private double _depositPercent;
        private string _description;
        /// <summary>
        /// A plain int that stays 0 when nothing sets it.
        /// </summary>
        private int _hierarchyLevel;
        /// <summary>
        /// The Is* fields through _isSalesOfficeOpt are strings, not bools, so whatever flag text
        /// the source sends is kept verbatim, including empty or null.
        /// </summary>
        private string _isCADOpt;
        private string _isDesignCenterOpt;
        private string _isElevationOpt;
        private string _isFoundationOpt;
        private string _isIntersection;
        private string _isModelSpecific;
        private string _isRequired;
        private string _isSalesOfficeOpt;
        private string _name;
        private string _optCateg;
        private string _optCatGroup;
        private string _optLocGroup;
        private string _optLoctn;
        /// <summary>
        /// Two separate identifier strings. The class does not derive one from the other or keep
        /// them in step.
        /// </summary>
        private string _optSelFullID;
        private string _optSelID;
        private string _oVClass;
        /// <summary>
        /// Held as text like the other option attributes; no pricing is computed from it here.
        /// </summary>
        private string _pricingOption;
        private string _qtyIsCustomizable;
        private string _redlineSymbol;
        private string _rptCategory;
        private string _selectionStyle;
        private string _showBaseValue;
        /// <summary>
        /// An int sort key defaulting to 0, so records that never receive a value all compare equal
        /// on it.
        /// </summary>
        private int _sortOrder;
        private string _type;
        private string _visibleFrontPage;

        public string BOMItmID
        {
            get { return _bOMItmID; }
            set { _bOMItmID = value; }
        }

        /// <summary>
        /// Reads and writes _dateEffective directly, so assigning default(DateTime) cannot be told
        /// apart from never setting it.
        /// </summary>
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

        public int HierarchyLevel
        {
            get { return _hierarchyLevel; }
            set { _hierarchyLevel = value; }
        }

        public string IsCADOpt
        {
            get { return _isCADOpt; }
            set { _isCADOpt = value; }
        }

        public string IsDesignCenterOpt
        {
            get { return _isDesignCenterOpt; }
            set { _isDesignCenterOpt = value; }
        }

        public string IsElevationOpt
        {
            get { return _isElevationOpt; }
            set { _isElevationOpt = value; }
        }

        public string IsFoundationOpt
        {
            get { return _isFoundationOpt; }
            set { _isFoundationOpt = value; }
        }

        public string IsIntersection
        {
            get { return _isIntersection; }
            set { _isIntersection = value; }
        }

        public string IsModelSpecific
        {
            get { return _isModelSpecific; }
            set { _isModelSpecific = value; }
        }

        public string IsRequired
        {
            get { return _isRequired; }
            set { _isRequired = value; }
        }

        public string IsSalesOfficeOpt
        {
            get { return _isSalesOfficeOpt; }
            set { _isSalesOfficeOpt = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string OptCateg
        {
            get { return _optCateg; }
            set { _optCateg = value; }
        }

        public string OptCatGroup
        {
            get { return _optCatGroup; }
            set { _optCatGroup = value; }
        }

        public string OptLocGroup
        {
            get { return _optLocGroup; }
            set { _optLocGroup = value; }
        }

        public string OptLoctn
        {
            get { return _optLoctn; }
            set { _optLoctn = value; }
        }

        public string OptSelFullID
        {
            get { return _optSelFullID; }
            set { _optSelFullID = value; }
        }

        public string OptSelID
        {
            get { return _optSelID; }
            set { _optSelID = value; }
        }

        public string OVClass
        {
            get { return _oVClass; }
            set { _oVClass = value; }
        }

        public string PricingOption
        {
            get { return _pricingOption; }
            set { _pricingOption = value; }
        }

        public string QtyIsCustomizable
        {
            get { return _qtyIsCustomizable; }
            set { _qtyIsCustomizable = value; }
        }

        public string RedlineSymbol
        {
            get { return _redlineSymbol; }
            set { _redlineSymbol = value; }
        }

        public string RptCategory
        {
            get { return _rptCategory; }
            set { _rptCategory = value; }
        }

        public string SelectionStyle
        {
            get { return _selectionStyle; }
            set { _selectionStyle = value; }
        }

        public string ShowBaseValue
        {
            get { return _showBaseValue; }
            set { _showBaseValue = value; }
        }

        public int SortOrder
        {
            get { return _sortOrder; }
            set { _sortOrder = value; }
        }

        /// <summary>
        /// Inside this class, an unqualified Type now refers to this string property. Code added
        /// here that needs System.Type must qualify it.
        /// </summary>
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Last of the string flags; like the Is* properties, it accepts any text.
        /// </summary>
        public string VisibleFrontPage
        {
            get { return _visibleFrontPage; }
            set { _visibleFrontPage = value; }
        }
    }
}
