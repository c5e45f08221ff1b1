using System;

namespace Galnetra.Common.Lib.Strings
{
    /// <summary>
    /// Parses settings strings of the form key:value;key2:value2.
    /// </summary>
    public class StringParse
    {
        /// <summary>
        /// Retrieves the value of of the key that appears before the delimeter and returns the value appearing after the
        /// delimeter.
        ///    for example key:value;key2:value;key3:value3   returns value if key = key2.
        /// </summary>
        public static string GetParameterValue(string data, string key)
        {
            if (string.IsNullOrEmpty(data))
                return null;
            // Entries are split on ';' and each entry on ':', so neither character can appear
            // inside a key or a value.
            string[] keys = data.Split(';');
            foreach (string Data in keys)
            {
                // The key compare is case-sensitive, and the first entry with the key wins. An
                // entry with no ':' makes its own name the key, and reading index 1 then throws.
                if (Data.Split(':')[0] == key)
                    return Data.Split(':')[1];
            }
            return null;
        }

    }
}
