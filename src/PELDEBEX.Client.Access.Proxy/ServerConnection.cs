using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Access.Proxy
{
    /// <summary>
    /// The desktop client's line to the server's REST API: signs in through api/Permission/Login and sends every
    /// later call with the user, client and session headers that the sign-in handed back.
    /// </summary>
    public class ServerConnection
    {
        private static readonly string[] SignInHeaders = { ContextHeader.COOKIE_USER, ContextHeader.COOKIE_CLIENT, ContextHeader.COOKIE_SESSION };
        private readonly HttpClient client;
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        private int pending;

        public ServerConnection(Uri baseAddress, HttpMessageHandler handler = null)
        {
            client = handler == null ? new HttpClient() : new HttpClient(handler);
            client.BaseAddress = baseAddress;
            PELDEBEX.Client.Global.Global.CurrentConnection.Unsafe = baseAddress.Scheme != Uri.UriSchemeHttps;
        }

        public bool IsSignedIn => headers.Count == SignInHeaders.Length;

        /// <summary>No signed call is running.</summary>
        public bool IsIdle => System.Threading.Volatile.Read(ref pending) == 0;

        /// <summary>Signs in; the server's answer is kept for the calls that follow. Returns the signed-in user's id.</summary>
        public Guid Login(string userName, string password)
        {
            var body = JsonConvert.SerializeObject(new { Username = userName, Password = password });
            using (var response = client.PostAsync("api/Permission/Login", new StringContent(body, Encoding.UTF8, "application/json")).Result)
            {
                var text = response.Content.ReadAsStringAsync().Result;
                if (!response.IsSuccessStatusCode)
                {
                    throw new UnauthorizedAccessException(text);
                }
                headers.Clear();
                foreach (var name in SignInHeaders)
                {
                    headers[name] = response.Headers.GetValues(name).Single();
                }
                return Guid.Parse(headers[ContextHeader.COOKIE_USER]);
            }
        }

        /// <summary>
        /// Calls a method of one of the server's object-graph services that no REST controller offers (api/Service): the
        /// service by its interface's name, the arguments in the method's order; the method's result as T.
        /// </summary>
        public T Invoke<T>(string service, string method, params object[] arguments) =>
            Send<T>(HttpMethod.Post, $"api/Service/{service}/{method}", arguments);

        /// <summary>Sends a signed call; the answer's JSON as T (default when the server answers 404 or nothing).</summary>
        public T Send<T>(HttpMethod method, string uri, object body = null)
        {
            var request = new HttpRequestMessage(method, uri);
            if (body != null)
            {
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            }
            foreach (var header in headers)
            {
                request.Headers.Add(header.Key, header.Value);
            }
            System.Threading.Interlocked.Increment(ref pending);
            try
            {
                using (var response = client.SendAsync(request).Result)
                {
                    var text = response.Content.ReadAsStringAsync().Result;
                    if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
                    {
                        return default;
                    }
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new InvalidOperationException($"{method} {uri}: {(int)response.StatusCode} {text}");
                    }
                    return string.IsNullOrEmpty(text) ? default : JsonConvert.DeserializeObject<T>(text);
                }
            }
            finally
            {
                System.Threading.Interlocked.Decrement(ref pending);
            }
        }
    }
}
