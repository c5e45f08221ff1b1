// Stand-in for the web portal (not in the project): an HttpListener on 127.0.0.1 that serves the
// REST routes (api/v3, api/v4, token in the "auth" query value) and the odata routes (Basic
// "!AUTHTOKEN!:token") that VelnoVex.Melvofen calls, from the records of a PortalStore.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MelvofenPortal
{
    /// <summary>
    /// The web portal stand-in. Start it with <see cref="Start"/>: --port N (0 takes a free port),
    /// --seed file.json (users and records to start with), --token T (one more good token, for the
    /// first seeded user). Every route but the test routes needs a good token (401 without it);
    /// the test routes answer without one and refuse a bad one.
    /// </summary>
    public class PortalServer : IDisposable
    {
        private const string TokenUser = "!AUTHTOKEN!";

        /// <summary>
        /// The record kinds of the ExportList and ExportDetails routes; each route segment is the
        /// name of the collection it reads.
        /// </summary>
        private static readonly HashSet<string> Kinds = new HashSet<string>(new[]
        {
            "Act", "ActCateg", "BOM", "BOMItm", "BOMItmClass", "BOMPhase", "BOMPrt", "BOMUse", "BUnit", "Community",
            "Lot", "Model", "ModelOptSel", "OptCateg", "OptGroup", "OptLoctn", "OptMenuVal", "OptSel", "OptSelMenu",
            "OptVal", "OptValClass", "OptValType", "Section", "UserAssmt", "VndCateg", "VndDef"
        }, StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// OData entity sets: set name, collection read, key field.
        /// </summary>
        private static readonly string[][] EntitySets =
        {
            new[] { "Models", "Model", "ModelID" },
            new[] { "ModelFlrs", "ModelFlrs", "ModelFlrRID" },
            new[] { "OptCfgImgs", "OptCfgImgs", "OptCfgImgRID" },
            new[] { "OptCfgLinePts", "OptCfgLinePts", "OptCfgLinePtRID" }
        };

        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, JObject> _users = new Dictionary<string, JObject>();

        private PortalServer(int port)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            RootUri = $"http://127.0.0.1:{port}/";
            _listener.Prefixes.Add(RootUri);
        }

        /// <summary>
        /// Address of the portal, ending with '/'.
        /// </summary>
        public string RootUri { get; }

        /// <summary>
        /// The records the portal holds.
        /// </summary>
        public PortalStore Store { get; } = new PortalStore();

        /// <summary>
        /// What the test routes answer: "ApiVersion" of the seed.
        /// </summary>
        public string ApiVersion { get; private set; }

        public static PortalServer Start(params string[] args)
        {
            int port = 0;
            string seed = null;
            var tokens = new List<string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--seed") seed = args[i + 1];
                else if (args[i] == "--token") tokens.Add(args[i + 1]);
                else throw new ArgumentException("unknown argument " + args[i]);
            }
            var server = new PortalServer(port);
            if (seed != null)
            {
                foreach (var property in ((JObject)Parse(File.ReadAllText(seed))).Properties())
                {
                    if (property.Name == "ApiVersion")
                        server.ApiVersion = (string)property.Value;
                    else if (property.Name == "Users")
                        foreach (JObject user in property.Value)
                            server._users[PortalStore.Text(user, "Token")] = user;
                    else
                        server.Store.Rows(property.Name).AddRange(property.Value.Children<JObject>());
                }
            }
            foreach (var token in tokens)
                server._users[token] = server._users.Values.FirstOrDefault() ?? new JObject { ["UserName"] = "portal", ["Name"] = "Portal user" };
            server._listener.Start();
            new Thread(server.Serve) { IsBackground = true }.Start();
            return server;
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                int status;
                JToken body;
                try { status = Answer(context.Request, out body); }
                catch (FormatException e) { status = 400; body = Message(e.Message); }
                catch (Exception e) { status = 500; body = Message(e.Message); }
                var bytes = body == null ? new byte[0] : Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
                context.Response.StatusCode = status;
                if (body != null)
                    context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// Routes below ".../api/v3/" or ".../api/v4/" are REST, below ".../odata/" OData, so the
        /// portal address may carry a path of its own.
        /// </summary>
        private int Answer(HttpListenerRequest request, out JToken body)
        {
            var path = request.Url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(s => Uri.UnescapeDataString(s).Trim()).ToList();
            var query = request.Url.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(new[] { '=' }, 2))
                .GroupBy(p => Uri.UnescapeDataString(p[0]), StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => g.Last().Length > 1 ? Uri.UnescapeDataString(g.Last()[1].Replace('+', ' ')) : "", StringComparer.OrdinalIgnoreCase);
            int api = path.FindIndex(s => Is(s, "api"));
            if (api >= 0 && api + 1 < path.Count && (Is(path[api + 1], "v3") || Is(path[api + 1], "v4")))
                return Rest(request, path.Skip(api + 2).ToList(), query, out body);
            int odata = path.FindIndex(s => Is(s, "odata"));
            if (odata >= 0)
                return OData(request, path.Skip(odata + 1).ToList(), query, out body);
            return NoRoute(request, out body);
        }

        private int Rest(HttpListenerRequest request, List<string> route, Dictionary<string, string> query, out JToken body)
        {
            string method = request.HttpMethod;
            string token = Value(query, "auth");
            bool test = method == "GET" && (Route(route, "Test") || Route(route, "BP", "Test"));
            JObject user = null;
            if (!(token != null && _users.TryGetValue(token, out user)) && !(test && token == null))
            {
                body = Message("Authorization has been denied for this request: " + (token == null ? "no auth token" : "invalid auth token"));
                return 401;
            }
            if (test)
                return Ok(out body, ApiVersion);
            if (method == "GET" && Route(route, "GetCurrentUserInformation"))
            {
                var information = (JObject)user.DeepClone();
                information.Remove("Token");
                return Ok(out body, information);
            }
            if (method == "GET" && Route(route, "GetCurrentUserSecurityRoleAssignments"))
                return Ok(out body, new JArray(Store.Rows("UserAssmt").Where(a => PortalStore.Text(a, "UserName") == PortalStore.Text(user, "UserName"))
                    .Select(a => new JObject { ["RoleName"] = PortalStore.Text(a, "RoleID"), ["BunitID"] = PortalStore.Text(a, "BunitID") })));
            if (route.Count > 1 && Is(route[0], "BP"))
                return Blueprint(request, route, query, out body);
            if (method == "POST" && Route(route, "BOMUse", "Import"))
                return Ok(out body, ImportBomUses((JArray)Parse(ReadText(request))));
            if (method == "GET" && route.Count > 1 && Kinds.Contains(route[0]))
            {
                IEnumerable<JObject> rows = Store.Rows(route[0]);
                if (route.Count == 2 && Is(route[1], "ExportList"))
                {
                    // The client sends RoleID and UserName as cookies (RestSharp's default parameter type).
                    foreach (var field in Is(route[0], "UserAssmt") ? new[] { "RoleID", "UserName" } : new string[0])
                    {
                        string value = Value(query, field) ?? request.Cookies[field]?.Value;
                        if (!string.IsNullOrEmpty(value))
                            rows = rows.Where(r => PortalStore.Text(r, field) == value).ToList();
                    }
                    return Ok(out body, List(rows, query, "filter", "$filter"));
                }
                if (route.Count == 3 && Is(route[1], "ExportDetails"))
                    return Found(out body, Details(rows, route[2]), $"No {route[0]} with id {route[2]}");
            }
            return NoRoute(request, out body);
        }

        /// <summary>
        /// The api/v3/BP routes: master and model options, homes, home data, document sets,
        /// releases and the CAD object import.
        /// </summary>
        private int Blueprint(HttpListenerRequest request, List<string> route, Dictionary<string, string> query, out JToken body)
        {
            string method = request.HttpMethod;
            var args = route.Skip(2).ToList();
            if (method == "GET" && Is(route[1], "ListMasterOptions") && args.Count == 0)
                return Ok(out body, List(Store.Rows("MasterOptions"), query, "filter"));
            if (method == "GET" && Is(route[1], "ListModelOptions") && args.Count <= 1)
            {
                IEnumerable<JObject> rows = Store.Rows("ModelOptions").Where(o => args.Count == 0 || PortalStore.Text(o, "ModelID") == args[0]);
                // An option that names no community is offered in every community.
                string community = Value(query, "CommunityRID");
                if (community != null)
                    rows = rows.Where(o => PortalStore.Text(o, "CommunityRID") == null || PortalStore.Text(o, "CommunityRID") == community);
                return Ok(out body, List(rows, query, "filter"));
            }
            if (method == "GET" && Is(route[1], "ListHomes") && args.Count <= 1)
                return Ok(out body, List(Store.Rows("Homes").Where(h => args.Count == 0 || PortalStore.Text(h, "CommunityRID") == args[0]), query));
            if (method == "GET" && Is(route[1], "GetHomeData") && args.Count == 1)
                return Found(out body, Details(Store.Rows("HomeData"), args[0]), $"No home {args[0]}");
            if (method == "GET" && Is(route[1], "InitializeOpsDocumentSet") && args.Count == 2)
            {
                var sets = Store.Rows("OpsDocumentSets");
                var set = sets.FirstOrDefault(s => PortalStore.Text(s, "RefObjType") == args[0] && PortalStore.Text(s, "RefObjFullID") == args[1]);
                if (set == null)
                    sets.Add(set = new JObject { ["RefObjFullID"] = args[1], ["RefObjType"] = args[0] });
                return Ok(out body, set.DeepClone());
            }
            if (method == "GET" && Is(route[1], "ListReleases") && args.Count == 2)
                return Ok(out body, List(Store.Rows("Releases").Where(r => PortalStore.Text(r, "RefObjType") == args[0] && PortalStore.Text(r, "RefObjFullID") == args[1]), query));
            if (method == "POST" && Is(route[1], "CadObject") && args.Count == 2 && Is(args[0], "Import"))
            {
                if (!Store.Rows("Releases").Any(r => PortalStore.Text(r, "ReleaseFullId") == args[1]))
                {
                    body = Message($"Release {args[1]} not found");
                    return 404;
                }
                // The body is a data set written as XML; each element under its root but the schema is one object.
                string xml = ReadText(request);
                int objects = XDocument.Parse(xml).Root.Elements().Count(e => e.Name.LocalName != "schema");
                Store.Rows("CadObjects").Add(new JObject { ["ReleaseFullId"] = args[1], ["Objects"] = objects, ["Xml"] = xml });
                return Ok(out body, $"{objects} CAD objects imported into release {args[1]}");
            }
            return NoRoute(request, out body);
        }

        /// <summary>
        /// Adds or replaces the posted BOM uses: one with a BOMUseFullID replaces the use of that id,
        /// one without replaces the use of the same model, business unit, BOM and condition, or is
        /// added under a new id "model.BOM.n". A use without BOMID or ModelID is refused. Answers
        /// the counts, then one line per refused use.
        /// </summary>
        private JArray ImportBomUses(JArray posted)
        {
            var rows = Store.Rows("BOMUse");
            var keys = new[] { "ModelID", "BUnitID", "BOMID", "Condition" };
            var refused = new List<string>();
            int added = 0, updated = 0;
            for (int i = 0; i < posted.Count; i++)
            {
                var use = (JObject)posted[i].DeepClone();
                string bom = PortalStore.Text(use, "BOMID"), model = PortalStore.Text(use, "ModelID"), fullId = PortalStore.Text(use, "BOMUseFullID");
                if (string.IsNullOrWhiteSpace(bom) || string.IsNullOrWhiteSpace(model))
                {
                    refused.Add($"BOM use {i + 1} refused: BOMID and ModelID are required");
                    continue;
                }
                int index = string.IsNullOrEmpty(fullId)
                    ? rows.FindIndex(r => keys.All(k => PortalStore.Text(r, k) == PortalStore.Text(use, k)))
                    : rows.FindIndex(r => PortalStore.Text(r, "BOMUseFullID") == fullId);
                if (index >= 0)
                {
                    use["BOMUseFullID"] = PortalStore.Text(rows[index], "BOMUseFullID");
                    rows[index] = use;
                    updated++;
                    continue;
                }
                for (int n = rows.Count + 1; string.IsNullOrEmpty(fullId) || rows.Any(r => PortalStore.Text(r, "BOMUseFullID") == fullId); n++)
                    fullId = $"{model}.{bom}.{n}";
                use["BOMUseFullID"] = fullId;
                rows.Add(use);
                added++;
            }
            return new JArray(new[] { $"{added} BOM uses added, {updated} updated" }.Concat(refused));
        }

        /// <summary>
        /// The odata routes: GET Set[?$filter&amp;$select], GET Set(key)[?$expand=ModelFlrs] (Models),
        /// POST Set (the key is numbered; an image's ObjectRID is its key), PUT Set(key)/Property
        /// (media bytes), DELETE Set(key).
        /// </summary>
        private int OData(HttpListenerRequest request, List<string> route, Dictionary<string, string> query, out JToken body)
        {
            if (!Authorized(request.Headers["Authorization"]))
            {
                body = Error("Authorization has been denied for this request");
                return 401;
            }
            var match = route.Count == 1 || route.Count == 2 ? Regex.Match(route[0], @"^(\w+)(?:\((?:\w+=)?'?([^')]*)'?\))?$") : Match.Empty;
            var set = match.Success ? EntitySets.FirstOrDefault(s => Is(s[0], match.Groups[1].Value)) : null;
            if (set == null)
            {
                body = Error($"No resource for {request.Url.AbsolutePath}");
                return 404;
            }
            var rows = Store.Rows(set[1]);
            string key = match.Groups[2].Success ? match.Groups[2].Value : null;
            var row = key == null ? null : rows.FirstOrDefault(r => PortalStore.Text(r, set[2]) == key);
            body = Error($"No {set[0]}({key})");
            switch (request.HttpMethod)
            {
                case "GET" when key == null && route.Count == 1:
                    return Ok(out body, new JObject { ["value"] = new JArray(List(rows, query, "$filter").Select(r => Expand(set, (JObject)r, query))) });
                case "GET" when route.Count == 1:
                    return row == null ? 404 : Ok(out body, Expand(set, (JObject)row.DeepClone(), query));
                case "POST" when key == null && route.Count == 1:
                    var entity = (JObject)Parse(ReadText(request));
                    int number = Store.NextNumber(set[1], set[2]);
                    entity[set[2]] = number;
                    if (Is(set[0], "OptCfgImgs"))
                        entity["ObjectRID"] = number;
                    rows.Add(entity);
                    body = entity.DeepClone();
                    return 201;
                case "PUT" when route.Count == 2:
                    if (row == null)
                        return 404;
                    using (var bytes = new MemoryStream())
                    {
                        request.InputStream.CopyTo(bytes);
                        Store.SetMedia(set[1], key, route[1], bytes.ToArray());
                    }
                    body = null;
                    return 204;
                case "DELETE" when route.Count == 1:
                    if (!Store.Remove(set[1], set[2], key))
                        return 404;
                    body = null;
                    return 204;
            }
            body = Error($"No route for {request.HttpMethod} {request.Url.AbsolutePath}");
            return 405;
        }

        /// <summary>
        /// A model with $expand=ModelFlrs gets its floors (those whose ModelRID is the model's).
        /// </summary>
        private JObject Expand(string[] set, JObject row, Dictionary<string, string> query)
        {
            string expand = Value(query, "$expand");
            if (expand == null)
                return row;
            if (!Is(set[0], "Models") || !Is(expand, "ModelFlrs"))
                throw new FormatException("Expand not supported: " + expand);
            row["ModelFlrs"] = new JArray(Store.Rows("ModelFlrs").Where(f => PortalStore.Text(f, "ModelRID") == PortalStore.Text(row, "ModelRID")).Select(f => f.DeepClone()));
            return row;
        }

        private bool Authorized(string header)
        {
            if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
                return false;
            string pair;
            try { pair = Encoding.GetEncoding("ISO-8859-1").GetString(Convert.FromBase64String(header.Substring(6).Trim())); }
            catch (FormatException) { return false; }
            int colon = pair.IndexOf(':');
            return colon > 0 && pair.Substring(0, colon) == TokenUser && _users.ContainsKey(pair.Substring(colon + 1));
        }

        /// <summary>
        /// Copies of the rows that pass each named filter of the query, cut to its $select.
        /// </summary>
        private static JArray List(IEnumerable<JObject> rows, Dictionary<string, string> query, params string[] filters)
        {
            foreach (var filter in filters)
                rows = PortalStore.Where(rows, Value(query, filter));
            return new JArray(rows.Select(r => PortalStore.Select(r, Value(query, "$select")).DeepClone()));
        }

        /// <summary>
        /// The record one of whose ...RID or ...FullID fields holds the id.
        /// </summary>
        private static JToken Details(IEnumerable<JObject> rows, string id)
        {
            return rows.FirstOrDefault(r => r.Properties().Any(p => (p.Name.EndsWith("RID", StringComparison.OrdinalIgnoreCase)
                || p.Name.EndsWith("FullID", StringComparison.OrdinalIgnoreCase)) && PortalStore.Text(r, p.Name) == id))?.DeepClone();
        }

        private static JToken Parse(string json)
        {
            using (var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
                return JToken.ReadFrom(reader);
        }

        private static string ReadText(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                return reader.ReadToEnd();
        }

        private static string Value(Dictionary<string, string> query, string name)
        {
            string value;
            return query.TryGetValue(name, out value) && value != "" ? value : null;
        }

        private static bool Route(List<string> route, params string[] names)
        {
            return route.Count == names.Length && names.Select((n, i) => Is(route[i], n)).All(b => b);
        }

        private static bool Is(string segment, string name)
        {
            return string.Equals(segment, name, StringComparison.OrdinalIgnoreCase);
        }

        private static JObject Message(string text)
        {
            return new JObject { ["Message"] = text };
        }

        private static JObject Error(string text)
        {
            return new JObject { ["error"] = new JObject { ["message"] = text } };
        }

        private static int NoRoute(HttpListenerRequest request, out JToken body)
        {
            body = Message($"No route for {request.HttpMethod} {request.Url.AbsolutePath}");
            return 404;
        }

        private static int Ok(out JToken body, JToken value)
        {
            body = value;
            return 200;
        }

        private static int Found(out JToken body, JToken value, string notFound)
        {
            body = value ?? Message(notFound);
            return value == null ? 404 : 200;
        }
    }
}
