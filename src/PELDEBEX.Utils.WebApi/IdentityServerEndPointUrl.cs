/*
 * Holds the relative path of the token endpoint, written without a leading slash.
 */
namespace PELDEBEX.Utils.WebApi
{
    public static class IdentityServerEndPointUrl
    {
        public const string TokenUrl = "connect/token";
    }
}
