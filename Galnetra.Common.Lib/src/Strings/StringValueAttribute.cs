using System;

namespace Galnetra.Common.Lib.Strings
{
    /// <summary>
    /// Attaches a display string to an enum value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        private string value;

        public StringValueAttribute(string value)
        {
            this.value = value;
        }

        public string Value
        {
            get { return value; }
        }
    }
}
