// Stand-in for the estimating Web API server (not in the project): one kind of resource it keeps
// in memory, with the paging, filtering, sorting and ETags that Galnetra.WebApi.Client asks for.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Galnetra.WebApi.Shared.Resources;
using Newtonsoft.Json;

namespace GalnetraWebApi
{
    /// <summary>
    /// Resources of one type, keyed by one of their properties (Id unless named).
    /// </summary>
    public class ResourceCollection
    {
        private readonly Dictionary<string, object> _rows = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, ETagResource> _etags = new Dictionary<string, ETagResource>(StringComparer.OrdinalIgnoreCase);

        public ResourceCollection(string name, Type type, string key = "Id")
        {
            Name = name;
            Type = type;
            Key = type.GetProperty(key);
        }

        public string Name { get; }
        public Type Type { get; }
        public PropertyInfo Key { get; }
        public IEnumerable<object> Rows { get { return _rows.Values; } }

        public string KeyOf(object resource)
        {
            return Convert.ToString(Key.GetValue(resource), CultureInfo.InvariantCulture);
        }

        public object Find(string key)
        {
            object row;
            return key != null && _rows.TryGetValue(key, out row) ? row : null;
        }

        public ETagResource ETagOf(string key)
        {
            ETagResource etag;
            return key != null && _etags.TryGetValue(key, out etag) ? etag : null;
        }

        /// <summary>
        /// Stores a resource under its key and gives it a new ETag made from its content. A create
        /// gives a number key of 0 the next free number and refuses a key in use; a replace needs a
        /// key. Returns null when refused.
        /// </summary>
        public object Store(object resource, bool create)
        {
            bool numbered = Key.PropertyType == typeof(int);
            if (create && numbered && (int)Key.GetValue(resource) == 0)
                Key.SetValue(resource, _rows.Count == 0 ? 1 : _rows.Values.Max(r => (int)Key.GetValue(r)) + 1);
            string key = KeyOf(resource);
            if (string.IsNullOrEmpty(key) || numbered && key == "0" || create && _rows.ContainsKey(key))
                return null;
            var etagProperty = Type.GetProperty("ETag");
            etagProperty?.SetValue(resource, null);
            string etag;
            using (var md5 = MD5.Create())
                etag = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(resource)))).Replace("-", "");
            etagProperty?.SetValue(resource, etag);
            _rows[key] = resource;
            _etags[key] = new ETagResource
            {
                Id = numbered ? (int)Key.GetValue(resource) : 0,
                Entity = Name,
                EntityAlphaKey = key,
                ETagValue = etag,
                LastUpdated = DateTime.UtcNow
            };
            return resource;
        }

        public bool Remove(string key)
        {
            _etags.Remove(key);
            return _rows.Remove(key);
        }

        public int Clear()
        {
            int count = _rows.Count;
            _rows.Clear();
            _etags.Clear();
            return count;
        }

        /// <summary>
        /// Filter "All" keeps every row, any other filter the rows with a text property equal to it
        /// (ignoring case). Sort "Default" orders by the key, any other sort by the property of
        /// that name; a sortDirection starting with "desc" reverses the order.
        /// </summary>
        public IEnumerable<object> Query(IEnumerable<object> rows, PageRequest pageRequest)
        {
            string filter = pageRequest.Filter ?? "All";
            if (!filter.Equals("All", StringComparison.OrdinalIgnoreCase))
            {
                var texts = Type.GetProperties().Where(p => p.PropertyType == typeof(string)).ToList();
                rows = rows.Where(r => texts.Any(p => filter.Equals((string)p.GetValue(r), StringComparison.OrdinalIgnoreCase)));
            }
            var sortBy = Type.GetProperty(pageRequest.Sort ?? "", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase) ?? Key;
            return (pageRequest.SortDirection ?? "").StartsWith("desc", StringComparison.OrdinalIgnoreCase)
                ? rows.OrderByDescending(r => sortBy.GetValue(r))
                : rows.OrderBy(r => sortBy.GetValue(r));
        }
    }
}
