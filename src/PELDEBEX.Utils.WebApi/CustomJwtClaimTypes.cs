/*
 * Claim type names for JWTs. Through nameof, each constant's value is the same as its own
 * identifier.
 */
namespace PELDEBEX.Utils.WebApi
{
    public static class CustomJwtClaimTypes
    {
        public const string ClientRole = nameof(ClientRole);

        public const string UserRole = nameof(UserRole);

        public const string UserId = nameof(UserId);
    }
}
