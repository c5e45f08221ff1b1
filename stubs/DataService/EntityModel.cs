// Stand-in for the absent data service: the entity model and the in-memory rows that the real
// service keeps in its database. Entity sets, keys and properties are read by reflection from the
// SelraLin entity classes ([EntitySet] and [DataServiceKey] attributes).
namespace DataService
{
    using System;
    using System.Collections.Generic;
    using System.Data.Services.Common;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Xml;

    /// <summary>
    /// One entity type of a root: its set name, key names, primitive properties and navigation
    /// properties.
    /// </summary>
    public sealed class EntityType
    {
        public string SetName;
        public Type ClrType;
        public string[] Keys;
        /// <summary>Primitive properties in declaration order, with their CLR types (Nullable unwrapped).</summary>
        public List<KeyValuePair<string, Type>> Properties = new List<KeyValuePair<string, Type>>();
        /// <summary>Navigation properties: name to (target CLR type, is collection).</summary>
        public Dictionary<string, KeyValuePair<Type, bool>> Navigations = new Dictionary<string, KeyValuePair<Type, bool>>();
        /// <summary>Foreign keys into this set (seed.xml's ForeignKey elements): referencing set to the property holding this set's key.</summary>
        public List<KeyValuePair<EntityType, string>> ReferencedBy = new List<KeyValuePair<EntityType, string>>();

