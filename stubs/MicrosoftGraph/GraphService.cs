// Stand-in for the Microsoft 365 login (a sign-in service, not rebuilt) and Microsoft Graph: written from the calls of
// the server's Microsoft365TokenRefreshService and Microsoft365{Email,Contact,Calendar}ApiService. "POST <base>/token" with the form grant_type=refresh_token, refresh_token, client_id
// and client_secret answers a new access token and a new refresh token (JSON access_token, refresh_token, expires_in);
// the refresh token it answered last is the only one it takes, so a stale one is refused (400, invalid_grant).
// "POST <graph>/me/sendMail" with the access token in force as bearer keeps the message (JSON) as sent; another
// token is refused (401). The mailbox's contacts: "GET <graph>/me/contacts/delta" lists the contacts changed since the
// delta link's token (all without one) and answers a delta link back to itself; "GET|PATCH|DELETE
// <graph>/me/contacts/{id}", "POST <graph>/me/contacts" and "GET|PUT <graph>/me/contacts/{id}/photo/$value"
// (404 ErrorItemNotFound without a photo), each with the access token in force. The mailbox's events:
// "GET|POST <graph>/me/calendars/{id}/events" (a calendar's events; a new one gets its id and iCalUId) and
// "GET|PATCH|DELETE <graph>/me/events/{id}", each new or changed event stamped with its lastModifiedDateTime, its start
// and end kept as a dateTime without offset in their timeZone; a
// series' occurrences, made from its pattern and range: "GET <graph>/me/events/{id}/instances" over a window, and
// "GET|PATCH|DELETE <graph>/me/events/{occurrence id}" (a changed or deleted one kept as the series' exception). The
// mailbox's messages: "GET <graph>/me/mailFolders/{id}/messages/delta" (a folder's messages received from the
// $filter's date on, or since the delta link's token) and "GET <graph>/me/messages/{id}[/$value]" (its MIME text).
// Run by hand: MicrosoftGraph.StandIn <port> <client id> <client secret> <refresh token>; an input line
// "token" prints the refresh token in force, a contact's JSON adds it to the mailbox, "<folder id> <.eml file>" a
// message to that folder, an empty line stops it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MicrosoftGraph.StandIn
{
    public sealed class GraphService : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _clientId;
        private readonly string _clientSecret;

        public GraphService(int port, string clientId, string clientSecret, string refreshToken)
        {
            _clientId = clientId;
            _clientSecret = clientSecret;
            RefreshToken = refreshToken;
            BaseUrl = $"http://127.0.0.1:{port}/common/oauth2/v2.0";
            GraphUrl = $"http://127.0.0.1:{port}/v1.0";
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>The address of the token endpoint's folder (the server's setting Microsoft365LoginAddress).</summary>
        public string BaseUrl { get; }

        /// <summary>The address of Graph (the server's setting Microsoft365GraphAddress).</summary>
        public string GraphUrl { get; }

        /// <summary>The messages sent through the mailbox.</summary>
        public IList<JObject> Sent { get; } = new List<JObject>();

        /// <summary>The one refresh token that is taken now.</summary>
        public string RefreshToken { get; private set; }

        public string AccessToken { get; private set; }

        public int Refused { get; private set; }

        /// <summary>The mailbox's contacts by id (Graph's JSON), each with the change number that the delta links count.</summary>
        public IDictionary<string, JObject> Contacts { get; } = new Dictionary<string, JObject>();

        private readonly IDictionary<string, int> _changes = new Dictionary<string, int>();
        private readonly IDictionary<string, byte[]> _photos = new Dictionary<string, byte[]>();
        private int _change;

        /// <summary>Adds or changes a contact of the mailbox, as its owner does in Outlook.</summary>
        public JObject SaveContact(JObject contact)
        {
            lock (this)
            {
                var id = (string)contact["id"] ?? Guid.NewGuid().ToString("N");
                if (!Contacts.TryGetValue(id, out var saved))
                {
                    Contacts[id] = saved = new JObject { ["id"] = id };
                }
                saved.Merge(contact, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
                saved["lastModifiedDateTime"] = DateTime.UtcNow.ToString("o");
                _changes[id] = ++_change;
                return saved;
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
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
                {
                    return;
                }
                using (var response = context.Response)
                {
                    var answer = Answer(context.Request, out var status);
                    var bytes = answer.TryGetValue("$value", out var raw) ? Convert.FromBase64String((string)raw) : Encoding.UTF8.GetBytes(answer.ToString());
                    response.StatusCode = status;
                    response.ContentType = raw != null ? "application/octet-stream" : "application/json";
                    if (status != 204)
                    {
                        response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                }
            }
        }

        private JObject Answer(HttpListenerRequest request, out int status)
        {
            var content = new MemoryStream();
            // Graph's client sends its request bodies compressed.
            (request.Headers["Content-Encoding"] == "gzip" ? new GZipStream(request.InputStream, CompressionMode.Decompress) : request.InputStream).CopyTo(content);
            var body = Encoding.UTF8.GetString(content.ToArray());
            lock (this)
            {
                var me = new Uri(GraphUrl).AbsolutePath + "/me/";
                if (request.Url.AbsolutePath.StartsWith(me) && (request.Headers["Authorization"] != "Bearer " + AccessToken || AccessToken == null))
                {
                    Refused++;
                    status = 401;
                    return new JObject { ["error"] = new JObject { ["code"] = "InvalidAuthenticationToken" } };
                }
                var path = request.Url.AbsolutePath.StartsWith(me) ? request.Url.AbsolutePath.Substring(me.Length).Split('/') : new string[0];
                if (path.Length > 1 && (path[0] == "events" || path[0] == "calendars" && path.Length > 2 && path[2] == "events"))
                {
                    return Event(request, path, body, out status);
                }
                if (path.Length > 1 && (path[0] == "messages" || path[0] == "mailFolders" && path.Length > 3 && path[2] == "messages"))
                {
                    return Message(request, path, out status);
                }
                if (request.HttpMethod == "POST" && request.Url.AbsolutePath == me + "sendMail")
                {
                    Sent.Add((JObject)JObject.Parse(body).GetValue("message", StringComparison.OrdinalIgnoreCase));
                    status = 202;
                    return new JObject();
                }
                var contacts = new Uri(GraphUrl).AbsolutePath + "/me/contacts";
                if (request.Url.AbsolutePath.StartsWith(contacts))
                {
                    return Contact(request, request.Url.AbsolutePath.Substring(contacts.Length).Trim('/').Split('/'), body, content.ToArray(), out status);
                }
                var form = body.Split('&').Select(p => p.Split(new[] { '=' }, 2))
                    .ToDictionary(p => Uri.UnescapeDataString(p[0]), p => p.Length > 1 ? Uri.UnescapeDataString(p[1].Replace('+', ' ')) : "");
                if (request.HttpMethod != "POST" || request.Url.AbsolutePath != new Uri(BaseUrl).AbsolutePath + "/token"
                    || !form.TryGetValue("grant_type", out var grant) || grant != "refresh_token"
                    || !form.TryGetValue("client_id", out var id) || id != _clientId
                    || !form.TryGetValue("client_secret", out var secret) || secret != _clientSecret
                    || !form.TryGetValue("refresh_token", out var token) || token != RefreshToken)
                {
                    Refused++;
                    status = 400;
                    return new JObject { ["error"] = "invalid_grant" };
                }
                RefreshToken = Guid.NewGuid().ToString("N");
                AccessToken = Guid.NewGuid().ToString("N");
                status = 200;
                return new JObject { ["access_token"] = AccessToken, ["refresh_token"] = RefreshToken, ["expires_in"] = 3600, ["token_type"] = "Bearer" };
            }
        }

        private JObject Contact(HttpListenerRequest request, string[] path, string body, byte[] content, out int status)
        {
            status = 200;
            if (path[0] == "delta" || path[0] == "delta()")
            {
                var since = int.TryParse(request.QueryString["$deltatoken"], out var token) ? token : 0;
                return new JObject
                {
                    ["value"] = new JArray(Contacts.Where(c => _changes[c.Key] > since).Select(c => c.Value)),
                    ["@odata.deltaLink"] = GraphUrl + "/me/contacts/delta?$deltatoken=" + _change
                };
            }
            if (path[0] == "" && request.HttpMethod == "POST")
            {
                status = 201;
                var contact = JObject.Parse(body);
                contact.Remove("id");
                return SaveContact(contact);
            }
            if (!Contacts.ContainsKey(path[0]) || path.Length > 1 && request.HttpMethod == "GET" && !_photos.ContainsKey(path[0]))
            {
                status = 404;
                return new JObject { ["error"] = new JObject { ["code"] = "ErrorItemNotFound", ["message"] = "The specified object was not found in the store." } };
            }
            if (path.Length > 1)
            {
                if (request.HttpMethod == "PUT")
                {
                    _photos[path[0]] = content;
                    return new JObject();
                }
                return new JObject { ["$value"] = Convert.ToBase64String(_photos[path[0]]) };
            }
            switch (request.HttpMethod)
            {
                case "PATCH":
                    var contact = JObject.Parse(body);
                    contact["id"] = path[0];
                    return SaveContact(contact);
                case "DELETE":
                    Contacts.Remove(path[0]);
                    _changes.Remove(path[0]);
                    status = 204;
                    return new JObject();
                default:
                    return Contacts[path[0]];
            }
        }

        /// <summary>The mailbox's events by id (Graph's JSON), each with its calendar's id in "calendarId".</summary>
        public IDictionary<string, JObject> Events { get; } = new Dictionary<string, JObject>();

        /// <summary>Adds or changes an event of the mailbox's calendar, as its owner does in Outlook; a new one gets its id and iCalUId.</summary>
        public JObject SaveEvent(string calendarId, JObject @event)
        {
            lock (this)
            {
                var id = (string)@event["id"] ?? Guid.NewGuid().ToString("N");
                if (!Events.TryGetValue(id, out var saved))
                {
                    Events[id] = saved = new JObject { ["id"] = id, ["iCalUId"] = Guid.NewGuid().ToString("N"), ["calendarId"] = calendarId };
                }
                saved.Merge(@event, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
                saved["lastModifiedDateTime"] = DateTime.UtcNow.ToString("o");
                return saved;
            }
        }

        private JObject Event(HttpListenerRequest request, string[] path, string body, out int status)
        {
            status = 200;
            if (path[0] == "calendars")
            {
                if (request.HttpMethod == "POST")
                {
                    status = 201;
                    var @event = ParseEvent(body);
                    @event.Remove("id");
                    return SaveEvent(path[1], @event);
                }
                return new JObject { ["value"] = new JArray(Events.Values.Where(e => (string)e["calendarId"] == path[1])) };
            }
            var series = Events.TryGetValue(path[1].Split('-')[0], out var master) && master["recurrence"]?.Type == JTokenType.Object ? master : null;
            var occurrence = series == null || Events.ContainsKey(path[1]) ? null : Occurrences(series).FirstOrDefault(o => (string)o["id"] == path[1]);
            if (path.Length > 2 && series != null)
            {
                // A series' occurrences that overlap the window, its changed ones alone with "$filter=type eq 'exception'".
                var from = DateTime.Parse(request.QueryString["startDateTime"]);
                var to = DateTime.Parse(request.QueryString["endDateTime"]);
                var exceptions = request.QueryString["$filter"] == "type eq 'exception'";
                return new JObject
                {
                    ["value"] = new JArray(Occurrences(series).Where(o => DateTime.Parse((string)o["start"]["dateTime"]) < to && DateTime.Parse((string)o["end"]["dateTime"]) > from
                        && (!exceptions || (string)o["type"] == "exception")).Take(int.TryParse(request.QueryString["$top"], out var top) ? top : int.MaxValue))
                };
            }
            if (!Events.ContainsKey(path[1]) && occurrence == null)
            {
                status = 404;
                return new JObject { ["error"] = new JObject { ["code"] = "ErrorItemNotFound", ["message"] = "The specified object was not found in the store." } };
            }
            if (occurrence != null && request.HttpMethod != "GET")
            {
                status = request.HttpMethod == "PATCH" ? 200 : 204;
                return SaveOccurrence(path[1], request.HttpMethod == "PATCH" ? ParseEvent(body) : null);
            }
            switch (request.HttpMethod)
            {
                case "PATCH":
                    var @event = ParseEvent(body);
                    @event["id"] = path[1];
                    return SaveEvent(null, @event);
                case "DELETE":
                    Events.Remove(path[1]);
                    foreach (var id in _occurrences.Keys.Where(k => k.StartsWith(path[1] + "-")).ToList())
                    {
                        _occurrences.Remove(id);
                    }
                    status = 204;
                    return new JObject();
                default:
                    return occurrence ?? Events[path[1]];
            }
        }

        /// <summary>
        /// An event's JSON as sent, its start and end kept as Graph keeps them: a dateTime without offset in the timeZone
        /// beside it (one sent with an offset, such as "Z", taken into that zone).
        /// </summary>
        private static JObject ParseEvent(string body)
        {
            var @event = JObject.Load(new JsonTextReader(new StringReader(body)) { DateParseHandling = DateParseHandling.None });
            foreach (var time in new[] { @event["start"], @event["end"] }.OfType<JObject>())
            {
                var sent = (string)time["dateTime"];
                var dateTime = DateTime.Parse(sent, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                if (dateTime.Kind != DateTimeKind.Unspecified)
                {
                    var zone = TimeZoneInfo.FindSystemTimeZoneById((string)time["timeZone"] ?? "UTC");
                    dateTime = TimeZoneInfo.ConvertTime(DateTimeOffset.Parse(sent, CultureInfo.InvariantCulture), zone).DateTime;
                }
                time["dateTime"] = dateTime.ToString("yyyy-MM-ddTHH:mm:ss.fffffff", CultureInfo.InvariantCulture);
            }
            return @event;
        }

        /// <summary>
        /// Changes an occurrence of a series (its id is the series' id and the date, "-yyyyMMdd") or, without a change,
        /// deletes it, as its owner does in Outlook: it is kept as the series' exception, and the series counts as changed.
        /// </summary>
        public JObject SaveOccurrence(string id, JObject change)
        {
            lock (this)
            {
                var series = Events[id.Split('-')[0]];
                var occurrence = Occurrences(series).First(o => (string)o["id"] == id);
                var originalStart = occurrence["originalStart"];
                occurrence.Merge(change ?? new JObject(), new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
                occurrence["id"] = id;
                occurrence["type"] = "exception";
                occurrence["originalStart"] = originalStart;
                _occurrences[id] = change != null ? occurrence : null;
                series["lastModifiedDateTime"] = occurrence["lastModifiedDateTime"] = DateTime.UtcNow.ToString("o");
                return occurrence;
            }
        }

        /// <summary>A series' changed (its JSON) and deleted (null) occurrences by id.</summary>
        private readonly IDictionary<string, JObject> _occurrences = new Dictionary<string, JObject>();

        /// <summary>
        /// The occurrences of a series as its pattern (daily, weekly, absolute or relative monthly or yearly, every
        /// "interval" days, weeks, months or years) and range (to an end date, a number of occurrences or without end,
        /// capped at a hundred years) make them, changed ones as changed, deleted ones left out. Each is the series'
        /// copy with its id (the series' id and the date), "seriesMasterId", "type" and "originalStart", its start and
        /// end in UTC.
        /// </summary>
        public IEnumerable<JObject> Occurrences(JObject series)
        {
            var pattern = series["recurrence"]["pattern"];
            var range = series["recurrence"]["range"];
            var zone = TimeZoneInfo.FindSystemTimeZoneById((string)series["start"]["timeZone"] ?? "UTC");
            var start = DateTime.Parse((string)series["start"]["dateTime"]);
            var length = DateTime.Parse((string)series["end"]["dateTime"]) - start;
            var first = DateTime.Parse((string)range["startDate"]);
            var last = (string)range["type"] == "endDate" ? DateTime.Parse((string)range["endDate"]) : first.AddYears(100);
            var count = (string)range["type"] == "numbered" ? (int)range["numberOfOccurrences"] : int.MaxValue;
            var interval = Math.Max(1, (int?)pattern["interval"] ?? 1);
            var days = pattern["daysOfWeek"]?.Select(d => (string)d).ToList() ?? new List<string>();
            var index = Array.IndexOf(new[] { "first", "second", "third", "fourth" }, (string)pattern["index"] ?? "first");
            for (var day = first; day <= last && count > 0; day = day.AddDays(1))
            {
                var months = (day.Year - first.Year) * 12 + day.Month - first.Month;
                var weekday = days.Contains(day.DayOfWeek.ToString(), StringComparer.OrdinalIgnoreCase);
                var nth = (string)pattern["index"] == "last" ? day.AddDays(7).Month != day.Month : (day.Day - 1) / 7 == index;
                var month = (int?)pattern["month"] == day.Month && months % (12 * interval) == 0;
                switch ((string)pattern["type"])
                {
                    case "daily" when (day - first).Days % interval == 0:
                    case "weekly" when weekday && (day - first.AddDays(-(int)first.DayOfWeek)).Days / 7 % interval == 0:
                    case "absoluteMonthly" when day.Day == (int?)pattern["dayOfMonth"] && months % interval == 0:
                    case "relativeMonthly" when weekday && nth && months % interval == 0:
                    case "absoluteYearly" when month && day.Day == (int?)pattern["dayOfMonth"]:
                    case "relativeYearly" when month && weekday && nth:
                        break;
                    default:
                        continue;
                }
                count--;
                var id = series["id"] + "-" + day.ToString("yyyyMMdd");
                if (_occurrences.TryGetValue(id, out var changed))
                {
                    if (changed != null)
                    {
                        yield return changed;
                    }
                    continue;
                }
                var utc = TimeZoneInfo.ConvertTimeToUtc(day + start.TimeOfDay, zone);
                var occurrence = (JObject)series.DeepClone();
                occurrence.Remove("recurrence");
                occurrence.Merge(new JObject
                {
                    ["id"] = id, ["seriesMasterId"] = series["id"], ["type"] = "occurrence",
                    ["originalStart"] = utc.ToString("yyyy-MM-ddTHH:mm:ssZ"), ["originalStartTimeZone"] = zone.Id,
                    ["start"] = new JObject { ["dateTime"] = utc.ToString("yyyy-MM-ddTHH:mm:ss.0000000"), ["timeZone"] = "UTC" },
                    ["end"] = new JObject { ["dateTime"] = (utc + length).ToString("yyyy-MM-ddTHH:mm:ss.0000000"), ["timeZone"] = "UTC" }
                });
                yield return occurrence;
            }
        }

        /// <summary>The mailbox's messages by id (Graph's JSON), each with its folder's id in "parentFolderId".</summary>
        public IDictionary<string, JObject> Messages { get; } = new Dictionary<string, JObject>();

        private readonly IDictionary<string, byte[]> _mime = new Dictionary<string, byte[]>();

        /// <summary>A message (its MIME text) arrives in a folder of the mailbox, received now.</summary>
        public JObject ReceiveMessage(string folderId, string mime)
        {
            lock (this)
            {
                var id = Guid.NewGuid().ToString("N");
                var subject = mime.Split('\n').Select(l => l.TrimEnd('\r')).TakeWhile(l => l != "").FirstOrDefault(l => l.StartsWith("Subject:", StringComparison.OrdinalIgnoreCase));
                var now = DateTime.UtcNow.ToString("o");
                Messages[id] = new JObject { ["id"] = id, ["parentFolderId"] = folderId, ["subject"] = subject?.Substring(8).Trim(), ["receivedDateTime"] = now, ["sentDateTime"] = now, ["lastModifiedDateTime"] = now };
                _mime[id] = Encoding.UTF8.GetBytes(mime);
                _changes[id] = ++_change;
                return Messages[id];
            }
        }

        private JObject Message(HttpListenerRequest request, string[] path, out int status)
        {
            status = 200;
            if (path[0] == "mailFolders")
            {
                // A folder's messages received from the date of "$filter=receivedDateTime ge <date>" on, or those that arrived
                // since the delta link's token.
                var since = int.TryParse(request.QueryString["$deltatoken"], out var token) ? token : 0;
                var filter = request.QueryString["$filter"] ?? "";
                var after = DateTime.TryParse(filter.Split(new[] { " ge " }, 2, StringSplitOptions.None).Last(), out var date) ? date : DateTime.MinValue;
                return new JObject
                {
                    ["value"] = new JArray(Messages.Values.Where(m => (string)m["parentFolderId"] == path[1] && _changes[(string)m["id"]] > since && (DateTime)m["receivedDateTime"] >= after)),
                    ["@odata.deltaLink"] = GraphUrl + "/me/mailFolders/" + path[1] + "/messages/delta?$deltatoken=" + _change
                };
            }
            if (!Messages.ContainsKey(path[1]))
            {
                status = 404;
                return new JObject { ["error"] = new JObject { ["code"] = "ErrorItemNotFound", ["message"] = "The specified object was not found in the store." } };
            }
            return path.Length > 2 && path[2] == "$value" ? new JObject { ["$value"] = Convert.ToBase64String(_mime[path[1]]) } : Messages[path[1]];
        }

        public void Dispose()
        {
            _listener.Close();
        }

        public static void Main(string[] args)
        {
            using (var login = new GraphService(int.Parse(args[0]), args[1], args[2], args[3]))
            {
                Console.WriteLine("Microsoft 365 login stand-in at " + login.BaseUrl + ", Graph at " + login.GraphUrl + "; \"token\" prints the refresh token, a contact's JSON adds it, \"<folder id> <.eml file>\" a message, Enter stops it.");
                for (var line = Console.ReadLine(); !string.IsNullOrEmpty(line); line = Console.ReadLine())
                {
                    var message = line.Split(new[] { ' ' }, 2);
                    Console.WriteLine(line == "token" ? login.RefreshToken : line.StartsWith("{") ? (string)login.SaveContact(JObject.Parse(line))["id"]
                        : (string)login.ReceiveMessage(message[0], File.ReadAllText(message[1]))["id"]);
                }
            }
        }
    }
}
