using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Galnetra.Common.Lib.IO
{
    /// <summary>
    /// An INI file held in memory: categories ("[name]") of key=value pairs, kept in file order.
    /// Category and key names compare without regard to case, as Windows INI files do.
    /// </summary>
    public class IniSettings
    {
        private readonly List<KeyValuePair<string, List<KeyValuePair<string, string>>>> categories =
            new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();

        /// <summary>
        /// Reads an INI file. A missing file gives empty settings. Lines starting with ';' are
        /// comments; each value is the text after the first '=' of its line.
        /// </summary>
        public static IniSettings ReadIni(string fileName)
        {
            IniSettings ini = new IniSettings();
            if (!File.Exists(fileName))
                return ini;

            string category = null;
            foreach (string rawLine in File.ReadAllLines(fileName))
            {
                string line = rawLine.Trim();
                if (line == "" || line.StartsWith(";"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    category = line.Substring(1, line.Length - 2).Trim();
                    ini.AddCategory(category);
                }
                else if (category != null && line.IndexOf('=') > 0)
                {
                    int index = line.IndexOf('=');
                    ini.AddValue(category, line.Substring(0, index).Trim(), line.Substring(index + 1).Trim());
                }
            }
            return ini;
        }

        /// <summary>
        /// Writes the settings to an INI file, replacing its contents.
        /// </summary>
        public static void WriteIni(IniSettings ini, string fileName)
        {
            List<string> lines = new List<string>();
            foreach (var category in ini.categories)
            {
                lines.Add("[" + category.Key + "]");
                foreach (var pair in category.Value)
                    lines.Add(pair.Key + "=" + pair.Value);
                lines.Add("");
            }
            File.WriteAllLines(fileName, lines.ToArray());
        }

        private List<KeyValuePair<string, string>> FindCategory(string category)
        {
            return categories.FirstOrDefault(c => string.Equals(c.Key, category, StringComparison.OrdinalIgnoreCase)).Value;
        }

        /// <summary>
        /// Returns the value of the key in the category, or defaultValue when either is missing.
        /// </summary>
        public string GetValue(string category, string key, string defaultValue)
        {
            var keys = FindCategory(category);
            if (keys == null)
                return defaultValue;
            int index = keys.FindIndex(k => string.Equals(k.Key, key, StringComparison.OrdinalIgnoreCase));
            return index < 0 ? defaultValue : keys[index].Value;
        }

        /// <summary>
        /// Sets the value of the key, adding the category and the key when they are missing.
        /// </summary>
        public void AddValue(string category, string key, string value)
        {
            AddCategory(category);
            var keys = FindCategory(category);
            int index = keys.FindIndex(k => string.Equals(k.Key, key, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
                keys.Add(new KeyValuePair<string, string>(key, value));
            else
                keys[index] = new KeyValuePair<string, string>(keys[index].Key, value);
        }

        public string[] GetCategories()
        {
            return categories.Select(c => c.Key).ToArray();
        }

        /// <summary>
        /// Returns the key names of the category, or null when the category is missing.
        /// </summary>
        public string[] GetKeys(string category)
        {
            var keys = FindCategory(category);
            return keys == null ? null : keys.Select(k => k.Key).ToArray();
        }

        public void AddCategory(string category)
        {
            if (FindCategory(category) == null)
                categories.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(category, new List<KeyValuePair<string, string>>()));
        }

        public void DeleteCategory(string category)
        {
            categories.RemoveAll(c => string.Equals(c.Key, category, StringComparison.OrdinalIgnoreCase));
        }
    }
}
