/*
 * Holds one model option: the same string and bool properties as MasterOption, plus
 * IsModelSpecific, Availability and two nullable dates. Only the date setters do any work. Each
 * turns DateTime.MinValue into null, so an unset date reads as no date instead of the earliest
 * possible DateTime.
 */
using System;

using RestSharp.Deserializers;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class ModelOption
    {
        private string _category;
        private string _description;
        private string _groupID;
        private string _iD;
        private bool _isCadOption;
        private string _location;
        private string _name;
        private bool _isModelSpecific;
        private DateTime? _effectiveDate;
        private DateTime? _expirationDate;
        private string _availability;

        public string Category { get { return _category; } set { _category = value; } }
        public string Description { get { return _description; } set { _description = value; } }
        public string GroupID { get { return _groupID; } set { _groupID = value; } }
        public string ID { get { return _iD; } set { _iD = value; } }
        public bool IsCadOption { get { return _isCadOption; } set { _isCadOption = value; } }
        public string Location { get { return _location; } set { _location = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public bool IsModelSpecific { get { return _isModelSpecific; } set { _isModelSpecific = value; } }
        /// <summary>
        /// Setting DateTime.MinValue stores null, null stays null, and any other date is kept. For
        /// example, assigning default(DateTime) and reading it back gives null.
        /// </summary>
        public DateTime? EffectiveDate
        {
            get { return _effectiveDate; }
            set
            {
                //Don't pass our made up data value for unassigned effective date
                if (!value.Equals(DateTime.MinValue))
                {
                    _effectiveDate = value;
                }
                else
                {
                    _effectiveDate = null;
                }
            }
        }
        /// <summary>
        /// Same rule as EffectiveDate, applied to its own field, so the two dates are cleared
        /// independently and one can be null while the other holds a date. No order between them is
        /// enforced here.
        /// </summary>
        public DateTime? ExpirationDate
        {
            get { return _expirationDate; }
            set
            {
                //Don't pass our made up data value for unassigned expiration date
                if (!value.Equals(DateTime.MinValue))
                {
                    _expirationDate = value;
                }
                else
                {
                    _expirationDate = null;
                }
            } 
        }
        public string Availability { get { return _availability; } set { _availability = value; } }
    }
}
