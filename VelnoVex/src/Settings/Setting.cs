/*
 * Holds one setting as five strings (key, value, category, scope and parameter) with plain get and
 * set access, and renders all five as a single labelled line of text.
 */
using System;

namespace VelnoVex.Settings
{
    public class Setting
    {
        #region Properties
        private string _key;
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        private string _value;
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        private string _category;
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }

        private string _scope;
        public string Scope
        {
            get { return _scope; }
            set { _scope = value; }
        }

        private string _parameter;
        public string Parameter
        {
            get { return _parameter; }
            set { _parameter = value; }
        }
        #endregion

        /// <summary>
        /// Fills four of the five fields; Parameter stays null until it is assigned through its
        /// property.
        /// </summary>
        public Setting(string inKey, 
                        string inValue, 
                        string inCategory, 
                        string inScope)
        {
            _key = inKey;
            _value = inValue;
            _category = inCategory;
            _scope = inScope;
        }

        public override string ToString()
        {
            // Scope is printed before Category, which is the reverse of the constructor's argument
            // order. Null fields, such as an unset Parameter, print as empty text after their
            // label.
            return String.Format("Key: {0}, Value: {1}, Scope: {2}, Category: {3}, Parameter: {4}", 
                _key, _value, _scope, _category, _parameter);
        }
    }
}
