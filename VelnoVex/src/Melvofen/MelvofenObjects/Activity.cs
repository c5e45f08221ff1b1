/*
 * Holds one Activity record as a plain bag of settable properties, each backed by a private field
 * and passed through unchanged. No property validates, converts or cross-checks its value, so
 * whatever a caller assigns is what a later reader gets. Yes/no-style members such as
 * AllowsInvoices, IsPOAct or ReqAttachment are strings rather than bools, so the class places no
 * limit on their content. Until set, string members are null and int members are 0, and a reader
 * cannot tell an unset int from one explicitly set to 0.
 */
using System;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    /// <summary>
    /// Represents an Activity in a Melvofen database
    /// </summary>
    public class Activity
    {
        /// <summary>
        /// The backing fields below start at the C# defaults, null for each string and 0 for each
        /// int, and outside code reaches them only through the matching property.
        /// </summary>
        private string _actCategName;
        private string _actGroupName;
        private string _actID;
        private string _actRID;
        /// <summary>
        /// Despite the name, this holds a single int value rather than a collection.
        /// </summary>
        private int _actRoleList;
        private string _allowsInvoices;
        private string _allowsJEs;
        private string _allowsVPOs;
        private string _description;
        private string _dummyIsVendorAct;
        private string _dummyRequiresApproval;
        private string _isJobCostAct;
        private string _isMeasurementPO;
        private string _isPOAct;
        private string _isScheduleAct;
        private string _name;
        /// <summary>
        /// _parentActID is an int while _actID is a string, so matching an activity to its parent
        /// needs a conversion on one side, which this class does not perform.
        /// </summary>
        private int _parentActID;
        private string _reqAttachment;
        private string _reqInspItmsApprd;
        private int _roleID;
        private string _showInSchSummary;
        /// <summary>
        /// Sort order is only stored; nothing here sorts by it, and 0 is both the default and a
        /// valid assigned value.
        /// </summary>
        private int _sortOrder;
        private string _type;
        private string _useType;
        private string _vndCategID;

        public string ActCategName
        {
            get { return _actCategName; }
            set { _actCategName = value; }
        }

        public string ActGroupName
        {
            get { return _actGroupName; }
            set { _actGroupName = value; }
        }

        /// <summary>
        /// ActID is returned exactly as stored, including null when it was never assigned.
        /// </summary>
        public string ActID
        {
            get { return _actID; }
            set { _actID = value; }
        }

        public string ActRID
        {
            get { return _actRID; }
            set { _actRID = value; }
        }

        public int ActRoleList
        {
            get { return _actRoleList; }
            set { _actRoleList = value; }
        }

        public string AllowsInvoices
        {
            get { return _allowsInvoices; }
            set { _allowsInvoices = value; }
        }

        public string AllowsJEs
        {
            get { return _allowsJEs; }
            set { _allowsJEs = value; }
        }

        public string AllowsVPOs
        {
            get { return _allowsVPOs; }
            set { _allowsVPOs = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string DummyIsVendorAct
        {
            get { return _dummyIsVendorAct; }
            set { _dummyIsVendorAct = value; }
        }

        public string DummyRequiresApproval
        {
            get { return _dummyRequiresApproval; }
            set { _dummyRequiresApproval = value; }
        }

        public string IsJobCostAct
        {
            get { return _isJobCostAct; }
            set { _isJobCostAct = value; }
        }

        public string IsMeasurementPO
        {
            get { return _isMeasurementPO; }
            set { _isMeasurementPO = value; }
        }

        public string IsPOAct
        {
            get { return _isPOAct; }
            set { _isPOAct = value; }
        }

        public string IsScheduleAct
        {
            get { return _isScheduleAct; }
            set { _isScheduleAct = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Returns 0 when no parent has been set; the class gives 0 no special meaning.
        /// </summary>
        public int ParentActID
        {
            get { return _parentActID; }
            set { _parentActID = value; }
        }

        public string ReqAttachment
        {
            get { return _reqAttachment; }
            set { _reqAttachment = value; }
        }

        public string ReqInspItmsApprd
        {
            get { return _reqInspItmsApprd; }
            set { _reqInspItmsApprd = value; }
        }

        public int RoleID
        {
            get { return _roleID; }
            set { _roleID = value; }
        }

        public string ShowInSchSummary
        {
            get { return _showInSchSummary; }
            set { _showInSchSummary = value; }
        }

        public int SortOrder
        {
            get { return _sortOrder; }
            set { _sortOrder = value; }
        }

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string UseType
        {
            get { return _useType; }
            set { _useType = value; }
        }
        public string VndCategID
        {
            get { return _vndCategID; }
            set { _vndCategID = value; }
        }
    }
}
