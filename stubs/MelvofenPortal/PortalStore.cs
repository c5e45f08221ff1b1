// Stand-in for the web portal (not in the project): the records it keeps in memory, one list of
// JSON objects per collection (shaped as VelnoVex.Melvofen.MelvofenObjects), and uploaded images.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace MelvofenPortal
{
    /// <summary>
    /// Collections of records by name (ignoring case) and the media streams stored on them.
    /// </summary>
    public class PortalStore
    {
        private readonly Dictionary<string, List<JObject>> _collections = new Dictionary<string, List<JObject>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, byte[]> _media = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The live rows of a collection (an empty one is made when it has none yet).
        /// </summary>
        public List<JObject> Rows(string collection)
        {
            List<JObject> rows;
            if (!_collections.TryGetValue(collection, out rows))
                _collections[collection] = rows = new List<JObject>();
            return rows;
        }

        /// <summary>
        /// The bytes stored in a record's media property, or null.
        /// </summary>
        public byte[] Media(string collection, string key, string property)
        {
            byte[] bytes;
            return _media.TryGetValue(MediaKey(collection, key, property), out bytes) ? bytes : null;
        }

        public void SetMedia(string collection, string key, string property, byte[] bytes)
        {
            _media[MediaKey(collection, key, property)] = bytes;
        }

        /// <summary>
        /// Removes a record and the media stored on it.
        /// </summary>
        public bool Remove(string collection, string keyField, string key)
        {
            var row = Rows(collection).FirstOrDefault(r => Text(r, keyField) == key);
            if (row == null)
                return false;
            Rows(collection).Remove(row);
            foreach (var media in _media.Keys.Where(k => k.StartsWith(MediaKey(collection, key, ""), StringComparison.OrdinalIgnoreCase)).ToList())
                _media.Remove(media);
            return true;
        }

        /// <summary>
        /// One more than the highest number held in the key field of the collection.
        /// </summary>
        public int NextNumber(string collection, string keyField)
        {
            int number;
            return Rows(collection).Select(r => int.TryParse(Text(r, keyField), out number) ? number : 0).DefaultIfEmpty(0).Max() + 1;
        }

        /// <summary>
        /// A field's value as text (the field name ignoring case), or null when absent.
        /// </summary>
        public static string Text(JObject row, string field)
        {
            var value = row.GetValue(field, StringComparison.OrdinalIgnoreCase) as JValue;
            return value == null || value.Value == null ? null : Convert.ToString(value.Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The rows that pass a filter of clauses "Field eq 'text'" or "Field eq number" joined by
        /// "and"; a blank filter keeps every row. Throws FormatException for any other form.
        /// </summary>
        public static IEnumerable<JObject> Where(IEnumerable<JObject> rows, string filter)
        {
            if (string.IsNullOrWhiteSpace(filter))
                return rows;
            foreach (var clause in Regex.Split(filter.Trim(), @"\s+and\s+", RegexOptions.IgnoreCase))
            {
                var match = Regex.Match(clause, @"^\s*(\w+)\s+eq\s+(?:'((?:[^']|'')*)'|([^\s']+))\s*$", RegexOptions.IgnoreCase);
                if (!match.Success)
                    throw new FormatException("Filter not understood: " + clause);
                string field = match.Groups[1].Value;
                string value = match.Groups[2].Success ? match.Groups[2].Value.Replace("''", "'") : match.Groups[3].Value;
                rows = rows.Where(r => Same(Text(r, field), value)).ToList();
            }
            return rows;
        }

        /// <summary>
        /// A copy of the row with only the named fields (comma-separated, ignoring case); a blank
        /// list gives the row itself.
        /// </summary>
        public static JObject Select(JObject row, string select)
        {
            if (string.IsNullOrWhiteSpace(select))
                return row;
            var copy = new JObject();
            foreach (var field in select.Split(',').Select(f => f.Trim()))
            {
                var property = row.Properties().FirstOrDefault(p => string.Equals(p.Name, field, StringComparison.OrdinalIgnoreCase));
                if (property != null)
                    copy[property.Name] = property.Value;
            }
            return copy;
        }

        private static bool Same(string text, string value)
        {
            decimal a, b;
            if (text != null && decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out a)
                && decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out b))
                return a == b;
            return text == value;
        }

        private static string MediaKey(string collection, string key, string property)
        {
            return collection + "(" + key + ")/" + property;
        }
    }
}
