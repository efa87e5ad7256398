/*
 * Reads login identifiers from a claims principal: the user id comes from the first NameIdentifier
 * claim and the client id from the first System claim. Both methods return null when the
 * principal, its identity or the claim is missing, or when the identity is not authenticated.
 */
using System.Linq;
using System.Security.Claims;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.Utils.WebApi
{
    public class HttpContextHelper
    {
        public static string GetLoginUserId(ClaimsPrincipal claimsPrincipal)
        {
            if (claimsPrincipal?.Identity?.IsAuthenticated == true)
            {
                var claims = claimsPrincipal.FindAll(ClaimTypes.NameIdentifier);
                return claims.FirstOrDefault()?.Value;
            }

            return null;
        }
        public static string GetLoginClientId(ClaimsPrincipal claimsPrincipal)
        {
            if (claimsPrincipal?.Identity?.IsAuthenticated == true)
            {
                var claims = claimsPrincipal.FindAll(ClaimTypes.System);
                return claims.FirstOrDefault()?.Value;
            }

            return null;
        }
    }
}
