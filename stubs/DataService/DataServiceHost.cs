// Stand-in for the absent data service (the product's WCF Data Services host, which Mono cannot
// run). A hand-written OData v2 Atom server on 127.0.0.1 for the three client contexts of
// RenlaDex.EntityFrameworkDAC, with rows kept in memory and seeded from seed.xml.
//
// Roots, under the base address http://127.0.0.1:<port>/ :
//   <base>GalridorModel.svc/           GalridorModel: the SelraLin.EntityFramework sets and the
//                                      service operations (sp_DatabaseVersion, …)
//   <base>BlackpointCoreModel.svc/     BlackpointCoreModel: the SelraLin.Core sets
//   <base>BlackpointCompanyModel.svc/  BlackpointCompanyModel: the SelraLin.Company sets, one store
//                                      per CompanyName request header
// Each root answers: GET of the service document, a set, Set(key), Set(key)/Navigation,
// Set(key)/Property[/$value], Set/$count, with $filter, $orderby, $top, $skip, $select and
// $inlinecount; POST (a single integer key of 0 gets the next number), MERGE and PUT, DELETE
// (refused while a row of seed.xml's foreign keys still references the row);
// $batch with changesets (all or nothing, Content-ID echoed).
namespace DataService
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Xml.Linq;

    using Row = System.Collections.Generic.Dictionary<string, object>;

    /// <summary>
    /// The data-service stand-in: <c>new DataServiceHost(port, seedFile).Start()</c>; port 0 takes
    /// a free loopback port, a null seed file takes seed.xml beside this assembly.
    /// </summary>
    public sealed class DataServiceHost : IDisposable
    {
        public const string GalridorRoot = "GalridorModel.svc";
        public const string CoreRoot = "BlackpointCoreModel.svc";
        public const string CompanyRoot = "BlackpointCompanyModel.svc";

        private readonly object _sync = new object();
        private readonly HttpListener _listener = new HttpListener();
        private readonly EntityStore _galridor;
        private readonly EntityStore _core;
        private readonly EntityModel _companyModel;
        private readonly XElement _companySeed;
        private readonly Dictionary<string, EntityStore> _companies = new Dictionary<string, EntityStore>(StringComparer.OrdinalIgnoreCase);
        private readonly XElement _databaseVersion;
        private Thread _thread;

        public DataServiceHost(int port, string seedFile = null)
        {
            Port = port != 0 ? port : FreePort();
            seedFile = seedFile ?? Path.Combine(Path.GetDirectoryName(typeof(DataServiceHost).Assembly.Location), "seed.xml");
            var seed = XElement.Load(seedFile);
            var assembly = typeof(SelraLin.EntityFramework.Category).Assembly;
            _galridor = new EntityStore(new EntityModel(assembly, "SelraLin.EntityFramework"));
            _core = new EntityStore(new EntityModel(assembly, "SelraLin.Core"));
            _companyModel = new EntityModel(assembly, "SelraLin.Company");
            foreach (var model in new[] { _galridor.Model, _core.Model, _companyModel })
            {
                foreach (var fk in seed.Elements("ForeignKey").Where(k => model.Sets.ContainsKey((string)k.Attribute("Set")) && model.Sets.ContainsKey((string)k.Attribute("References"))))
                {
                    model.Sets[(string)fk.Attribute("References")].ReferencedBy.Add(new KeyValuePair<EntityType, string>(model.Sets[(string)fk.Attribute("Set")], (string)fk.Attribute("Property")));
                }
            }
            _databaseVersion = seed.Element("DatabaseVersion") ?? new XElement("DatabaseVersion");
            Load(_galridor, seed.Element("GalridorModel"));
            Load(_core, seed.Element("BlackpointCoreModel"));
            _companySeed = seed.Element("BlackpointCompanyModel");
            _listener.Prefixes.Add(BaseAddress);
        }

        public int Port { get; }

        /// <summary>http://127.0.0.1:port/ — the roots are BaseAddress + GalridorRoot + "/" and so on.</summary>
        public string BaseAddress => "http://127.0.0.1:" + Port + "/";

        public void Start()
        {
            _listener.Start();
            _thread = new Thread(Listen) { IsBackground = true, Name = "DataServiceHost" };
            _thread.Start();
        }

        public void Stop()
        {
            if (_listener.IsListening)
            {
                _listener.Stop();
            }
        }

        public void Dispose()
        {
            Stop();
            _listener.Close();
        }

        private static int FreePort()
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>Each element under a root section is one row: element name = set, attributes = properties.</summary>
        private static void Load(EntityStore store, XElement section)
        {
            foreach (var element in section != null ? section.Elements() : Enumerable.Empty<XElement>())
            {
                EntityType type;
                if (!store.Model.Sets.TryGetValue(element.Name.LocalName, out type))
                {
                    throw new InvalidDataException("Seed: no entity set '" + element.Name.LocalName + "' in " + store.Model.Namespace + ".");
                }
                var row = EntityStore.NewRow(type);
                foreach (var a in element.Attributes())
                {
                    var t = type.PropertyType(a.Name.LocalName);
                    if (t == null)
                    {
                        throw new InvalidDataException("Seed: no property '" + a.Name.LocalName + "' in " + type.SetName + ".");
                    }
                    row[a.Name.LocalName] = Edm.FromText(a.Value, t);
                }
                store.Insert(type, row);
            }
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        private sealed class Request
        {
            public string Method;
            public string Url;
            public NameValueCollection Headers = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
            public string Body;
        }

        private sealed class Response
        {
            public int Status = 200;
            public string ContentType;
            public string Body;
            public List<KeyValuePair<string, string>> Headers = new List<KeyValuePair<string, string>>();
        }

        /// <summary>What one request works on: the root's store, its base URI, the company, and in a changeset the undo steps and Content-IDs.</summary>
        private sealed class Scope
        {
            public string Authority;
            public string Company;
            public List<Action> Undo;
            public Dictionary<string, string> ContentIds = new Dictionary<string, string>();
        }

        private void Serve(HttpListenerContext context)
        {
            Response response;
            try
            {
                var request = new Request { Method = context.Request.HttpMethod, Url = context.Request.RawUrl };
                request.Headers.Add(context.Request.Headers);
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    request.Body = reader.ReadToEnd();
                }
                var scope = new Scope { Authority = context.Request.Url.GetLeftPart(UriPartial.Authority), Company = request.Headers["CompanyName"] };
                lock (_sync)
                {
                    response = Handle(request, scope);
                }
            }
            catch (Exception ex)
            {
                response = ErrorResponse(ex);
            }
            try
            {
                var http = context.Response;
                http.StatusCode = response.Status;
                http.StatusDescription = StatusText(response.Status);
                if (!response.Headers.Any(h => h.Key == "DataServiceVersion"))
                {
                    http.AddHeader("DataServiceVersion", "1.0;");
                }
                http.AddHeader("Cache-Control", "no-cache");
                foreach (var h in response.Headers)
                {
                    http.AddHeader(h.Key, h.Value);
                }
                if (response.Body != null)
                {
                    var bytes = new UTF8Encoding(false).GetBytes(response.Body);
                    http.ContentType = response.ContentType;
                    http.ContentLength64 = bytes.Length;
                    http.OutputStream.Write(bytes, 0, bytes.Length);
                }
                http.Close();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("DataService: " + ex.Message);
            }
        }

        private static Response ErrorResponse(Exception ex)
        {
            var error = ex as DataServiceError;
            if (error == null)
            {
                Console.Error.WriteLine("DataService: " + ex);
            }
            return new Response { Status = error != null ? error.Status : 500, ContentType = "application/xml;charset=utf-8", Body = Xml(AtomFormat.Error(ex.Message)) };
        }

        private static string Xml(XElement element)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>\n" + element.ToString(SaveOptions.DisableFormatting);
        }

        private static string StatusText(int status)
        {
            switch (status)
            {
                case 200: return "OK";
                case 201: return "Created";
                case 202: return "Accepted";
                case 204: return "No Content";
                case 400: return "Bad Request";
                case 404: return "Not Found";
                case 405: return "Method Not Allowed";
                case 409: return "Conflict";
                case 501: return "Not Implemented";
                default: return "Internal Server Error";
            }
        }

        /// <summary>
        /// Answers one request (a whole HTTP request or one part of a batch). Doubled slashes in
        /// the path, as the service-operation calls send them, are read as one.
        /// </summary>
        private Response Handle(Request request, Scope scope)
        {
            string url = request.Url;
            if (url.StartsWith("$"))
            {
                // A batch part may address an entity created earlier in its changeset by Content-ID.
                int cut = url.IndexOfAny(new[] { '/', '?' });
                string id = cut < 0 ? url.Substring(1) : url.Substring(1, cut - 1);
                string target;
                if (!scope.ContentIds.TryGetValue(id, out target))
                {
                    throw new DataServiceError(400, "Content-ID '" + id + "' is not defined in this changeset.");
                }
                url = target + (cut < 0 ? string.Empty : url.Substring(cut));
            }
            int scheme = url.IndexOf("://", StringComparison.Ordinal);
            if (scheme >= 0)
            {
                int slash = url.IndexOf('/', scheme + 3);
                url = slash < 0 ? "/" : url.Substring(slash);
            }
            int q = url.IndexOf('?');
            string path = q < 0 ? url : url.Substring(0, q);
            var query = ParseQuery(q < 0 ? string.Empty : url.Substring(q + 1));
            foreach (var option in query.Keys.Where(k => k.StartsWith("$")))
            {
                if (Array.IndexOf(new[] { "$filter", "$orderby", "$top", "$skip", "$select", "$inlinecount" }, option) < 0)
                {
                    throw new DataServiceError(option == "$expand" ? 501 : 400, "The query option '" + option + "' is not served by this stand-in.");
                }
            }
            // The client writes a collection navigation as "Navigation()"; the parentheses add nothing.
            var segments = path.Split('/').Where(s => s.Length > 0).Select(Uri.UnescapeDataString).Select(s => s.EndsWith("()") ? s.Substring(0, s.Length - 2) : s).ToList();
            string method = request.Method.ToUpperInvariant();
            if (method == "POST" && request.Headers["X-HTTP-Method"] != null)
            {
                method = request.Headers["X-HTTP-Method"].ToUpperInvariant();
            }

            if (segments.Count == 0)
            {
                throw new DataServiceError(404, "Resource not found. The roots are " + GalridorRoot + ", " + CoreRoot + " and " + CompanyRoot + ".");
            }
            string root = new[] { GalridorRoot, CoreRoot, CompanyRoot }.FirstOrDefault(r => string.Equals(r, segments[0], StringComparison.OrdinalIgnoreCase));
            if (root == null)
            {
                throw new DataServiceError(404, "Resource not found for the segment '" + segments[0] + "'.");
            }
            string baseUri = scope.Authority + "/" + root + "/";
            var store = StoreFor(root, scope);
            segments.RemoveAt(0);

            if (segments.Count == 0)
            {
                return new Response { ContentType = "application/atomsvc+xml;charset=utf-8", Body = Xml(AtomFormat.ServiceDocument(store.Model, baseUri)) };
            }
            if (segments[0] == "$batch")
            {
                if (method != "POST")
                {
                    throw new DataServiceError(405, "$batch takes POST.");
                }
                return Batch(request, scope, root);
            }
            if (segments[0] == "$metadata")
            {
                throw new DataServiceError(501, "$metadata is not served by this stand-in.");
            }
            if (root == GalridorRoot && segments.Count == 1 && segments[0].IndexOf('(') < 0 && !store.Model.Sets.ContainsKey(segments[0]))
            {
                return ServiceOperation(segments[0], query, scope);
            }

            EntityType type;
            object[] key;
            ParseSetSegment(segments[0], store.Model, out type, out key);

            if (key == null)
            {
                if (segments.Count == 2 && segments[1] == "$count" && method == "GET")
                {
                    var count = Query(store.Rows(type), type, query).Count();
                    return new Response { ContentType = "text/plain;charset=utf-8", Body = count.ToString(), Headers = { new KeyValuePair<string, string>("DataServiceVersion", "2.0;") } };
                }
                if (segments.Count > 1)
                {
                    throw new DataServiceError(400, "A key is needed before the segment '" + segments[1] + "'.");
                }
                if (method == "GET")
                {
                    return GetFeed(store.Rows(type), type, type.SetName, query, baseUri);
                }
                if (method == "POST")
                {
                    return Create(store, type, request, scope, baseUri);
                }
                throw new DataServiceError(405, method + " is not allowed on an entity set.");
            }

            var row = store.Find(type, key);
            if (row == null)
            {
                throw new DataServiceError(404, "Resource not found for the segment '" + segments[0] + "'.");
            }
            if (segments.Count == 1)
            {
                switch (method)
                {
                    case "GET":
                        return EntryResponse(type, row, baseUri, Select(query));
                    case "MERGE":
                    case "PUT":
                    case "PATCH":
                        Update(type, row, request, method == "PUT", scope);
                        return new Response { Status = 204 };
                    case "DELETE":
                        Remove(store, type, row, scope);
                        return new Response { Status = 204 };
                    default:
                        throw new DataServiceError(405, method + " is not allowed on an entity.");
                }
            }
            if (method != "GET")
            {
                throw new DataServiceError(501, method + " on '" + segments[1] + "' is not served by this stand-in.");
            }
            if (type.Navigations.ContainsKey(segments[1]) && segments.Count == 2)
            {
                return Navigate(store, type, row, segments[1], segments[0] + "/" + segments[1], query, baseUri);
            }
            var propertyType = type.PropertyType(segments[1]);
            if (propertyType == null || segments.Count > 3 || (segments.Count == 3 && segments[2] != "$value"))
            {
                throw new DataServiceError(404, "Resource not found for the segment '" + segments[segments.Count - 1] + "'.");
            }
            var value = row[segments[1]];
            if (segments.Count == 3)
            {
                if (value == null)
                {
                    throw new DataServiceError(404, "The value of '" + segments[1] + "' is null.");
                }
                return new Response { ContentType = "text/plain;charset=utf-8", Body = Edm.ToText(value) };
            }
            return new Response { ContentType = "application/xml;charset=utf-8", Body = Xml(AtomFormat.Primitive(segments[1], value)) };
        }

        private EntityStore StoreFor(string root, Scope scope)
        {
            if (root == GalridorRoot)
            {
                return _galridor;
            }
            if (root == CoreRoot)
            {
                return _core;
            }
            if (string.IsNullOrEmpty(scope.Company))
            {
                throw new DataServiceError(400, "The company data service needs the CompanyName request header.");
            }
            EntityStore store;
            if (!_companies.TryGetValue(scope.Company, out store))
            {
                // Every company starts from the company section of the seed and then keeps its own rows.
                store = new EntityStore(_companyModel);
                Load(store, _companySeed);
                _companies[scope.Company] = store;
            }
            return store;
        }

        private static Dictionary<string, string> ParseQuery(string query)
        {
            var result = new Dictionary<string, string>();
            foreach (var pair in query.Split('&').Where(p => p.Length > 0))
            {
                int eq = pair.IndexOf('=');
                string name = Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq));
                result[name] = eq < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(eq + 1));
            }
            return result;
        }

        private static void ParseSetSegment(string segment, EntityModel model, out EntityType type, out object[] key)
        {
            int open = segment.IndexOf('(');
            string name = open < 0 ? segment : segment.Substring(0, open);
            if (!model.Sets.TryGetValue(name, out type))
            {
                throw new DataServiceError(404, "Resource not found for the segment '" + name + "'.");
            }
            key = null;
            if (open >= 0)
            {
                if (!segment.EndsWith(")"))
                {
                    throw new DataServiceError(400, "Bad key segment '" + segment + "'.");
                }
                string inner = segment.Substring(open + 1, segment.Length - open - 2);
                if (inner.Trim().Length > 0)
                {
                    key = QueryExpression.Key(inner, type);
                }
            }
        }

        private static ICollection<string> Select(Dictionary<string, string> query)
        {
            string select;
            if (!query.TryGetValue("$select", out select) || select.Trim() == "*" || select.Trim().Length == 0)
            {
                return null;
            }
            return new HashSet<string>(select.Split(',').Select(s => s.Trim()));
        }

        /// <summary>Applies $filter and $orderby (rows otherwise in key order).</summary>
        private static IEnumerable<Row> Query(IEnumerable<Row> rows, EntityType type, Dictionary<string, string> query)
        {
            string text;
            if (query.TryGetValue("$filter", out text))
            {
                var filter = QueryExpression.Filter(text, type);
                rows = rows.Where(filter);
            }
            var comparer = Comparer<object>.Create(Edm.Compare);
            IOrderedEnumerable<Row> ordered = null;
            var keys = query.TryGetValue("$orderby", out text)
                ? QueryExpression.OrderBy(text, type)
                : new List<KeyValuePair<Func<Row, object>, bool>>();
            keys.AddRange(type.Keys.Select(k => new KeyValuePair<Func<Row, object>, bool>(r => r[k], false)));
            foreach (var k in keys)
            {
                ordered = ordered == null
                    ? (k.Value ? rows.OrderByDescending(k.Key, comparer) : rows.OrderBy(k.Key, comparer))
                    : (k.Value ? ordered.ThenByDescending(k.Key, comparer) : ordered.ThenBy(k.Key, comparer));
            }
            return ordered;
        }

        private static int? IntOption(Dictionary<string, string> query, string name)
        {
            string text;
            int value;
            if (!query.TryGetValue(name, out text))
            {
                return null;
            }
            if (!int.TryParse(text, out value) || value < 0)
            {
                throw new DataServiceError(400, "Bad value for " + name + ": '" + text + "'.");
            }
            return value;
        }

        private static Response GetFeed(IEnumerable<Row> source, EntityType type, string path, Dictionary<string, string> query, string baseUri)
        {
            var all = Query(source, type, query).ToList();
            string inline;
            bool countAll = query.TryGetValue("$inlinecount", out inline) && inline == "allpages";
            var page = all.Skip(IntOption(query, "$skip") ?? 0).Take(IntOption(query, "$top") ?? int.MaxValue);
            var response = new Response
            {
                ContentType = "application/atom+xml;charset=utf-8",
                Body = Xml(AtomFormat.Feed(type, page, baseUri, path, Select(query), countAll ? all.Count : (int?)null)),
            };
            if (countAll)
            {
                response.Headers.Add(new KeyValuePair<string, string>("DataServiceVersion", "2.0;"));
            }
            return response;
        }

        private Response Create(EntityStore store, EntityType type, Request request, Scope scope, string baseUri)
        {
            var row = EntityStore.NewRow(type);
            foreach (var value in AtomFormat.ReadEntry(type, request.Body))
            {
                row[value.Key] = value.Value;
            }
            store.Insert(type, row);
            var rows = store.Rows(type);
            scope.Undo?.Add(() => rows.Remove(row));
            string location = baseUri + AtomFormat.EntityPath(type, row);
            string contentId = request.Headers["Content-ID"];
            if (contentId != null)
            {
                scope.ContentIds[contentId] = location;
            }
            var response = EntryResponse(type, row, baseUri, null);
            response.Status = 201;
            response.Headers.Add(new KeyValuePair<string, string>("Location", location));
            return response;
        }

        /// <summary>One row as a top-level Atom entry.</summary>
        private static Response EntryResponse(EntityType type, Row row, string baseUri, ICollection<string> select)
        {
            return new Response { ContentType = "application/atom+xml;charset=utf-8", Body = Xml(AtomFormat.TopLevel(AtomFormat.Entry(type, row, baseUri, select), baseUri)) };
        }

        /// <summary>MERGE changes the properties sent; PUT also resets those not sent. Keys stay.</summary>
        private static void Update(EntityType type, Row row, Request request, bool replace, Scope scope)
        {
            var values = AtomFormat.ReadEntry(type, request.Body);
            var before = new Row(row);
            scope.Undo?.Add(() =>
            {
                foreach (var p in before)
                {
                    row[p.Key] = p.Value;
                }
            });
            if (replace)
            {
                foreach (var p in EntityStore.NewRow(type).Where(p => !type.Keys.Contains(p.Key)))
                {
                    row[p.Key] = p.Value;
                }
            }
            foreach (var value in values.Where(v => !type.Keys.Contains(v.Key)))
            {
                row[value.Key] = value.Value;
            }
        }

        /// <summary>
        /// Deletes the row; refused, as the database refuses it, while a stored row still holds its
        /// key in a foreign key.
        /// </summary>
        private static void Remove(EntityStore store, EntityType type, Row row, Scope scope)
        {
            foreach (var fk in type.ReferencedBy)
            {
                if (store.Rows(fk.Key).Any(r => r[fk.Value] != null && Edm.Compare(r[fk.Value], row[type.Keys[0]]) == 0))
                {
                    throw new DataServiceError(409, "The DELETE conflicted with the foreign key " + fk.Key.SetName + "." + fk.Value + " referencing " + type.SetName + ".");
                }
            }
            var rows = store.Rows(type);
            int index = rows.IndexOf(row);
            rows.RemoveAt(index);
            scope.Undo?.Add(() => rows.Insert(index, row));
        }

        /// <summary>
        /// Set(key)/Navigation: a reference follows the foreign key of the source row; a
        /// collection takes the target rows whose foreign key holds the source key.
        /// </summary>
        private static Response Navigate(EntityStore store, EntityType type, Row row, string navigation, string path, Dictionary<string, string> query, string baseUri)
        {
            var nav = type.Navigations[navigation];
            var target = store.Model.ByClrType(nav.Key);
            if (target == null)
            {
                throw new DataServiceError(404, "Resource not found for the segment '" + navigation + "'.");
            }
            if (!nav.Value)
            {
                string fk = ReferenceKey(type, navigation, target);
                var related = fk == null || row[fk] == null ? null : store.Find(target, new[] { Edm.Coerce(row[fk], target.PropertyType(target.Keys[0])) });
                if (related == null)
                {
                    return new Response { Status = 204 };
                }
                return EntryResponse(target, related, baseUri, Select(query));
            }
            string targetKey = null;
            if (type.Keys.Length == 1)
            {
                targetKey = target.PropertyType(type.Keys[0]) != null && !(target.Keys.Length == 1 && target.Keys[0] == type.Keys[0])
                    ? type.Keys[0]
                    : target.Navigations.Where(n => !n.Value.Value && n.Value.Key == type.ClrType).Select(n => ReferenceKey(target, n.Key, type)).FirstOrDefault(k => k != null);
            }
            var rows = targetKey == null
                ? Enumerable.Empty<Row>()
                : store.Rows(target).Where(r => r[targetKey] != null && Edm.Compare(r[targetKey], row[type.Keys[0]]) == 0);
            return GetFeed(rows, target, path, query, baseUri);
        }

        /// <summary>
        /// The foreign-key property of a reference navigation: Nav+ID, the singular of Nav, the
        /// singular of the target type + ID, the target's key name, or a name ending in it.
        /// </summary>
        private static string ReferenceKey(EntityType source, string navigation, EntityType target)
        {
            if (target.Keys.Length != 1)
            {
                return null;
            }
            Func<string, string> singular = s => s.EndsWith("s") ? s.Substring(0, s.Length - 1) : s;
            var candidates = new[]
            {
                navigation + "ID", navigation + "Id", singular(navigation) + "ID", singular(navigation),
                singular(target.ClrType.Name) + "ID", target.Keys[0],
            };
            return candidates.Concat(source.Properties.Select(p => p.Key).Where(p => p.EndsWith(target.Keys[0])))
                .FirstOrDefault(c => source.PropertyType(c) != null && !(source.Keys.Length == 1 && source.Keys[0] == c));
        }

        /// <summary>
        /// The operations of GalridorModel that the stored rows can answer. Integer arguments
        /// arrive as "ModelID=7" (or "ModelID=" for null).
        /// </summary>
        private Response ServiceOperation(string name, Dictionary<string, string> query, Scope scope)
        {
            Func<string, int?> intArgument = n =>
            {
                string text;
                int value;
                return query.TryGetValue(n, out text) && int.TryParse(text, out value) ? value : (int?)null;
            };
            object result;
            switch (name)
            {
                case "sp_DatabaseVersion":
                    result = (string)_databaseVersion.Attribute("Version");
                    break;
                case "sp_DatabaseVersion_Apparent":
                    result = (string)_databaseVersion.Attribute("ApparentVersion");
                    break;
                case "sp_DatabaseVersionSequentialVersion":
                    result = (int?)_databaseVersion.Attribute("SequentialVersion");
                    break;
                case "DeleteErrorLogForModel":
                    result = DeleteWhere("ErrorLog", "ModelID", intArgument("ModelID"), scope);
                    break;
                case "Delete_Order":
                    int? order = intArgument("O_ID");
                    result = DeleteWhere("OrdersCustomData", "OrderID", order, scope) + DeleteWhere("SubOrders", "OrderID", order, scope) + DeleteWhere("Orders", "OrderID", order, scope);
                    break;
                default:
                    throw new DataServiceError(404, "Resource not found for the segment '" + name + "'.");
            }
            return new Response { ContentType = "application/xml;charset=utf-8", Body = Xml(AtomFormat.Primitive(name, result)) };
        }

        /// <summary>Deletes the rows whose column equals the value (null matches nothing, as in SQL); returns the count.</summary>
        private int DeleteWhere(string set, string column, int? value, Scope scope)
        {
            var type = _galridor.Model.Sets[set];
            var doomed = _galridor.Rows(type).Where(r => value.HasValue && r[column] != null && Edm.Compare(r[column], value.Value) == 0).ToList();
            foreach (var row in doomed)
            {
                Remove(_galridor, type, row, scope);
            }
            return doomed.Count;
        }

        /// <summary>
        /// $batch: query parts are answered one by one; each changeset is applied all or nothing
        /// and its answers carry the Content-ID of their request. Answers use the line breaks
        /// the request used.
        /// </summary>
        private Response Batch(Request request, Scope scope, string root)
        {
            string boundary = Boundary(request.Headers["Content-Type"]);
            string nl = request.Body.Contains("\r\n") ? "\r\n" : "\n";
            string batchBoundary = "batchresponse_" + Guid.NewGuid();
            var output = new StringBuilder();
            foreach (var part in Parts(request.Body, boundary))
            {
                string content;
                var headers = Headers(part, out content);
                output.Append("--" + batchBoundary + nl);
                string partType = headers["Content-Type"] ?? string.Empty;
                if (partType.StartsWith("multipart/mixed", StringComparison.OrdinalIgnoreCase))
                {
                    var changeset = new Scope { Authority = scope.Authority, Company = scope.Company, Undo = new List<Action>() };
                    var answers = new List<string>();
                    string failure = null;
                    foreach (var operation in Parts(content, Boundary(partType)))
                    {
                        string body;
                        Headers(operation, out body);
                        var inner = ReadHttpRequest(body, root);
                        var answer = Answer(inner, changeset);
                        if (answer.Status >= 400)
                        {
                            changeset.Undo.Reverse();
                            changeset.Undo.ForEach(undo => undo());
                            failure = HttpPart(answer, inner.Headers["Content-ID"], nl);
                            break;
                        }
                        answers.Add(HttpPart(answer, inner.Headers["Content-ID"], nl));
                    }
                    if (failure != null)
                    {
                        output.Append(failure);
                    }
                    else
                    {
                        string changesetBoundary = "changesetresponse_" + Guid.NewGuid();
                        output.Append("Content-Type: multipart/mixed; boundary=" + changesetBoundary + nl + nl);
                        foreach (var answer in answers)
                        {
                            output.Append("--" + changesetBoundary + nl + answer);
                        }
                        output.Append("--" + changesetBoundary + "--" + nl);
                    }
                }
                else
                {
                    var answer = Answer(ReadHttpRequest(content, root), new Scope { Authority = scope.Authority, Company = scope.Company });
                    output.Append(HttpPart(answer, null, nl));
                }
            }
            output.Append("--" + batchBoundary + "--" + nl);
            return new Response { Status = 202, ContentType = "multipart/mixed; boundary=" + batchBoundary, Body = output.ToString() };
        }

        /// <summary>Answers one part of a batch; a failure becomes its error answer.</summary>
        private Response Answer(Request request, Scope scope)
        {
            try
            {
                return Handle(request, scope);
            }
            catch (Exception ex)
            {
                return ErrorResponse(ex);
            }
        }

        private static string Boundary(string contentType)
        {
            var parameter = (contentType ?? string.Empty).Split(';').Select(p => p.Trim()).FirstOrDefault(p => p.StartsWith("boundary=", StringComparison.OrdinalIgnoreCase));
            if (parameter == null)
            {
                throw new DataServiceError(400, "The batch request has no multipart boundary.");
            }
            return parameter.Substring("boundary=".Length).Trim('"');
        }

        /// <summary>The bodies between the delimiter lines of a multipart text.</summary>
        private static List<string> Parts(string text, string boundary)
        {
            var parts = new List<string>();
            string delimiter = "--" + boundary;
            int start = text.StartsWith(delimiter) ? 0 : text.IndexOf("\n" + delimiter, StringComparison.Ordinal) + 1;
            while (start >= 0 && start < text.Length && !text.Substring(start + delimiter.Length).StartsWith("--"))
            {
                int lineEnd = text.IndexOf('\n', start);
                int next = lineEnd < 0 ? -1 : text.IndexOf("\n" + delimiter, lineEnd, StringComparison.Ordinal);
                if (next < 0)
                {
                    break;
                }
                int end = next > 0 && text[next - 1] == '\r' ? next - 1 : next;
                parts.Add(text.Substring(lineEnd + 1, Math.Max(0, end - lineEnd - 1)));
                start = next + 1;
            }
            return parts;
        }

        /// <summary>Splits "Name: value" lines from the content after the first empty line.</summary>
        private static NameValueCollection Headers(string part, out string content)
        {
            var headers = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
            var reader = new StringReader(part);
            string line;
            while ((line = reader.ReadLine()) != null && line.Length > 0)
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                {
                    headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
            }
            content = reader.ReadToEnd();
            return headers;
        }

        /// <summary>Reads one batch part's request; a relative address is taken against the batch's root.</summary>
        private static Request ReadHttpRequest(string text, string root)
        {
            int lineEnd = text.IndexOf('\n');
            var requestLine = (lineEnd < 0 ? text : text.Substring(0, lineEnd)).Trim().Split(' ');
            string body;
            var headers = Headers(lineEnd < 0 ? string.Empty : text.Substring(lineEnd + 1), out body);
            string url = requestLine.Length > 1 ? requestLine[1] : string.Empty;
            if (!url.Contains("://") && !url.StartsWith("/") && !url.StartsWith("$"))
            {
                url = "/" + root + "/" + url;
            }
            var request = new Request { Method = requestLine[0], Url = url, Body = body };
            request.Headers.Add(headers);
            return request;
        }

        private static string HttpPart(Response answer, string contentId, string nl)
        {
            var sb = new StringBuilder();
            sb.Append("Content-Type: application/http" + nl + "Content-Transfer-Encoding: binary" + nl + nl);
            sb.Append("HTTP/1.1 " + answer.Status + " " + StatusText(answer.Status) + nl);
            if (contentId != null)
            {
                sb.Append("Content-ID: " + contentId + nl);
            }
            sb.Append("Cache-Control: no-cache" + nl);
            if (!answer.Headers.Any(h => h.Key == "DataServiceVersion"))
            {
                sb.Append("DataServiceVersion: 1.0;" + nl);
            }
            foreach (var h in answer.Headers)
            {
                sb.Append(h.Key + ": " + h.Value + nl);
            }
            if (answer.Body != null)
            {
                sb.Append("Content-Type: " + answer.ContentType + nl);
                sb.Append("Content-Length: " + Encoding.UTF8.GetByteCount(answer.Body) + nl);
            }
            sb.Append(nl);
            if (answer.Body != null)
            {
                sb.Append(answer.Body + nl);
            }
            return sb.ToString();
        }
    }
}
