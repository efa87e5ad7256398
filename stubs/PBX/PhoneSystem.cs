// Stand-in for the phone system (PBX), a device this machine lacks: written from the calls of the server's
// PBXService and PBXUtils. Every call is a POST whose JSON body is the account's user name and password; a wrong one
// is refused. It lists the calls ("phone"), recordings and voicemails put into it, from a time on
// ("<type>/from/<yyyy-MM-ddTHH:mm:ssZ>/?filter=read/page/<n>/pagelen/<size>"), its dialing patterns
// ("dialingpattern/"), hands out the file of a recording or voicemail ("hedgerow/<type>/<id>") and deletes it
// ("hedgerow/<type>/delete/<id>"). Run by hand: PBX.StandIn <port> <user name> <password>.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PBX.StandIn
{
    /// <summary>
    /// Serves a local HTTP listener on one background thread. Each request's body must carry the
    /// account's user name and password; the path then picks one of three things: a file download
    /// or delete (keyed by type and the header's Id), the dialing patterns, or a page of one type's
    /// headers from a time on. Calls are compared by EndTime and the other types by StartTime, both
    /// in UTC. Pages count from one, so page 2 with pagelen 10 answers entries 11 to 20, with Total
    /// the count of all that match. Any thrown exception answers 500 with its message.
    /// </summary>
    public sealed class PhoneSystem : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _userName;
        private readonly string _password;
        private readonly Dictionary<string, List<JObject>> _headers = new Dictionary<string, List<JObject>>
        {
            ["phone"] = new List<JObject>(), ["recording"] = new List<JObject>(), ["voicemail"] = new List<JObject>()
        };
        private readonly Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>();

        public PhoneSystem(int port, string userName, string password)
        {
            _userName = userName;
            _password = password;
            BaseUrl = $"http://127.0.0.1:{port}/";
            _listener.Prefixes.Add(BaseUrl);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string BaseUrl { get; }

        public IList<JObject> DialingPatterns { get; } = new List<JObject>();

        /// <summary>A call of the phone system: its unique id, source and destination numbers, caller id and times.</summary>
        public void AddCall(string uniqueId, string source, string destination, string clid, DateTime start, DateTime end, string disposition)
        {
            Add("phone", JObject.FromObject(new { UniqueId = uniqueId, Source = source, Destination = destination, Clid = clid, StartTime = start, EndTime = end, Disposition = disposition }));
        }

        /// <summary>A recording or voicemail ("recording", "voicemail"): its header (with "Id") and the file.</summary>
        public void AddFile(string type, JObject header, byte[] file)
        {
            Add(type, header);
            lock (_files)
            {
                _files[type + "/" + header["Id"]] = file;
            }
        }

        private void Add(string type, JObject header)
        {
            lock (_headers)
            {
                _headers[type].Add(header);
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
                    Answer(context);
                }
                catch (Exception e)
                {
                    Write(context.Response, 500, Encoding.UTF8.GetBytes(e.Message));
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream))
            {
                body = reader.ReadToEnd();
            }
            var credential = string.IsNullOrEmpty(body) ? new JObject() : JObject.Parse(body);
            if ((string)credential.GetValue("Username", StringComparison.OrdinalIgnoreCase) != _userName
                || (string)credential.GetValue("Password", StringComparison.OrdinalIgnoreCase) != _password)
            {
                Write(context.Response, 401, Encoding.UTF8.GetBytes("Wrong user name or password"));
                return;
            }

            var path = context.Request.Url.AbsolutePath.Trim('/');
            var file = Regex.Match(path, @"^hedgerow/(recording|voicemail)/(delete/)?([^/]+)$");
            if (file.Success)
            {
                var key = file.Groups[1].Value + "/" + file.Groups[3].Value;
                byte[] data;
                lock (_files)
                {
                    if (!_files.TryGetValue(key, out data))
                    {
                        Write(context.Response, 404, new byte[0]);
                        return;
                    }
                    if (file.Groups[2].Success)
                    {
                        _files.Remove(key);
                        data = new byte[0];
                    }
                }
                Write(context.Response, 200, data);
                return;
            }

            if (path == "dialingpattern")
            {
                WriteJson(context.Response, "dialingpattern", DialingPatterns.ToList(), DialingPatterns.Count);
                return;
            }

            var list = Regex.Match(path, @"^(phone|recording|voicemail)(?:/from/([^/]+))?$");
            var paging = Regex.Match(context.Request.Url.Query, @"page/(\d+)/pagelen/(\d+)");
            if (!list.Success || !paging.Success)
            {
                Write(context.Response, 404, new byte[0]);
                return;
            }
            var from = list.Groups[2].Success
                ? DateTime.ParseExact(Uri.UnescapeDataString(list.Groups[2].Value), "yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal)
                : DateTime.MinValue;
            int page = int.Parse(paging.Groups[1].Value), size = int.Parse(paging.Groups[2].Value);
            List<JObject> headers;
            lock (_headers)
            {
                var timeName = list.Groups[1].Value == "phone" ? "EndTime" : "StartTime";
                headers = _headers[list.Groups[1].Value].Where(h => h.Value<DateTime>(timeName).ToUniversalTime() >= from).ToList();
            }
            WriteJson(context.Response, list.Groups[1].Value, headers.Skip((page - 1) * size).Take(size).ToList(), headers.Count);
        }

        private static void WriteJson(HttpListenerResponse response, string type, IList<JObject> data, int total)
        {
            response.ContentType = "application/json";
            Write(response, 200, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { Type = type, Data = data, Total = total })));
        }

        private static void Write(HttpListenerResponse response, int status, byte[] data)
        {
            response.StatusCode = status;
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
            using (var phoneSystem = new PhoneSystem(int.Parse(args[0]), args[1], args[2]))
            {
                Console.WriteLine("Phone system stand-in at " + phoneSystem.BaseUrl + "; Enter stops it.");
                Console.ReadLine();
            }
        }
    }
}
