/*
 * Holds one option selection for a model as plain properties over private fields, with no
 * validation. DateEffective and DateExpiration are non-nullable DateTime values. An unset date
 * therefore stays DateTime.MinValue rather than becoming null as it does in ModelOption.
 */
using System;

using RestSharp.Deserializers;

namespace VelnoVex.Melvofen.MelvofenObjects
{
    public class ModelOptionSelection
    {
        private string _bunitID;
        private string _condition;
        private DateTime _dateEffective;
        private DateTime _dateExpiration;
        private string _modelID;
        private string _modelOptSelFullID;
        private string _name;
        private string _optSelID;
        /// <summary>
        /// SortOrder is a string, so ordering by it is textual and "10" sorts before "2". This
        /// differs from the int SortOrder on OptionCategory, OptionGroup and OptionLocation.
        /// </summary>
        private string _sortOrder;
        private string _status;
        private string _type;

        public string BunitID { get { return _bunitID; } set { _bunitID = value; } }
        public string Condition { get { return _condition; } set { _condition = value; } }
        public DateTime DateEffective { get { return _dateEffective; } set { _dateEffective = value; } }
        public DateTime DateExpiration { get { return _dateExpiration; } set { _dateExpiration = value; } }
        public string ModelID { get { return _modelID; } set { _modelID = value; } }
        public string ModelOptSelFullID { get { return _modelOptSelFullID; } set { _modelOptSelFullID = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public string OptSelID { get { return _optSelID; } set { _optSelID = value; } }
        public string SortOrder { get { return _sortOrder; } set { _sortOrder = value; } }
        public string Status { get { return _status; } set { _status = value; } }
        public string Type { get { return _type; } set { _type = value; } }
    }
}
