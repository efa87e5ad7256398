/*
 * Trades a stored refresh token for a new token set at the login address plus "/token", with
 * grant_type refresh_token and the same client id, secret and scopes as the initial sign-in. The
 * JSON reply is turned into a Microsoft365Token whose expiry is counted from the moment just
 * before the request. A reply without both an access token and a refresh token is rejected with an
 * ApplicationException.
 */
using System.Net.Http;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using PELDEBEX.Utils.Web;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365;

public class Microsoft365TokenRefreshService : IMicrosoft365TokenRefreshService
{
    private IMicrosoft365AuthInfoService _microsoft365AuthInfoService;

    public Microsoft365TokenRefreshService(IMicrosoft365AuthInfoService microsoft365AuthInfoService)
    {
        _microsoft365AuthInfoService = microsoft365AuthInfoService;
    }

    public async Task<Microsoft365Token> Refresh(string refreshToken)
    {
        // Whitespace-only tokens are rejected as well, before any request is made.
        if (string.IsNullOrWhiteSpace(refreshToken))
        {
            throw new ArgumentNullException(nameof(refreshToken));
        }

        var builder = new UriBuilder(_microsoft365AuthInfoService.GetMicrosoft365LoginAddress() + "/token");

        var dictionary = new Dictionary<string, string>();

        dictionary["client_id"] = _microsoft365AuthInfoService.GetMicrosoft365AuthClientId();

        dictionary["scope"] = string.Join(" ", _microsoft365AuthInfoService.GetScopes());

        dictionary["refresh_token"] = refreshToken;

        dictionary["grant_type"] = "refresh_token";

        dictionary["client_secret"] = _microsoft365AuthInfoService.GetMicrosoft365AuthClientSecret();

        // Expiry is based on this earlier time, so it never lies later than the server's real
        // expiry; expires_in 3600 at 10:00:00 gives 11:00:00.
        var requestTime = DateTime.UtcNow;

        using (var client = new HttpClient())
        using (var content = new FormUrlEncodedContent(dictionary))
        {
            var response = await client.PostAsync(builder.Uri.ToString(), content);

            response.EnsureSuccessResponse();

            var responseDictionary = JsonUtils.FromJson<IDictionary<string, object>>(await response.Content.ReadAsStringAsync());

            // Missing keys throw KeyNotFoundException, and the (long) cast works only when
            // expires_in was stored as a boxed long.
            var token = new Microsoft365Token
            {
                AccessToken = responseDictionary["access_token"] as string,
                RefreshToken = responseDictionary["refresh_token"] as string,
                ExpiredDate = requestTime.AddSeconds((long)responseDictionary["expires_in"])
            };

            // Both tokens are required here, unlike the initial exchange in
            // Microsoft365AuthService, which checks only the refresh token.
            if (string.IsNullOrWhiteSpace(token.AccessToken) || string.IsNullOrWhiteSpace(token.RefreshToken))
            {
                throw new ApplicationException("Invalid response.");
            }

            return token;
        }
    }
}
