/*
 * Adapts an async delegate to Kiota's IAccessTokenProvider, so every token request is answered by
 * calling that delegate again, ignoring the URI, the extra context and the cancellation token.
 */
using Microsoft.Kiota.Abstractions.Authentication;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365;

public class FetchAccessTokenProvider : IAccessTokenProvider
{
    private Func<Task<String>> _getAccessTokenFunc;

    public FetchAccessTokenProvider(Func<Task<string>> getAccessTokenFunc)
    {
        _getAccessTokenFunc = getAccessTokenFunc;
    }

    public Task<String> GetAuthorizationTokenAsync(Uri uri, Dictionary<string, object>? additionalAuthenticationContext = null, CancellationToken cancellationToken = default(CancellationToken))
    {
        return _getAccessTokenFunc();
    }

    /// <summary>
    /// A new validator, built with no hosts listed, is returned on each read of this property.
    /// </summary>
    public AllowedHostsValidator AllowedHostsValidator => new AllowedHostsValidator();
}
