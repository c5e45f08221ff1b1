// Stand-in for the absent data service: the OData v2 expression language of $filter, $orderby and
// key segments, parsed and evaluated over the in-memory rows.
namespace DataService
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;

    using Row = System.Collections.Generic.Dictionary<string, object>;

    /// <summary>
    /// Parses one expression (or a key predicate, or an $orderby list) into functions over a row.
    /// Operators: eq ne gt ge lt le and or not add sub mul div mod, parentheses; literals: strings,
    /// integers, 5L, 1.5M, 1.5D/1.5F/1E3, true/false, null, datetime'…', guid'…', time'…',
    /// datetimeoffset'…', X'…'/binary'…'; the string, date and math functions of OData v2.
    /// </summary>
    public sealed class QueryExpression
    {
        private enum Kind { Ident, Literal, Open, Close, Comma, Equal, Slash, End }

        private sealed class Token
        {
            public Kind Kind;
            public string Text;
            public object Value;
        }

        private readonly List<Token> _tokens = new List<Token>();
        private readonly EntityType _type;
        private int _pos;

        private QueryExpression(string text, EntityType type)
        {
            _type = type;
            Tokenize(text ?? string.Empty);
        }

        /// <summary>Parses a $filter value into a predicate (null counts as false).</summary>
        public static Func<Row, bool> Filter(string text, EntityType type)
        {
            var q = new QueryExpression(text, type);
            var e = q.ParseOr();
            q.Expect(Kind.End);
            return row => e(row) is bool b && b;
        }

        /// <summary>Parses an $orderby value into (key, descending) pairs.</summary>
        public static List<KeyValuePair<Func<Row, object>, bool>> OrderBy(string text, EntityType type)
        {
            var q = new QueryExpression(text, type);
            var list = new List<KeyValuePair<Func<Row, object>, bool>>();
            do
            {
                var e = q.ParseOr();
                bool desc = false;
                if (q.Peek.Kind == Kind.Ident && (q.Peek.Text == "asc" || q.Peek.Text == "desc"))
                {
                    desc = q.Next().Text == "desc";
                }
                list.Add(new KeyValuePair<Func<Row, object>, bool>(e, desc));
            }
            while (q.Accept(Kind.Comma));
            q.Expect(Kind.End);
            return list;
        }

        /// <summary>
        /// Parses the inside of a key segment, "5", "'abc'" or "OpsName='x',ClusterKey=1", into
        /// key values in the order of the type's key names.
        /// </summary>
        public static object[] Key(string text, EntityType type)
        {
            var q = new QueryExpression(text, type);
            var values = new object[type.Keys.Length];
            if (type.Keys.Length == 1 && q.Peek.Kind == Kind.Literal)
            {
                values[0] = Edm.Coerce(q.Next().Value, type.PropertyType(type.Keys[0]));
            }
            else
            {
                do
                {
                    var name = q.Expect(Kind.Ident).Text;
                    q.Expect(Kind.Equal);
                    int i = Array.IndexOf(type.Keys, name);
                    if (i < 0)
                    {
                        throw new DataServiceError(400, "'" + name + "' is not a key property of " + type.SetName + ".");
                    }
                    values[i] = Edm.Coerce(q.Expect(Kind.Literal).Value, type.PropertyType(name));
                }
                while (q.Accept(Kind.Comma));
            }
            q.Expect(Kind.End);
            return values;
        }

        private Token Peek => _tokens[_pos];

        private Token Next()
        {
            return _tokens[_pos++];
        }

        private bool Accept(Kind kind)
        {
            if (Peek.Kind != kind)
            {
                return false;
            }
            _pos++;
            return true;
        }

        private bool AcceptWord(string word)
        {
            if (Peek.Kind != Kind.Ident || Peek.Text != word)
            {
                return false;
            }
            _pos++;
            return true;
        }

        private Token Expect(Kind kind)
        {
            if (Peek.Kind != kind)
            {
                throw new DataServiceError(400, "Syntax error in query expression: expected " + kind + " but found '" + Peek.Text + "'.");
            }
            return Next();
        }

        private void Tokenize(string s)
        {
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '(' || c == ')' || c == ',' || c == '=' || c == '/')
                {
                    _tokens.Add(new Token { Kind = c == '(' ? Kind.Open : c == ')' ? Kind.Close : c == ',' ? Kind.Comma : c == '=' ? Kind.Equal : Kind.Slash, Text = c.ToString() });
                    i++;
                }
                else if (c == '\'')
                {
                    _tokens.Add(new Token { Kind = Kind.Literal, Text = "'", Value = ReadQuoted(s, ref i) });
                }
                else if (char.IsDigit(c) || (c == '-' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    _tokens.Add(ReadNumber(s, ref i));
                }
                else if (char.IsLetter(c) || c == '_' || c == '$')
                {
                    int start = i;
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '.' || s[i] == '$'))
                    {
                        i++;
                    }
                    string word = s.Substring(start, i - start);
                    if (i < s.Length && s[i] == '\'')
                    {
                        _tokens.Add(new Token { Kind = Kind.Literal, Text = word, Value = TypedLiteral(word, ReadQuoted(s, ref i)) });
                    }
                    else if (word == "true" || word == "false" || word == "null")
                    {
                        _tokens.Add(new Token { Kind = Kind.Literal, Text = word, Value = word == "null" ? null : (object)(word == "true") });
                    }
                    else
                    {
                        _tokens.Add(new Token { Kind = Kind.Ident, Text = word });
                    }
                }
                else
                {
                    throw new DataServiceError(400, "Syntax error in query expression at '" + s.Substring(i) + "'.");
                }
            }
            _tokens.Add(new Token { Kind = Kind.End, Text = "<end>" });
        }

        private static string ReadQuoted(string s, ref int i)
        {
            var sb = new StringBuilder();
            i++;
            while (true)
            {
                if (i >= s.Length)
                {
                    throw new DataServiceError(400, "Unterminated string literal.");
                }
                if (s[i] == '\'')
                {
                    if (i + 1 < s.Length && s[i + 1] == '\'')
                    {
                        sb.Append('\'');
                        i += 2;
                        continue;
                    }
                    i++;
                    return sb.ToString();
                }
                sb.Append(s[i++]);
            }
        }

        private static object TypedLiteral(string prefix, string text)
        {
            switch (prefix.ToLowerInvariant())
            {
                case "datetime": return Edm.FromText(text, typeof(DateTime));
                case "datetimeoffset": return Edm.FromText(text, typeof(DateTimeOffset));
                case "time": return Edm.FromText(text, typeof(TimeSpan));
                case "guid": return new Guid(text);
                case "x":
                case "binary":
                    return Enumerable.Range(0, text.Length / 2).Select(k => Convert.ToByte(text.Substring(k * 2, 2), 16)).ToArray();
                default: throw new DataServiceError(400, "Unknown literal prefix '" + prefix + "'.");
            }
        }

        private static Token ReadNumber(string s, ref int i)
        {
            int start = i++;
            while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.' || s[i] == 'E' || s[i] == 'e'
                                    || ((s[i] == '+' || s[i] == '-') && (s[i - 1] == 'E' || s[i - 1] == 'e'))))
            {
                i++;
            }
            string text = s.Substring(start, i - start);
            char suffix = i < s.Length ? char.ToUpperInvariant(s[i]) : ' ';
            object value;
            if (suffix == 'L') { value = long.Parse(text, CultureInfo.InvariantCulture); i++; }
            else if (suffix == 'M') { value = decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture); i++; }
            else if (suffix == 'D' || suffix == 'F') { value = double.Parse(text, CultureInfo.InvariantCulture); i++; }
            else if (text.IndexOfAny(new[] { '.', 'E', 'e' }) >= 0) { value = double.Parse(text, CultureInfo.InvariantCulture); }
            else { value = long.Parse(text, CultureInfo.InvariantCulture); }
            return new Token { Kind = Kind.Literal, Text = text, Value = value };
        }

        private Func<Row, object> ParseOr()
        {
            var left = ParseAnd();
            while (AcceptWord("or"))
            {
                var l = left;
                var r = ParseAnd();
                left = row => Truth(l(row)) || Truth(r(row));
            }
            return left;
        }

        private Func<Row, object> ParseAnd()
        {
            var left = ParseComparison();
            while (AcceptWord("and"))
            {
                var l = left;
                var r = ParseComparison();
                left = row => Truth(l(row)) && Truth(r(row));
            }
            return left;
        }

        private Func<Row, object> ParseComparison()
        {
            var left = ParseAdditive();
            if (Peek.Kind == Kind.Ident)
            {
                string op = Peek.Text;
                if (op == "eq" || op == "ne" || op == "gt" || op == "ge" || op == "lt" || op == "le")
                {
                    Next();
                    var l = left;
                    var r = ParseAdditive();
                    return row => Compare(op, l(row), r(row));
                }
            }
            return left;
        }

        private static object Compare(string op, object a, object b)
        {
            if (a == null || b == null)
            {
                // As in the database: null is equal only to null, and never greater or smaller.
                return op == "eq" ? a == b : op == "ne" ? a != b : false;
            }
            int c = Edm.Compare(a, b);
            switch (op)
            {
                case "eq": return c == 0;
                case "ne": return c != 0;
                case "gt": return c > 0;
                case "ge": return c >= 0;
                case "lt": return c < 0;
                default: return c <= 0;
            }
        }

        private Func<Row, object> ParseAdditive()
        {
            var left = ParseMultiplicative();
            while (Peek.Kind == Kind.Ident && (Peek.Text == "add" || Peek.Text == "sub"))
            {
                string op = Next().Text;
                var l = left;
                var r = ParseMultiplicative();
                left = row => Arithmetic(op, l(row), r(row));
            }
            return left;
        }

        private Func<Row, object> ParseMultiplicative()
        {
            var left = ParseUnary();
            while (Peek.Kind == Kind.Ident && (Peek.Text == "mul" || Peek.Text == "div" || Peek.Text == "mod"))
            {
                string op = Next().Text;
                var l = left;
                var r = ParseUnary();
                left = row => Arithmetic(op, l(row), r(row));
            }
            return left;
        }

        private static object Arithmetic(string op, object a, object b)
        {
            if (a == null || b == null)
            {
                return null;
            }
            if (a is double || a is float || b is double || b is float)
            {
                double x = Convert.ToDouble(a, CultureInfo.InvariantCulture), y = Convert.ToDouble(b, CultureInfo.InvariantCulture);
                return op == "add" ? x + y : op == "sub" ? x - y : op == "mul" ? x * y : op == "div" ? x / y : x % y;
            }
            decimal m = Convert.ToDecimal(a, CultureInfo.InvariantCulture), n = Convert.ToDecimal(b, CultureInfo.InvariantCulture);
            bool integral = !(a is decimal || b is decimal);
            decimal result = op == "add" ? m + n : op == "sub" ? m - n : op == "mul" ? m * n : op == "div" ? (integral ? decimal.Truncate(m / n) : m / n) : m % n;
            return integral ? (object)(long)result : result;
        }

        private Func<Row, object> ParseUnary()
        {
            if (AcceptWord("not"))
            {
                var e = ParseUnary();
                return row => e(row) is bool b ? (object)!b : null;
            }
            return ParsePrimary();
        }

        private Func<Row, object> ParsePrimary()
        {
            if (Accept(Kind.Open))
            {
                var e = ParseOr();
                Expect(Kind.Close);
                return e;
            }
            if (Peek.Kind == Kind.Literal)
            {
                object value = Next().Value;
                return row => value;
            }
            var name = Expect(Kind.Ident).Text;
            if (Accept(Kind.Open))
            {
                var args = new List<Func<Row, object>>();
                if (!Accept(Kind.Close))
                {
                    do
                    {
                        args.Add(ParseOr());
                    }
                    while (Accept(Kind.Comma));
                    Expect(Kind.Close);
                }
                return Function(name, args);
            }
            if (Peek.Kind == Kind.Slash)
            {
                throw new DataServiceError(400, "Navigation paths in expressions are not supported ('" + name + "/…').");
            }
            if (_type.PropertyType(name) == null)
            {
                throw new DataServiceError(400, "No property '" + name + "' exists in type '" + _type.ClrType.FullName + "'.");
            }
            return row => row[name];
        }

        private static Func<Row, object> Function(string name, List<Func<Row, object>> args)
        {
            Func<Row, object[]> eval = row => args.Select(a => a(row)).ToArray();
            Func<Func<object[], object>, Func<Row, object>> nullSafe = f => row =>
            {
                var v = eval(row);
                return v.Any(x => x == null) ? null : f(v);
            };
            var ic = StringComparison.OrdinalIgnoreCase;
            switch (name)
            {
                case "substringof": return nullSafe(v => ((string)v[1]).IndexOf((string)v[0], ic) >= 0);
                case "startswith": return nullSafe(v => ((string)v[0]).StartsWith((string)v[1], ic));
                case "endswith": return nullSafe(v => ((string)v[0]).EndsWith((string)v[1], ic));
                case "indexof": return nullSafe(v => (long)((string)v[0]).IndexOf((string)v[1], ic));
                case "length": return nullSafe(v => (long)((string)v[0]).Length);
                case "tolower": return nullSafe(v => ((string)v[0]).ToLowerInvariant());
                case "toupper": return nullSafe(v => ((string)v[0]).ToUpperInvariant());
                case "trim": return nullSafe(v => ((string)v[0]).Trim());
                case "concat": return nullSafe(v => string.Concat(v));
                case "replace": return nullSafe(v => ((string)v[0]).Replace((string)v[1], (string)v[2]));
                case "substring":
                    return nullSafe(v =>
                    {
                        var s = (string)v[0];
                        int start = Math.Min(Convert.ToInt32(v[1]), s.Length);
                        return v.Length > 2 ? s.Substring(start, Math.Min(Convert.ToInt32(v[2]), s.Length - start)) : s.Substring(start);
                    });
                case "cast": return nullSafe(v => Edm.Coerce(v[0], Edm.ClrType((string)v[v.Length - 1])));
                case "year": return nullSafe(v => (long)((DateTime)v[0]).Year);
                case "month": return nullSafe(v => (long)((DateTime)v[0]).Month);
                case "day": return nullSafe(v => (long)((DateTime)v[0]).Day);
                case "hour": return nullSafe(v => (long)((DateTime)v[0]).Hour);
                case "minute": return nullSafe(v => (long)((DateTime)v[0]).Minute);
                case "second": return nullSafe(v => (long)((DateTime)v[0]).Second);
                case "round": return nullSafe(v => v[0] is decimal m ? (object)Math.Round(m, MidpointRounding.AwayFromZero) : Math.Round(Convert.ToDouble(v[0]), MidpointRounding.AwayFromZero));
                case "floor": return nullSafe(v => v[0] is decimal m ? (object)Math.Floor(m) : Math.Floor(Convert.ToDouble(v[0])));
                case "ceiling": return nullSafe(v => v[0] is decimal m ? (object)Math.Ceiling(m) : Math.Ceiling(Convert.ToDouble(v[0])));
                default: throw new DataServiceError(400, "Unknown function '" + name + "'.");
            }
        }

        private static bool Truth(object value)
        {
            return value is bool b && b;
        }
    }
}
