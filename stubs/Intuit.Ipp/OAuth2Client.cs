// Stand-in for the Intuit IPP OAuth2 platform client: the refresh-token grant, posted as a form
// with the client id and secret as Basic credentials to the token endpoint. The endpoint comes
// from the appSettings key "Intuit.OAuth2.TokenEndpoint", else Intuit's production address.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading.Tasks;

namespace Intuit.Ipp.OAuth2PlatformClient
{
    public class OAuth2Client
    {
        private const string ProductionTokenEndpoint = "https://oauth.platform.intuit.com/oauth2/v1/tokens/bearer";
        private readonly string _clientId;
        private readonly string _clientSecret;

        public OAuth2Client(string clientID, string clientSecret, string redirectURI, string environment)
        {
            _clientId = clientID;
            _clientSecret = clientSecret;
            RedirectURI = redirectURI;
            Environment = environment;
        }

        public string RedirectURI { get; }

        /// <summary>
        /// Environment and RedirectURI are only stored. The token endpoint comes from configuration
        /// here, whereas Intuit's client takes it from the discovery document of the given
        /// environment.
        /// </summary>
        public string Environment { get; }

        public static string TokenEndpoint => ConfigurationManager.AppSettings["Intuit.OAuth2.TokenEndpoint"] ?? ProductionTokenEndpoint;

        public async Task<TokenResponse> RefreshTokenAsync(string refreshToken)
        {
            using (var client = new HttpClient())
            using (var request = new HttpRequestMessage(HttpMethod.Post, TokenEndpoint))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Basic",
                    Convert.ToBase64String(Encoding.UTF8.GetBytes(_clientId + ":" + _clientSecret)));
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                request.Content = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "grant_type", "refresh_token" },
                    { "refresh_token", refreshToken }
                });
                using (var response = await client.SendAsync(request).ConfigureAwait(false))
                {
                    var body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    TokenResponse token;
                    try
                    {
                        token = (TokenResponse)new DataContractJsonSerializer(typeof(TokenResponse)).ReadObject(new MemoryStream(body));
                    }
                    catch (SerializationException)
                    {
                        token = new TokenResponse();
                    }
                    if (!response.IsSuccessStatusCode && string.IsNullOrEmpty(token.Error))
                        token.Error = $"{(int)response.StatusCode} {response.ReasonPhrase}";
                    return token;
                }
            }
        }
    }

    [DataContract]
    public class TokenResponse
    {
        [DataMember(Name = "access_token")] public string AccessToken { get; set; }
        [DataMember(Name = "expires_in")] public long AccessTokenExpiresIn { get; set; }
        [DataMember(Name = "refresh_token")] public string RefreshToken { get; set; }
        [DataMember(Name = "x_refresh_token_expires_in")] public long RefreshTokenExpiresIn { get; set; }
        [DataMember(Name = "error")] public string Error { get; set; }
    }
}
