// Stand-in for the estimating Web API server (not in the project): an HttpListener on 127.0.0.1
// that serves every route Galnetra.WebApi.Client calls, from resources kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Galnetra.WebApi.Shared.Resources;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GalnetraWebApi
{
    /// <summary>
    /// The Web API stand-in. Start it with <see cref="Start"/>: --port N (0 takes a free port),
    /// --seed file.json (users and resources to start with), --user company:name:password.
    /// Every route except POST Logon, POST Logon/Persistant, GET Version and GET enterprise/serverVersion
    /// needs the Signature header that a logon returned (401 without it). SollaNixClient asks for the
    /// server version on port 5010 of the configured host: start the server with --port 5010 and one
    /// listener answers both that call and the Galnetra.WebApi.Client routes.
    /// </summary>
    public class WebApiServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly List<LogonResource> _users = new List<LogonResource>();
        private readonly Dictionary<string, LogonResource> _sessions = new Dictionary<string, LogonResource>();
        private readonly Dictionary<string, ResourceCollection> _collections = new[]
        {
            new ResourceCollection("CutoffPhases", typeof(CutoffPhaseResource)),
            new ResourceCollection("Divisions", typeof(DivisionResource)),
            new ResourceCollection("Estimates", typeof(TakeoffEstimateResource)),
            new ResourceCollection("JobEstimates", typeof(JobEstimateResource), "EstHeaderId"),
            new ResourceCollection("ModelTakeoffEstimates", typeof(ModelTakeoffEstimateResource)),
            new ResourceCollection("Items", typeof(ItemResource)),
            new ResourceCollection("ItemGroups", typeof(ItemGroupResource)),
            new ResourceCollection("Jobs", typeof(JobResource), "JobNumber"),
            new ResourceCollection("Models", typeof(ModelResource)),
            new ResourceCollection("OptionCategories", typeof(OptionCategoryResource)),
            new ResourceCollection("Options", typeof(OptionResource)),
            new ResourceCollection("Phases", typeof(PhaseResource)),
            new ResourceCollection("PurchasingActivities", typeof(PurchasingActivityResource)),
            new ResourceCollection("Subdivisions", typeof(SubdivisionResource)),
            new ResourceCollection("Trades", typeof(TradeResource)),
            new ResourceCollection("Units", typeof(UnitResource))
        }.ToDictionary(c => c.Name, StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Nested routes: parent collection, route segment, collection read, joining property. Where
        /// the segment names the collection read, its rows whose property holds the parent's key are
        /// paged; otherwise the parent's property holds the key of the one resource read.
        /// </summary>
        private static readonly string[][] Nested =
        {
            new[] { "Divisions", "Jobs", "Jobs", "DivisionId" },
            new[] { "Divisions", "Subdivisions", "Subdivisions", "DivisionId" },
            new[] { "Subdivisions", "Jobs", "Jobs", "SubdivisionId" },
            new[] { "Trades", "PurchasingActivities", "PurchasingActivities", "TradeId" },
            new[] { "Models", "Options", "Options", "ModelId" },
            new[] { "Items", "ItemGroup", "ItemGroups", "ItemGroupId" },
            new[] { "Items", "PurchasingActivity", "PurchasingActivities", "PurchasingActivityId" },
            new[] { "Options", "OptionCategory", "OptionCategories", "Category" }
        };

        private WebApiServer(int port)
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
        /// Base address of the API, ending with '/'.
        /// </summary>
        public string RootUri { get; }

        public static WebApiServer Start(params string[] args)
        {
            int port = 0;
            string seed = null;
            var users = new List<string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--seed") seed = args[i + 1];
                else if (args[i] == "--user") users.Add(args[i + 1]);
                else throw new ArgumentException("unknown argument " + args[i]);
            }
            var server = new WebApiServer(port);
            if (seed != null)
            {
                foreach (var property in JObject.Parse(File.ReadAllText(seed)).Properties())
                {
                    if (property.Name == "Users")
                        server._users.AddRange(property.Value.ToObject<List<LogonResource>>());
                    else
                        foreach (var row in property.Value)
                            server._collections[property.Name].Store(row.ToObject(server._collections[property.Name].Type), true);
                }
            }
            foreach (var user in users.Select(u => u.Split(new[] { ':' }, 3)))
                server._users.Add(new LogonResource { CompanyNumber = int.Parse(user[0]), UserName = user[1], Password = user[2] });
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
                object body;
                try { status = Answer(context.Request, out body); }
                catch (Exception e) { status = 500; body = new StandardResult { Message = e.Message }; }
                var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private int Answer(HttpListenerRequest request, out object body)
        {
            var path = request.Url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
            // The API may also be addressed below api/v1/, as SollaNixClient's server-version call names it.
            if (path.Length > 1 && Is(path[0], "api") && Is(path[1], "v1"))
                path = path.Skip(2).ToArray();
            var query = request.Url.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(new[] { '=' }, 2))
                .GroupBy(p => Uri.UnescapeDataString(p[0]), StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => g.Last().Length > 1 ? Uri.UnescapeDataString(g.Last()[1].Replace('+', ' ')) : "", StringComparer.OrdinalIgnoreCase);
            string method = request.HttpMethod;
            string first = path.Length > 0 ? path[0] : "";
            string id = path.Length > 1 ? path[1] : null;
            body = new StandardResult { Message = $"No route for {method} {request.Url.AbsolutePath}" };

            if (Is(first, "Logon") && method == "POST" && (path.Length == 1 || path.Length == 2 && Is(id, "Persistant")))
                return Ok(out body, Logon(Read<LogonResource>(request)));
            if (Is(first, "Version") && path.Length == 1 && method == "GET")
                return Ok(out body, new VersionResource { Version = typeof(WebApiServer).Assembly.GetName().Version.ToString() });
            if (Is(first, "enterprise") && path.Length == 2 && Is(id, "serverVersion") && method == "GET")
                return Ok(out body, typeof(WebApiServer).Assembly.GetName().Version.ToString());

            LogonResource user;
            string signature = request.Headers["Signature"];
            if (signature == null || !_sessions.TryGetValue(signature, out user))
            {
                body = new StandardResult { Message = "Missing or unknown Signature header" };
                return 401;
            }
            if (Is(first, "Logon") && path.Length == 1 && method == "GET")
                return Ok(out body, new LogonResource { CompanyNumber = user.CompanyNumber, UserName = user.UserName });

            ResourceCollection collection;
            if (!_collections.TryGetValue(first, out collection))
                return 404;
            IEnumerable<object> rows = collection.Rows;
            int divId;
            if (collection.Name == "CutoffPhases" && int.TryParse(Value(query, "divId", "0"), out divId) && divId != 0)
                rows = rows.Where(r => ((CutoffPhaseResource)r).DivisionId == divId);

            if (path.Length == 1)
            {
                switch (method)
                {
                    case "GET":
                        return Ok(out body, Page(collection, rows, query, r => r));
                    case "POST":
                    case "PUT":
                        object stored = collection.Store(ReadResource(collection, request), method == "POST");
                        if (stored == null)
                            return method == "POST" ? 409 : 404;
                        return Ok(out body, stored);
                    case "DELETE":
                        return Ok(out body, new StandardResult { Result = true, Message = $"{collection.Clear()} {collection.Name} deleted" });
                }
            }
            else if (path.Length == 2 && Is(id, "ETags") && method == "GET")
                return Ok(out body, Page(collection, rows, query, r => collection.ETagOf(collection.KeyOf(r))));
            else if (path.Length == 2 && method == "GET")
                return Found(out body, collection.Find(id));
            else if (path.Length == 2 && method == "DELETE")
            {
                bool removed = collection.Remove(id);
                return Ok(out body, new StandardResult { Result = removed, Message = $"{collection.Name}/{id} {(removed ? "deleted" : "not found")}" });
            }
            else if (path.Length == 3 && Is(path[2], "ETag") && method == "GET")
                return Found(out body, collection.ETagOf(id));
            else if (path.Length == 3 && method == "GET")
            {
                var route = Nested.FirstOrDefault(n => Is(n[0], collection.Name) && Is(n[1], path[2]));
                object parent = collection.Find(id);
                if (route == null || parent == null)
                    return 404;
                var read = _collections[route[2]];
                var join = read.Type.GetProperty(route[3]);
                if (route[1] == route[2])
                    return Ok(out body, Page(read, read.Rows.Where(r => collection.KeyOf(parent) == Convert.ToString(join.GetValue(r))), query, r => r));
                return Found(out body, read.Find(Convert.ToString(collection.Type.GetProperty(route[3]).GetValue(parent))));
            }
            return 404;
        }

        private LogonResultResource Logon(LogonResource logon)
        {
            var user = _users.FirstOrDefault(u => u.CompanyNumber == logon.CompanyNumber
                && string.Equals(u.UserName, logon.UserName, StringComparison.OrdinalIgnoreCase) && u.Password == logon.Password);
            if (user == null)
                return new LogonResultResource { Result = false, ResultMessage = $"Logon refused for user '{logon.UserName}' of company {logon.CompanyNumber}: wrong user name or password" };
            string signature = Guid.NewGuid().ToString("N");
            _sessions[signature] = user;
            return new LogonResultResource { Result = true, ResultMessage = "Logged on", Signature = signature };
        }

        /// <summary>
        /// One page: take 0 answers no rows with the real TotalCount, a skip past the end no rows.
        /// </summary>
        private static object Page(ResourceCollection collection, IEnumerable<object> rows, Dictionary<string, string> query, Func<object, object> select)
        {
            int take, skip;
            var pageRequest = PageRequestValidator.Validate(new PageRequest
            {
                Filter = Value(query, "filter", "All"),
                Take = int.TryParse(Value(query, "take", ""), out take) ? Math.Max(take, 0) : 1024,
                Skip = int.TryParse(Value(query, "skip", ""), out skip) ? Math.Max(skip, 0) : 0,
                Sort = Value(query, "sort", "Default"),
                SortDirection = Value(query, "sortDirection", "Default")
            });
            var all = collection.Query(rows, pageRequest).ToList();
            var data = all.Skip(pageRequest.Skip).Take(pageRequest.Take).Select(select).ToList();
            return new { PageRequest = pageRequest, Count = data.Count, TotalCount = all.Count, Data = data, Links = new List<Link>() };
        }

        /// <summary>
        /// Reads the body as the collection's resource; Estimates take a worksheet and store the
        /// takeoff estimate made from it.
        /// </summary>
        private static object ReadResource(ResourceCollection collection, HttpListenerRequest request)
        {
            if (collection.Name == "Estimates")
                return Estimate(Read<TakeoffWorksheetResource>(request));
            return Read(request, collection.Type);
        }

        /// <summary>
        /// The takeoff estimate a worksheet describes: its header from the worksheet's configuration
        /// (the estimate replaced is EstimateId), and one assembly per feature code of its rollout
        /// with that feature's rollout items as detail lines.
        /// </summary>
        private static TakeoffEstimateResource Estimate(TakeoffWorksheetResource worksheet)
        {
            var c = worksheet.TakeoffConfiguration ?? new TakeoffConfigurationResource();
            var items = (worksheet.TakeoffRollout?.RolloutSections ?? new List<TakeoffWorksheetRolloutSectionResource>())
                .SelectMany(s => s.RolloutItems ?? new List<TakeoffRolloutItemResource>());
            return new TakeoffEstimateResource
            {
                Id = c.EstimateId ?? 0,
                Code = c.Model, Name = c.Name, Description = c.Description, TakeoffDesc = worksheet.Label,
                TakeoffTags = c.Tags, TakeoffSeries = c.Series, DivCode = c.DivisionNum, SubdivisionNum = c.SubdivisionNum,
                PhaseReleaseCode = c.PhaseName, SpecLevel = c.SpecLevel, County = c.County, State = c.State, Country = c.Country,
                Assemblies = items.GroupBy(i => i.FeatureCode ?? "").Select((feature, n) => new TakeoffAssemblyResource
                {
                    Id = n + 1,
                    Code = feature.Key,
                    FeatureId = n + 1,
                    IsBaseHouse = feature.Key == "",
                    AssemblyDetails = feature.Select((item, k) => new TakeoffAssemblyDetailResource
                    {
                        Id = k + 1, SeqNumber = k + 1, ItemNumber = item.Name, ItemDesc = item.Description, ItemNotes = item.Note,
                        OrderQty = (double)item.Quantity, Factor = (double)item.Quantity, FeatureCode = item.FeatureCode,
                        FeatureType = item.FeatureType, SpecLevel = item.SpecLevel
                    }).ToList()
                }).ToList()
            };
        }

        private static T Read<T>(HttpListenerRequest request)
        {
            return (T)Read(request, typeof(T));
        }

        private static object Read(HttpListenerRequest request, Type type)
        {
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                return JsonConvert.DeserializeObject(reader.ReadToEnd(), type);
        }

        private static string Value(Dictionary<string, string> query, string name, string otherwise)
        {
            string value;
            return query.TryGetValue(name, out value) && value != "" ? value : otherwise;
        }

        private static bool Is(string segment, string name)
        {
            return string.Equals(segment, name, StringComparison.OrdinalIgnoreCase);
        }

        private static int Ok(out object body, object value)
        {
            body = value;
            return 200;
        }

        private static int Found(out object body, object value)
        {
            body = value ?? new StandardResult { Message = "Not found" };
            return value == null ? 404 : 200;
        }
    }
}
