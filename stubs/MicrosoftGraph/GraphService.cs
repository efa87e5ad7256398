// Stand-in for the Microsoft 365 login (a sign-in service, not rebuilt) and Microsoft Graph: written from the calls of
// the server's Microsoft365TokenRefreshService and Microsoft365EmailApiService. "POST <base>/token" with the form grant_type=refresh_token, refresh_token, client_id
// and client_secret answers a new access token and a new refresh token (JSON access_token, refresh_token, expires_in);
// the refresh token it answered last is the only one it takes, so a stale one is refused (400, invalid_grant).
// "POST <graph>/me/sendMail" with the access token in force as bearer keeps the message (JSON) as sent; another
// token is refused (401).
// Run by hand: MicrosoftGraph.StandIn <port> <client id> <client secret> <refresh token>; an input line
// "token" prints the refresh token in force, an empty line stops it.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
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
                    var bytes = Encoding.UTF8.GetBytes(answer.ToString());
                    response.StatusCode = status;
                    response.ContentType = "application/json";
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }
            }
        }

        private JObject Answer(HttpListenerRequest request, out int status)
        {
            string body;
            // Graph's client sends its request bodies compressed.
            using (var reader = new StreamReader(request.Headers["Content-Encoding"] == "gzip" ? new GZipStream(request.InputStream, CompressionMode.Decompress) : request.InputStream))
            {
                body = reader.ReadToEnd();
            }
            var form = body.Split('&').Select(p => p.Split(new[] { '=' }, 2))
                .ToDictionary(p => Uri.UnescapeDataString(p[0]), p => p.Length > 1 ? Uri.UnescapeDataString(p[1].Replace('+', ' ')) : "");
            lock (this)
            {
                if (request.HttpMethod == "POST" && request.Url.AbsolutePath == new Uri(GraphUrl).AbsolutePath + "/me/sendMail")
                {
                    if (request.Headers["Authorization"] != "Bearer " + AccessToken || AccessToken == null)
                    {
                        Refused++;
                        status = 401;
                        return new JObject { ["error"] = new JObject { ["code"] = "InvalidAuthenticationToken" } };
                    }
                    Sent.Add((JObject)JObject.Parse(body).GetValue("message", StringComparison.OrdinalIgnoreCase));
                    status = 202;
                    return new JObject();
                }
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

        public void Dispose()
        {
            _listener.Close();
        }

        public static void Main(string[] args)
        {
            using (var login = new GraphService(int.Parse(args[0]), args[1], args[2], args[3]))
            {
                Console.WriteLine("Microsoft 365 login stand-in at " + login.BaseUrl + ", Graph at " + login.GraphUrl + "; \"token\" prints the refresh token, Enter stops it.");
                while (Console.ReadLine() == "token")
                {
                    Console.WriteLine(login.RefreshToken);
                }
            }
        }
    }
}