        public Type PropertyType(string name)
        {
            foreach (var p in Properties)
            {
                if (p.Key == name)
                {
                    return p.Value;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// The entity types of one namespace of SelraLin (one data-service root), by set name.
    /// </summary>
    public sealed class EntityModel
    {
        public readonly string Namespace;
        public readonly Dictionary<string, EntityType> Sets = new Dictionary<string, EntityType>();

        public EntityModel(Assembly assembly, string ns)
        {
            Namespace = ns;
            foreach (var type in assembly.GetTypes().Where(t => t.Namespace == ns))
            {
                var key = (DataServiceKeyAttribute)type.GetCustomAttributes(typeof(DataServiceKeyAttribute), true).FirstOrDefault();
                var set = (EntitySetAttribute)type.GetCustomAttributes(typeof(EntitySetAttribute), true).FirstOrDefault();
                if (key == null)
                {
                    continue;
                }
                var et = new EntityType { SetName = set != null ? set.EntitySet : type.Name, ClrType = type, Keys = key.KeyNames.ToArray() };
                foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (p.GetIndexParameters().Length > 0 || !p.CanRead || !p.CanWrite)
                    {
                        continue;
                    }
                    var pt = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    if (Edm.IsPrimitive(pt))
                    {
                        et.Properties.Add(new KeyValuePair<string, Type>(p.Name, pt));
                    }
                    else if (IsEntity(pt))
                    {
                        et.Navigations[p.Name] = new KeyValuePair<Type, bool>(pt, false);
                    }
                    else if (pt.IsGenericType && pt.GetGenericArguments().Length == 1 && IsEntity(pt.GetGenericArguments()[0])
                             && typeof(System.Collections.IEnumerable).IsAssignableFrom(pt))
                    {
                        et.Navigations[p.Name] = new KeyValuePair<Type, bool>(pt.GetGenericArguments()[0], true);
                    }
                }
                Sets[et.SetName] = et;
            }
        }

        private static bool IsEntity(Type t)
        {
            return t.GetCustomAttributes(typeof(DataServiceKeyAttribute), true).Length > 0;
        }

        public EntityType ByClrType(Type t)
        {
            return Sets.Values.FirstOrDefault(e => e.ClrType == t);
        }
    }

    /// <summary>
    /// The rows of one root (or of one company): every set holds its rows as property-name to
    /// value dictionaries, values in the CLR type of the property.
    /// </summary>
    public sealed class EntityStore
    {
        public readonly EntityModel Model;
        private readonly Dictionary<string, List<Dictionary<string, object>>> _rows = new Dictionary<string, List<Dictionary<string, object>>>();

        public EntityStore(EntityModel model)
        {
            Model = model;
        }

        public List<Dictionary<string, object>> Rows(EntityType type)
        {
            List<Dictionary<string, object>> rows;
            if (!_rows.TryGetValue(type.SetName, out rows))
            {
                _rows[type.SetName] = rows = new List<Dictionary<string, object>>();
            }
            return rows;
        }

        public Dictionary<string, object> Find(EntityType type, object[] key)
        {
            return Rows(type).FirstOrDefault(r => KeyEquals(type, r, key));
        }

        public static bool KeyEquals(EntityType type, Dictionary<string, object> row, object[] key)
        {
            for (int i = 0; i < type.Keys.Length; i++)
            {
                if (Edm.Compare(row[type.Keys[i]], key[i]) != 0)
                {
                    return false;
                }
            }
            return true;
        }

        public static object[] KeyOf(EntityType type, Dictionary<string, object> row)
        {
            return type.Keys.Select(k => row[k]).ToArray();
        }

        /// <summary>
        /// A fresh row with every property at its CLR default (null for reference and nullable
        /// types).
        /// </summary>
        public static Dictionary<string, object> NewRow(EntityType type)
        {
            var row = new Dictionary<string, object>();
            foreach (var p in type.Properties)
            {
                var declared = type.ClrType.GetProperty(p.Key).PropertyType;
                row[p.Key] = declared.IsValueType && Nullable.GetUnderlyingType(declared) == null ? Activator.CreateInstance(declared) : null;
            }
            return row;
        }

        /// <summary>
        /// Adds the row; a single integer key of 0 (or below, as a new DataTable row numbers
        /// itself) gets the next number of the set. Fails when the key is already taken.
        /// </summary>
        public void Insert(EntityType type, Dictionary<string, object> row)
        {
            var rows = Rows(type);
            if (type.Keys.Length == 1 && type.PropertyType(type.Keys[0]) == typeof(int) && (int)row[type.Keys[0]] <= 0)
            {
                row[type.Keys[0]] = rows.Count == 0 ? 1 : rows.Max(r => (int)r[type.Keys[0]]) + 1;
            }
            if (Find(type, KeyOf(type, row)) != null)
            {
                throw new DataServiceError(409, "An entity with the same key already exists in " + type.SetName + ".");
            }
            rows.Add(row);
        }
    }

    /// <summary>
    /// An error answered to the client with its HTTP status and an OData error body.
    /// </summary>
    public sealed class DataServiceError : Exception
    {
        public readonly int Status;

        public DataServiceError(int status, string message) : base(message)
        {
            Status = status;
        }
    }

    /// <summary>
    /// EDM names, text forms and URI literal forms of the primitive CLR types, and comparison of
    /// values as the database compares them (strings without regard to case).
    /// </summary>
    public static class Edm
    {
        private static readonly Dictionary<Type, string> Names = new Dictionary<Type, string>
        {
            { typeof(string), "Edm.String" }, { typeof(int), "Edm.Int32" }, { typeof(long), "Edm.Int64" },
            { typeof(short), "Edm.Int16" }, { typeof(byte), "Edm.Byte" }, { typeof(sbyte), "Edm.SByte" },
            { typeof(bool), "Edm.Boolean" }, { typeof(double), "Edm.Double" }, { typeof(float), "Edm.Single" },
            { typeof(decimal), "Edm.Decimal" }, { typeof(DateTime), "Edm.DateTime" }, { typeof(Guid), "Edm.Guid" },
            { typeof(byte[]), "Edm.Binary" }, { typeof(TimeSpan), "Edm.Time" }, { typeof(DateTimeOffset), "Edm.DateTimeOffset" },
        };

        public static bool IsPrimitive(Type t)
        {
            return Names.ContainsKey(t);
        }

        public static string Name(Type t)
        {
            return Names[t];
        }

        /// <summary>The CLR type of an EDM name, as cast(…, 'Edm.Int64') names it.</summary>
        public static Type ClrType(string edmName)
        {
            var match = Names.FirstOrDefault(n => n.Value == edmName);
            if (match.Key == null)
            {
                throw new DataServiceError(400, "Unknown type '" + edmName + "'.");
            }
            return match.Key;
        }

        public static string ToText(object value)
        {
            switch (value)
            {
                case null: return null;
                case string s: return s;
                case bool b: return b ? "true" : "false";
                case DateTime d: return XmlConvert.ToString(d, XmlDateTimeSerializationMode.RoundtripKind);
                case DateTimeOffset o: return XmlConvert.ToString(o);
                case TimeSpan ts: return XmlConvert.ToString(ts);
                case double d: return XmlConvert.ToString(d);
                case float f: return XmlConvert.ToString(f);
                case decimal m: return XmlConvert.ToString(m);
                case byte[] bytes: return Convert.ToBase64String(bytes);
                default: return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        public static object FromText(string text, Type t)
        {
            if (text == null)
            {
                return null;
            }
            if (t == typeof(string)) return text;
            if (t == typeof(bool)) return XmlConvert.ToBoolean(text.ToLowerInvariant());
            if (t == typeof(DateTime)) return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
            if (t == typeof(DateTimeOffset)) return XmlConvert.ToDateTimeOffset(text);
            if (t == typeof(TimeSpan)) return XmlConvert.ToTimeSpan(text);
            if (t == typeof(Guid)) return new Guid(text);
            if (t == typeof(byte[])) return Convert.FromBase64String(text);
            if (t == typeof(double)) return XmlConvert.ToDouble(text);
            if (t == typeof(float)) return XmlConvert.ToSingle(text);
            return Convert.ChangeType(text, t, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Turns a value read from a URI or a filter (long, double, decimal, string…) into the
        /// property's CLR type.
        /// </summary>
        public static object Coerce(object value, Type t)
        {
            if (value == null || t == null || t.IsInstanceOfType(value))
            {
                return value;
            }
            if (value is string s)
            {
                return FromText(s, t);
            }
            if (t == typeof(DateTimeOffset) && value is DateTime dt) return new DateTimeOffset(dt);
            return Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
        }

        /// <summary>The URI literal of a key value, e.g. 5, 'abc', datetime'2020-01-01T00:00:00'.</summary>
        public static string Literal(object value)
        {
            switch (value)
            {
                case null: return "null";
                case string s: return "'" + s.Replace("'", "''") + "'";
                case long l: return l.ToString(CultureInfo.InvariantCulture) + "L";
                case decimal m: return ToText(m) + "M";
                case double d: return ToText(d) + "D";
                case DateTime d: return "datetime'" + ToText(d) + "'";
                case Guid g: return "guid'" + g + "'";
                default: return ToText(value);
            }
        }

        private static bool IsNumber(object v)
        {
            return v is int || v is long || v is short || v is byte || v is sbyte || v is double || v is float || v is decimal;
        }

        /// <summary>
        /// Orders two values: null before everything, numbers by value across types, strings
        /// ignoring case, others by their own comparison.
        /// </summary>
        public static int Compare(object a, object b)
        {
            if (a == null || b == null)
            {
                return a == null ? (b == null ? 0 : -1) : 1;
            }
            if (IsNumber(a) && IsNumber(b))
            {
                if (a is double || a is float || b is double || b is float)
                {
                    return Convert.ToDouble(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(b, CultureInfo.InvariantCulture));
                }
                return Convert.ToDecimal(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(b, CultureInfo.InvariantCulture));
            }
            if (a is string sa && b is string sb)
            {
                return string.Compare(sa, sb, StringComparison.OrdinalIgnoreCase);
            }
            if (a is DateTimeOffset || b is DateTimeOffset)
            {
                return Convert.ToDateTime(a is DateTimeOffset oa ? oa.UtcDateTime : a).CompareTo(b is DateTimeOffset ob ? ob.UtcDateTime : b);
            }
            if (a.GetType() != b.GetType())
            {
                if (a is string) return Compare(a, Convert.ChangeType(b, typeof(string), CultureInfo.InvariantCulture));
                b = Coerce(b, a.GetType());
            }
            if (a is byte[] ba)
            {
                return Convert.ToBase64String(ba).CompareTo(Convert.ToBase64String((byte[])b));
            }
            return ((IComparable)a).CompareTo(b);
        }
    }
}
