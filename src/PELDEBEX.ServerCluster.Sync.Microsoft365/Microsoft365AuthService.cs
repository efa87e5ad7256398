/*
 * Implements the two steps of the OAuth authorization-code flow. GetAuthenticationUrl builds the
 * login address plus "/authorize" with client id, redirect URL, scopes and the caller's state, so
 * the user can sign in. GetToken then posts the returned code, with the client secret, to the
 * login address plus "/token" and turns the JSON reply into a Microsoft365Token. The scope and
 * redirect URL come from the same info service in both steps, so they match between the two
 * requests.
 */
using System.Net.Http;
using Microsoft.AspNetCore.Http.Extensions;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using PELDEBEX.Utils.Web;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365;

public class Microsoft365AuthService : IMicrosoft365AuthService
{
    private IMicrosoft365AuthInfoService _microsoft365AuthInfoService;

    public Microsoft365AuthService(IMicrosoft365AuthInfoService microsoft365AuthInfoService)
    {
        _microsoft365AuthInfoService = microsoft365AuthInfoService;
    }

    public async Task<string> GetAuthenticationUrl(string state)
    {
        // No other await follows; the URL is built synchronously.
        await Task.CompletedTask;

        var builder = new UriBuilder(_microsoft365AuthInfoService.GetMicrosoft365LoginAddress() + "/authorize");

        var queryBuilder = new QueryBuilder();
        queryBuilder.Add("client_id", _microsoft365AuthInfoService.GetMicrosoft365AuthClientId());
        queryBuilder.Add("response_type", "code");
        queryBuilder.Add("redirect_uri", _microsoft365AuthInfoService.GetRedirectUrl());
        queryBuilder.Add("response_mode", "query");
        // Scopes are joined with single spaces, the separator OAuth expects for the scope
        // parameter.
        queryBuilder.Add("scope", string.Join(" ", _microsoft365AuthInfoService.GetScopes()));
        queryBuilder.Add("state", Uri.EscapeDataString(state));
        // ToUriComponent returns the query with a leading '?', which is trimmed before assigning
        // it to the builder.
        builder.Query = queryBuilder.ToQueryString().ToUriComponent().TrimStart('?');

        return builder.Uri.ToString();
    }

    public async Task<Microsoft365Token> GetToken(string? accessCode)
    {
        // Blank or whitespace codes are rejected too, though the exception type names null.
        if (string.IsNullOrWhiteSpace(accessCode))
        {
            throw new ArgumentNullException(nameof(accessCode));
        }

        var builder = new UriBuilder(_microsoft365AuthInfoService.GetMicrosoft365LoginAddress() + "/token");

        var dictionary = new Dictionary<string, string>();

        dictionary["client_id"] = _microsoft365AuthInfoService.GetMicrosoft365AuthClientId();

        dictionary["scope"] = string.Join(" ", _microsoft365AuthInfoService.GetScopes());

        dictionary["code"] = accessCode;

        dictionary["redirect_uri"] = _microsoft365AuthInfoService.GetRedirectUrl();

        dictionary["grant_type"] = "authorization_code";

        dictionary["client_secret"] = _microsoft365AuthInfoService.GetMicrosoft365AuthClientSecret();

        // Taken before the POST, so the expiry is counted from before the request: expires_in 3600
        // at 10:00:00 gives 11:00:00 even if the reply arrives seconds later.
        var requestTime = DateTime.UtcNow;

        using (var client = new HttpClient())
        using (var content = new FormUrlEncodedContent(dictionary))
        {
            var response = await client.PostAsync(builder.Uri.ToString(), content);

            response.EnsureSuccessResponse();

            var responseDictionary = JsonUtils.FromJson<IDictionary<string, object>>(await response.Content.ReadAsStringAsync());

            // A missing key throws KeyNotFoundException, and the (long) cast unboxes only if the
            // deserializer stored expires_in as a boxed long.
            var token = new Microsoft365Token
            {
                AccessToken = responseDictionary["access_token"] as string,
                RefreshToken = responseDictionary["refresh_token"] as string,
                ExpiredDate = requestTime.AddSeconds((long)responseDictionary["expires_in"])
            };

            // Only the refresh token is checked here; an empty access token still passes.
            if (string.IsNullOrWhiteSpace(token.RefreshToken))
            {
                throw new ApplicationException("Invalid response.");
            }

            return token;
        }
    }
}
