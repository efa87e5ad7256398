/*
 * Hands out one Microsoft365AccountTokenProvider per token id, creating it on first request and
 * reusing it afterwards. Creation passes along the refresh service, the sync account service and
 * the Graph address read at that moment. A TokenChanged event from the sync account event service
 * evicts that id's cached provider, so the next CreateTokenProvider call builds a fresh one. Both
 * the lookup-or-create path and the eviction lock on this instance, so they never interleave.
 */
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365;

public class Microsoft365AccountTokenProviderFactory : IMicrosoft365AccountTokenProviderFactory
{
    private static readonly ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

    private readonly IMicrosoft365TokenRefreshService _microsoft365TokenRefreshService;
    private readonly IMicrosoft365AuthInfoService _microsoft365AuthInfoService;
    private readonly ISyncAccountService _syncAccountService;
    /// <summary>
    /// Keyed by token id; read and written only inside lock(this).
    /// </summary>
    private readonly IDictionary<Guid, IMicrosoft365AccountTokenProvider> _tokenProviders;

    public Microsoft365AccountTokenProviderFactory(IMicrosoft365TokenRefreshService microsoft365TokenRefreshService, ISyncAccountService syncAccountService,
        ISyncAccountEventService syncAccountEventService, IMicrosoft365AuthInfoService microsoft365AuthInfoService)
    {
        _microsoft365TokenRefreshService = microsoft365TokenRefreshService;
        _microsoft365AuthInfoService = microsoft365AuthInfoService;

        _syncAccountService = syncAccountService;

        _tokenProviders = new Dictionary<Guid, IMicrosoft365AccountTokenProvider>();

        // Subscribing here ties eviction to every token change raised after construction.
        syncAccountEventService.TokenChangedEvent += SyncAccountEventService_TokenChangedEvent;
    }

    public async Task<IMicrosoft365AccountTokenProvider> CreateTokenProvider(Guid microsoft365TokenId)
    {
        // The method has no other await, so it completes synchronously.
        await Task.CompletedTask;

        // An empty id is rejected before the cache is touched, so it never gets an entry.
        if (microsoft365TokenId == Guid.Empty)
        {
            throw new ArgumentOutOfRangeException(nameof(microsoft365TokenId), $"{nameof(microsoft365TokenId)} is invalid.");
        }

        lock (this)
        {
            if (_tokenProviders.TryGetValue(microsoft365TokenId, out IMicrosoft365AccountTokenProvider? tokenProvider))
            {
                return tokenProvider;
            }

            // The Graph address is captured when the provider is created, so a later settings
            // change only reaches providers built after an eviction.
            tokenProvider = new Microsoft365AccountTokenProvider(_microsoft365TokenRefreshService, _syncAccountService, microsoft365TokenId, _microsoft365AuthInfoService.GetMicrosoft365GraphAddress());

            _tokenProviders[microsoft365TokenId] = tokenProvider;

            return tokenProvider;
        }
    }

    private void SyncAccountEventService_TokenChangedEvent(object? o, TokenChangedEventArgs e)
    {
        lock (this)
        {
            Logger.LogInformation("Token for {TokenId} changed. Remove provider cache.", e.TokenId);

            // Removing an id that was never cached does nothing.
            _tokenProviders.Remove(e.TokenId);
        }
    }
}
