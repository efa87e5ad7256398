using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Microsoft.IdentityModel.Tokens;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Server.Config;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.WebApi;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// The handler of the "DrataLorApiPolicy" policy: the call carries a bearer access token of the server's own token
    /// server (connect/token, signed with the certificate of ICertificateService, not expired) with the FloApi scope.
    /// The token's user and client become the call's context (UserId, ClientId, and X-AccessKey, which the DrataLor
    /// controllers read as the requesting user).
    /// </summary>
    public class ApiAuthenticationFilter : IAuthorizationPolicyHandler
    {
        public const string PolicyName = "DrataLorApiPolicy";
        public const string DrataLorApiSettingName = PluginGroups.DrataLorApi;

        private readonly ICertificateService _certificateService;

        public ApiAuthenticationFilter(ICertificateService certificateService)
        {
            _certificateService = certificateService;
        }

        public bool CanHandle(string policyName)
        {
            return policyName == PolicyName;
        }

        public bool Authorize(HttpContext httpContext, ClaimsPrincipal user, string policyName)
        {
            string authorization = httpContext.Request.Headers["Authorization"];
            if (authorization == null || !authorization.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            ClaimsPrincipal principal;
            try
            {
                var handler = new JwtSecurityTokenHandler();
                handler.InboundClaimTypeMap.Clear();
                principal = handler.ValidateToken(authorization.Substring(7).Trim(),
                    new TokenValidationParameters { IssuerSigningKey = _certificateService.GetSecurityKey(), ValidateIssuer = false, ValidateAudience = false },
                    out _);
            }
            catch (Exception)
            {
                return false;
            }

            if (!principal.HasClaim("scope", IdentityServerConfig.Scopes.FloApi.Name)
                || !Guid.TryParse(principal.FindFirst("sub")?.Value, out var userId)
                || !Guid.TryParse(principal.FindFirst("client_id")?.Value, out var clientId))
            {
                return false;
            }

            ContextHeader.AddHeader(ContextHeader.UserIdHeaderName, userId);
            ContextHeader.AddHeader(ContextHeader.ClientIdHeaderName, clientId);
            ContextHeader.AddHeader("X-AccessKey", userId);
            return true;
        }
    }
}
