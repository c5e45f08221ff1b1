/*
 * Holds one option menu value as string properties plus two DateTime dates, each over a private
 * field with no checks.
 */
using System;

using RestSharp.Deserializers;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class OptionMenuValue
    {
        /// <summary>
        /// Color and Style are free text, and no format is checked on them here.
        /// </summary>
        private string _color;
        /// <summary>
        /// Both dates are non-nullable, so an unset date stays DateTime.MinValue. Unlike in
        /// ModelOption, no setter maps it to null, so callers see DateTime.MinValue for a missing
        /// date.
        /// </summary>
        private DateTime _dateEffective;
        private DateTime _dateExpiration;
        private string _description;
        private string _info;
        private string _name;
        private string _optMenuDescription;
        private string _optMenuName;
        private string _optMenuValFullID;
        private string _optValID;
        private string _style;

        public string Color { get { return _color; } set { _color = value; } }
        public DateTime DateEffective { get { return _dateEffective; } set { _dateEffective = value; } }
        public DateTime DateExpiration { get { return _dateExpiration; } set { _dateExpiration = value; } }
        public string Description { get { return _description; } set { _description = value; } }
        public string Info { get { return _info; } set { _info = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public string OptMenuDescription { get { return _optMenuDescription; } set { _optMenuDescription = value; } }
        public string OptMenuName { get { return _optMenuName; } set { _optMenuName = value; } }
        public string OptMenuValFullID { get { return _optMenuValFullID; } set { _optMenuValFullID = value; } }
        public string OptValID { get { return _optValID; } set { _optValID = value; } }
        public string Style { get { return _style; } set { _style = value; } }
    }
}
