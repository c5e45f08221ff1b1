// Stand-in for the absent data service: the OData v2 Atom payloads (feeds, entries, properties,
// service document, errors) written to and read from the System.Data.Services.Client context.
namespace DataService
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;

    using Row = System.Collections.Generic.Dictionary<string, object>;

    /// <summary>
    /// Writes rows as Atom entries with typed m:properties (nulls as m:null) and reads the
    /// entries the client posts.
    /// </summary>
    public static class AtomFormat
    {
        public static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";
        public static readonly XNamespace D = "http://schemas.microsoft.com/ado/2007/08/dataservices";
        public static readonly XNamespace M = "http://schemas.microsoft.com/ado/2007/08/dataservices/metadata";
        private static readonly XNamespace App = "http://www.w3.org/2007/app";
        private const string Scheme = "http://schemas.microsoft.com/ado/2007/08/dataservices/scheme";
        private const string Related = "http://schemas.microsoft.com/ado/2007/08/dataservices/related/";

        /// <summary>The relative address of a row, e.g. Category(5) or OpsClusterAssignments(OpsName='a',ClusterKey=1).</summary>
        public static string EntityPath(EntityType type, Row row)
        {
            string key = type.Keys.Length == 1
                ? Edm.Literal(row[type.Keys[0]])
                : string.Join(",", type.Keys.Select(k => k + "=" + Edm.Literal(row[k])));
            var escaped = new System.Text.StringBuilder();
            foreach (var b in System.Text.Encoding.UTF8.GetBytes(key))
            {
                char c = (char)b;
                escaped.Append(b < 128 && (char.IsLetterOrDigit(c) || "'-._~=,:+".IndexOf(c) >= 0) ? c.ToString() : "%" + b.ToString("X2"));
            }
            return type.SetName + "(" + escaped + ")";
        }

        public static XElement Feed(EntityType type, IEnumerable<Row> rows, string baseUri, string path, ICollection<string> select, int? count)
        {
            var feed = new XElement(Atom + "feed",
                new XAttribute(XNamespace.Xml + "base", baseUri),
                new XAttribute("xmlns", Atom.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "d", D.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "m", M.NamespaceName),
                new XElement(Atom + "title", new XAttribute("type", "text"), type.SetName),
                new XElement(Atom + "id", baseUri + path),
                new XElement(Atom + "updated", XmlConvert.ToString(DateTime.UtcNow, XmlDateTimeSerializationMode.Utc)),
                new XElement(Atom + "link", new XAttribute("rel", "self"), new XAttribute("title", type.SetName), new XAttribute("href", path)));
            if (count.HasValue)
            {
                feed.Add(new XElement(M + "count", count.Value));
            }
            foreach (var row in rows)
            {
                feed.Add(Entry(type, row, baseUri, select));
            }
            return feed;
        }

        public static XElement Entry(EntityType type, Row row, string baseUri, ICollection<string> select)
        {
            string path = EntityPath(type, row);
            var properties = new XElement(M + "properties");
            foreach (var p in type.Properties)
            {
                if (select != null && !select.Contains(p.Key) && !type.Keys.Contains(p.Key))
                {
                    continue;
                }
                var value = row[p.Key];
                var element = new XElement(D + p.Key);
                if (p.Value != typeof(string))
                {
                    element.Add(new XAttribute(M + "type", Edm.Name(p.Value)));
                }
                if (value == null)
                {
                    element.Add(new XAttribute(M + "null", "true"));
                }
                else
                {
                    element.Add(Edm.ToText(value));
                }
                properties.Add(element);
            }
            var entry = new XElement(Atom + "entry",
                new XElement(Atom + "id", baseUri + path),
                new XElement(Atom + "title", new XAttribute("type", "text")),
                new XElement(Atom + "updated", XmlConvert.ToString(DateTime.UtcNow, XmlDateTimeSerializationMode.Utc)),
                new XElement(Atom + "author", new XElement(Atom + "name")),
                new XElement(Atom + "link", new XAttribute("rel", "edit"), new XAttribute("title", type.SetName), new XAttribute("href", path)));
            foreach (var nav in type.Navigations)
            {
                entry.Add(new XElement(Atom + "link",
                    new XAttribute("rel", Related + nav.Key),
                    new XAttribute("type", "application/atom+xml;type=" + (nav.Value.Value ? "feed" : "entry")),
                    new XAttribute("title", nav.Key),
                    new XAttribute("href", path + "/" + nav.Key)));
            }
            entry.Add(new XElement(Atom + "category", new XAttribute("term", type.ClrType.FullName), new XAttribute("scheme", Scheme)),
                      new XElement(Atom + "content", new XAttribute("type", "application/xml"), properties));
            return entry;
        }

        /// <summary>Adds the namespaces and xml:base a top-level entry needs.</summary>
        public static XElement TopLevel(XElement entry, string baseUri)
        {
            entry.Add(new XAttribute(XNamespace.Xml + "base", baseUri),
                      new XAttribute("xmlns", Atom.NamespaceName),
                      new XAttribute(XNamespace.Xmlns + "d", D.NamespaceName),
                      new XAttribute(XNamespace.Xmlns + "m", M.NamespaceName));
            return entry;
        }

        /// <summary>
        /// A primitive value as one element named after the property or operation, in the data
        /// services namespace (the form the client reads for properties and operation results).
        /// </summary>
        public static XElement Primitive(string name, object value)
        {
            var element = new XElement(D + name, new XAttribute("xmlns", D.NamespaceName));
            if (value == null)
            {
                element.Add(new XAttribute(XNamespace.Xmlns + "m", M.NamespaceName), new XAttribute(M + "null", "true"));
            }
            else
            {
                if (!(value is string))
                {
                    element.Add(new XAttribute(XNamespace.Xmlns + "m", M.NamespaceName), new XAttribute(M + "type", Edm.Name(value.GetType())));
                }
                element.Add(Edm.ToText(value));
            }
            return element;
        }

        public static XElement ServiceDocument(EntityModel model, string baseUri)
        {
            return new XElement(App + "service",
                new XAttribute(XNamespace.Xml + "base", baseUri),
                new XAttribute("xmlns", App.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "atom", Atom.NamespaceName),
                new XElement(App + "workspace",
                    new XElement(Atom + "title", "Default"),
                    model.Sets.Keys.OrderBy(s => s).Select(s => new XElement(App + "collection", new XAttribute("href", s), new XElement(Atom + "title", s)))));
        }

        public static XElement Error(string message)
        {
            return new XElement(M + "error",
                new XAttribute("xmlns", M.NamespaceName),
                new XElement(M + "code", string.Empty),
                new XElement(M + "message", new XAttribute(XNamespace.Xml + "lang", "en-US"), message));
        }

        /// <summary>
        /// Reads the properties of a posted entry (or a bare m:properties / property element),
        /// converted to the CLR types of the entity type. Unknown names are ignored.
        /// </summary>
        public static Row ReadEntry(EntityType type, string body)
        {
            var values = new Row();
            if (string.IsNullOrWhiteSpace(body))
            {
                return values;
            }
            var root = XElement.Parse(body);
            var properties = root.Name == M + "properties" ? root : root.Descendants(M + "properties").FirstOrDefault();
            IEnumerable<XElement> elements = properties != null ? properties.Elements() : new[] { root };
            foreach (var e in elements)
            {
                var t = type.PropertyType(e.Name.LocalName);
                if (t == null)
                {
                    continue;
                }
                bool isNull = (string)e.Attribute(M + "null") == "true";
                try
                {
                    values[e.Name.LocalName] = isNull ? null : Edm.FromText(e.Value, t);
                }
                catch (FormatException ex)
                {
                    throw new DataServiceError(400, "Error processing request stream. The value of property '" + e.Name.LocalName + "' is not valid: " + ex.Message);
                }
            }
            return values;
        }
    }
}
