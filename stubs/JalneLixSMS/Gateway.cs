// Stand-in for the SMS provider's gateway, an outside service that this machine cannot reach: written from the
// calls of the server's JalneLixSMS* services. It signs the account in (api/v1/token, api/v1/refreshToken) with
// signed tokens, lists the account's numbers (numbers), takes texts to send (messages), pushes each text that
// arrives at one of the numbers to the clients of its event hub (/eventhub/messageevent) as "FlosMessageReceived",
// and keeps the texts that arrived while no client was connected until a client fetches and deletes them
// (failedReceivedMessages/multiple).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JalneLixSMS.Gateway
{
    public sealed class Gateway : IDisposable
    {
        public const string MessageReceived = "FlosMessageReceived";

        private readonly string _account;
        private readonly string _password;
        private readonly IList<string> _numbers;
        private readonly SymmetricSecurityKey _key = new SymmetricSecurityKey(Guid.NewGuid().ToByteArray().Concat(Guid.NewGuid().ToByteArray()).ToArray());
        private readonly ConcurrentDictionary<string, DateTime> _accessTokens = new ConcurrentDictionary<string, DateTime>();
        private readonly ConcurrentDictionary<string, bool> _refreshTokens = new ConcurrentDictionary<string, bool>();
        private readonly List<JObject> _notHandedOn = new List<JObject>();
        private long _lastNotHandedOnId;
        private int _connections;
        private IWebHost _host;

        public Gateway(string account, string password, params string[] numbers)
        {
            _account = account;
            _password = password;
            _numbers = numbers;
        }

        /// <summary>The texts sent through the gateway, as they were posted.</summary>
        public IList<JObject> Sent { get; } = new List<JObject>();

        /// <summary>How many clients the event hub holds.</summary>
        public int Connections => _connections;

        /// <summary>
        /// Listens on 127.0.0.1 at the port, after closing what it listened on before with its clients; answers the
        /// address that the server's setting JalneLixSMS:BaseUrl takes.
        /// </summary>
        public string Start(int port)
        {
            _host?.Dispose();
            _connections = 0;
            _host = new WebHostBuilder()
                .UseKestrel()
                .UseUrls("http://127.0.0.1:" + port)
                .ConfigureServices(services => services.AddSingleton(this).AddSignalR())
                .Configure(app => app.Use(Handle).UseSignalR(routes => routes.MapHub<MessageHub>("/eventhub/messageevent")))
                .Build();
            _host.Start();
            return $"http://127.0.0.1:{port}/api/v1/";
        }

        /// <summary>
        /// A text arrives at one of the account's numbers: pushed to the hub's clients, or kept while none is connected.
        /// Answers the text's id.
        /// </summary>
        public string Receive(string fromNumber, string toNumber, string text)
        {
            if (!_numbers.Contains(toNumber))
            {
                throw new ArgumentException(toNumber + " is no number of the account.", nameof(toNumber));
            }
            var message = JObject.FromObject(new { CustomerId = 1, MessageId = Guid.NewGuid().ToString("N"), FromNumber = fromNumber, ToNumber = toNumber, Text = text, ReceivedAt = DateTime.UtcNow });
            if (_connections > 0)
            {
                _host.Services.GetRequiredService<IHubContext<MessageHub>>().Clients.All.SendAsync(MessageReceived, message).Wait();
            }
            else
            {
                lock (_notHandedOn)
                {
                    message["FailedPublishedReceivedMessageId"] = ++_lastNotHandedOnId;
                    _notHandedOn.Add(message);
                }
            }
            return (string)message["MessageId"];
        }

        private async Task Handle(HttpContext context, Func<Task> next)
        {
            var request = context.Request;
            string body = null;
            if (!request.Path.StartsWithSegments("/eventhub"))
            {
                body = await new StreamReader(request.Body).ReadToEndAsync();
            }
            switch (request.Method + " " + request.Path)
            {
                case "POST /api/v1/token":
                    var login = JObject.Parse(body);
                    await (login.Value<string>("account") == _account && login.Value<string>("password") == _password
                        ? Write(context, 200, Issue()) : Write(context, 400, "invalid_grant"));
                    return;
                case "POST /api/v1/refreshToken":
                    await (_refreshTokens.TryRemove(JToken.Parse(body).Value<string>(), out _) ? Write(context, 200, Issue()) : Write(context, 400, "invalid_grant"));
                    return;
            }
            string token = request.Query["access_token"];
            var header = request.Headers["Authorization"].ToString();
            token = header.StartsWith("Bearer ") ? header.Substring(7) : token;
            if (token == null || !_accessTokens.TryGetValue(token, out var expires) || expires < DateTime.UtcNow)
            {
                await Write(context, 401, "invalid_token");
                return;
            }
            switch (request.Method + " " + request.Path)
            {
                case "GET /numbers":
                    await Write(context, 200, _numbers);
                    return;
                case "POST /messages":
                    var text = JObject.Parse(body);
                    if (!_numbers.Contains(text.Value<string>("SendFrom")))
                    {
                        await Write(context, 400, "SendFrom is no number of the account.");
                        return;
                    }
                    lock (Sent)
                    {
                        Sent.Add(text);
                    }
                    await Write(context, 200, new { Id = Guid.NewGuid().ToString("N"), SentOn = DateTime.UtcNow });
                    return;
                case "GET /failedReceivedMessages/multiple":
                    int pageSize = int.Parse(request.Query["pageSize"]), pageNumber = int.Parse(request.Query["pageNumber"]);
                    lock (_notHandedOn)
                    {
                        context.Response.StatusCode = 200;
                        body = JsonConvert.SerializeObject(new { Data = _notHandedOn.Skip(pageSize * (pageNumber - 1)).Take(pageSize), Total = _notHandedOn.Count });
                    }
                    context.Response.ContentType = "application/json";
                    await context.Response.WriteAsync(body);
                    return;
                case "DELETE /failedReceivedMessages/multiple":
                    var ids = JArray.Parse(request.Query["failedPublishedReceivedMessageIds"]).Values<long>().ToList();
                    lock (_notHandedOn)
                    {
                        _notHandedOn.RemoveAll(m => ids.Contains(m.Value<long>("FailedPublishedReceivedMessageId")));
                    }
                    await Write(context, 200, ids.Count);
                    return;
            }
            await next();
        }

        private object Issue()
        {
            var expires = DateTime.UtcNow.AddHours(1);
            var accessToken = new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken("JalneLixSMS.Gateway", _account, new[] { new Claim("sub", _account) },
                DateTime.UtcNow, expires, new SigningCredentials(_key, SecurityAlgorithms.HmacSha256)));
            _accessTokens[accessToken] = expires;
            var refreshToken = Guid.NewGuid().ToString("N");
            _refreshTokens[refreshToken] = true;
            return new { AccessToken = accessToken, RefreshToken = refreshToken };
        }

        private static Task Write(HttpContext context, int status, object value)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            return context.Response.WriteAsync(JsonConvert.SerializeObject(value));
        }

        internal void Connected(int change) => Interlocked.Add(ref _connections, change);

        public void Dispose() => _host?.Dispose();

        /// <summary>By hand: Gateway PORT ACCOUNT PASSWORD NUMBER...; a line "FROM TO TEXT" on the input is a text that arrives.</summary>
        public static void Main(string[] args)
        {
            using (var gateway = new Gateway(args[1], args[2], args.Skip(3).ToArray()))
            {
                Console.WriteLine("Listening at " + gateway.Start(int.Parse(args[0])));
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    var parts = line.Split(new[] { ' ' }, 3);
                    gateway.Receive(parts[0], parts[1], parts.Length > 2 ? parts[2] : "");
                }
            }
        }
    }

    /// <summary>The event hub; it counts its clients.</summary>
    public class MessageHub : Hub
    {
        private readonly Gateway _gateway;

        public MessageHub(Gateway gateway)
        {
            _gateway = gateway;
        }

        public override Task OnConnectedAsync()
        {
            _gateway.Connected(1);
            return base.OnConnectedAsync();
        }

        public override Task OnDisconnectedAsync(Exception exception)
        {
            _gateway.Connected(-1);
            return base.OnDisconnectedAsync(exception);
        }
    }
}
