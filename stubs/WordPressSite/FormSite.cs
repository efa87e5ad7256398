// Stand-in for the WordPress site's forms plug-in, an outside server: written from the calls of the sync's
// RestApiService, WordPressApiService, WordPressEntityService and WordPressUserService. Every call carries
// consumer_key, expires (Unix seconds) and signature, the URL-encoded Base64 HMAC-SHA1 of "key:METHOD:route:expires" under the
// private key; a wrong key or signature, or a past expiry, is refused with 401. It keeps forms (their fields with
// id, label, adminLabel, type and inputs) and entries (flat objects of field id to value, with id, form_id,
// date_created, date_updated and status): GET forms, GET forms/{id}, GET forms/{id}/entries (paging[page_size],
// paging[offset], filter[field] or filter[start_date|end_date], search={"mode":...,"start_date":...}), GET, PUT and
// DELETE entries/{id}, POST forms/{id}/entries and POST wp-json/gf/jalnelix/v1/entry/{id}.
// Run by hand: WordPressSite.StandIn <port> <consumer key> <private key> <forms.json>; each input line
// "<form id> <entry JSON>" adds an entry, an empty line stops it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WordPressSite.StandIn
{
    public sealed class FormSite : IDisposable
    {
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _consumerKey;
        private readonly string _privateKey;
        private readonly Dictionary<int, JObject> _forms = new Dictionary<int, JObject>();
        private readonly SortedDictionary<long, JObject> _entries = new SortedDictionary<long, JObject>();
        // Ids go on from the time the site started, so a site started again does not hand out an id twice.
        private long _nextId = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        public FormSite(int port, string consumerKey, string privateKey)
        {
            _consumerKey = consumerKey;
            _privateKey = privateKey;
            BaseUrl = $"http://127.0.0.1:{port}/";
            _listener.Prefixes.Add(BaseUrl);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string BaseUrl { get; }

        /// <summary>The calls refused for a wrong key, signature or expiry.</summary>
        public int Refused { get; private set; }

        /// <summary>A form: its id and fields ({"id","label","adminLabel","type","inputs":[{"id","label"}]}).</summary>
        public void AddForm(int id, JArray fields)
        {
            lock (_entries)
            {
                _forms[id] = new JObject { ["id"] = id, ["title"] = "Form " + id, ["fields"] = fields };
            }
        }

        /// <summary>Adds an entry to the form (field id to value) and returns it with its id and times.</summary>
        public JObject AddEntry(int formId, JObject values)
        {
            lock (_entries)
            {
                var now = DateTime.UtcNow.ToString(TimeFormat, CultureInfo.InvariantCulture);
                var id = (_nextId++).ToString();
                var entry = new JObject { ["id"] = id, ["form_id"] = formId.ToString(), ["date_created"] = now, ["date_updated"] = now, ["status"] = "active" };
                entry.Merge(values);
                // A new entry has the site's own id, whatever id the posted entry names (a new record posts "0").
                entry["id"] = id;
                _entries[(long)entry["id"]] = entry;
                return (JObject)entry.DeepClone();
            }
        }

        /// <summary>The entry, or null.</summary>
        public JObject GetEntry(long id)
        {
            lock (_entries)
            {
                return _entries.TryGetValue(id, out var entry) ? (JObject)entry.DeepClone() : null;
            }
        }

        /// <summary>The entries of a form, oldest first.</summary>
        public IList<JObject> Entries(int formId)
        {
            lock (_entries)
            {
                return _entries.Values.Where(e => (int)e["form_id"] == formId).Select(e => (JObject)e.DeepClone()).ToList();
            }
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                try
                {
                    lock (_entries)
                    {
                        Answer(context);
                    }
                }
                catch (Exception e)
                {
                    Write(context.Response, 500, new JObject { ["status"] = 500, ["message"] = e.Message });
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var route = request.Url.AbsolutePath.Trim('/');
            var method = request.HttpMethod.ToUpperInvariant();
            string body;
            using (var reader = new StreamReader(request.InputStream))
            {
                body = reader.ReadToEnd();
            }
            if (!Signed(request.QueryString, method, route))
            {
                Refused++;
                Write(context.Response, 401, new JObject { ["status"] = 401, ["message"] = "Invalid signature" });
                return;
            }

            Match match;
            if (method == "GET" && route == "forms")
            {
                Write(context.Response, 200, new JObject { ["forms"] = new JObject(_forms.Select(f => new JProperty(f.Key.ToString(), new JObject { ["id"] = f.Key, ["title"] = f.Value["title"] }))) });
            }
            else if (method == "GET" && (match = Regex.Match(route, @"^forms/(\d+)$")).Success && _forms.ContainsKey(int.Parse(match.Groups[1].Value)))
            {
                Write(context.Response, 200, new JObject { ["form"] = _forms[int.Parse(match.Groups[1].Value)] });
            }
            else if (method == "GET" && (match = Regex.Match(route, @"^forms/(\d+)/entries$")).Success)
            {
                var entries = Select(int.Parse(match.Groups[1].Value), request.QueryString);
                int size = int.TryParse(request.QueryString["paging[page_size]"], out var s) ? s : 20;
                int offset = int.TryParse(request.QueryString["paging[offset]"], out var o) ? o : 0;
                Write(context.Response, 200, new JObject { ["status"] = 200, ["d"] = new JObject { ["total"] = entries.Count, ["data"] = new JArray(entries.Skip(offset).Take(size)) } });
            }
            else if (method == "POST" && (match = Regex.Match(route, @"^forms/(\d+)/entries$")).Success)
            {
                var entry = AddEntry(int.Parse(match.Groups[1].Value), (JObject)JObject.Parse(body)["entry"]);
                Write(context.Response, 201, new JObject { ["status"] = 201, ["d"] = new JArray(entry["id"]) });
            }
            else if ((match = Regex.Match(route, @"^entries/(\d+)$")).Success && _entries.TryGetValue(long.Parse(match.Groups[1].Value), out var found))
            {
                if (method == "PUT")
                {
                    found.Merge(JObject.Parse(body));
                    found["id"] = match.Groups[1].Value;
                    found["date_updated"] = DateTime.UtcNow.ToString(TimeFormat, CultureInfo.InvariantCulture);
                }
                else if (method == "DELETE")
                {
                    _entries.Remove(long.Parse(match.Groups[1].Value));
                }
                Write(context.Response, 200, new JObject { ["status"] = 200, ["d"] = found });
            }
            else if (method == "POST" && Regex.IsMatch(route, @"^wp-json/gf/jalnelix/v1/entry/\d+$"))
            {
                Write(context.Response, 200, new JObject { ["status"] = 200 });
            }
            else
            {
                Write(context.Response, 404, new JObject { ["status"] = 404 });
            }
        }

        private bool Signed(System.Collections.Specialized.NameValueCollection query, string method, string route)
        {
            if (query["consumer_key"] != _consumerKey || !long.TryParse(query["expires"], out var expires)
                || DateTimeOffset.FromUnixTimeSeconds(expires) < DateTimeOffset.UtcNow)
            {
                return false;
            }
            using (var hmac = new HMACSHA1(Encoding.ASCII.GetBytes(_privateKey)))
            {
                // The signature arrives as the URL-encoded Base64 (upper-case escapes), once decoded from the query.
                var expected = WebUtility.UrlEncode(Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes($"{_consumerKey}:{method}:{route}:{expires}"))));
                return query["signature"] == Regex.Replace(expected, "%[0-9a-f]{2}", m => m.Value.ToUpperInvariant());
            }
        }

        /// <summary>The form's entries that match the filters: by field value, and by the time of their last change.</summary>
        private List<JObject> Select(int formId, System.Collections.Specialized.NameValueCollection query)
        {
            var filters = query.AllKeys.Where(k => k != null && k.StartsWith("filter[")).ToDictionary(k => k.Substring(7).TrimEnd(']'), k => query[k]);
            if (query["search"] != null)
            {
                foreach (var pair in JObject.Parse(query["search"]).Properties().Where(p => p.Name != "mode"))
                {
                    filters[pair.Name] = (string)pair.Value;
                }
            }
            return _entries.Values.Where(e => (int)e["form_id"] == formId && filters.All(f =>
                f.Key == "start_date" ? string.CompareOrdinal((string)e["date_updated"], f.Value) >= 0
                : f.Key == "end_date" ? string.CompareOrdinal((string)e["date_updated"], f.Value) <= 0
                : (string)e[f.Key] == f.Value)).ToList();
        }

        private static void Write(HttpListenerResponse response, int status, JObject json)
        {
            var data = Encoding.UTF8.GetBytes(json.ToString(Formatting.None));
            response.StatusCode = status;
            response.ContentType = "application/json";
            response.ContentLength64 = data.Length;
            response.OutputStream.Write(data, 0, data.Length);
            response.Close();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        public static void Main(string[] args)
        {
            using (var site = new FormSite(int.Parse(args[0]), args[1], args[2]))
            {
                foreach (var form in JObject.Parse(File.ReadAllText(args[3])).Properties())
                {
                    site.AddForm(int.Parse(form.Name), (JArray)form.Value);
                }
                Console.WriteLine("WordPress site stand-in at " + site.BaseUrl + "; each line \"<form id> <entry JSON>\" adds an entry, an empty line stops it.");
                string line;
                while (!string.IsNullOrWhiteSpace(line = Console.ReadLine()))
                {
                    var parts = line.Split(new[] { ' ' }, 2);
                    Console.WriteLine(site.AddEntry(int.Parse(parts[0]), JObject.Parse(parts[1])).ToString(Formatting.None));
                }
            }
        }
    }
}
