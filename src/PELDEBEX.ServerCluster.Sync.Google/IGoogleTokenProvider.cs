/*
 * Exposes a Google APIs UserCredential through a get-only property.
 */
using Google.Apis.Auth.OAuth2;

namespace PELDEBEX.ServerCluster.Sync.Google
{
    public interface IGoogleTokenProvider
    {
        UserCredential UserCredential { get; }
    }
}
