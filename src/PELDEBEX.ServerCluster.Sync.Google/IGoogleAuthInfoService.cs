/*
 * Supplies the Google auth client id and client secret as plain strings.
 */
namespace PELDEBEX.ServerCluster.Sync.Google
{
    public interface IGoogleAuthInfoService
    {
        string GetGoogleAuthClientId();
        string GetGoogleAuthClientSecret();
    }
}
