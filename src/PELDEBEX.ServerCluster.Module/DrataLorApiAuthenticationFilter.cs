using System;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Server.Config;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.WebApi;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// The handler of the "DrataLorApiPolicy" policy: the caller was signed in with a bearer access token of the
    /// server's own token server (DrataLorApiAuthenticationConfigureService) that holds the FloApi scope. The token's
    /// user and client become the call's context (UserId, ClientId, and X-AccessKey and Requester-Id, which the DrataLor
    /// controllers read as the requesting user).
    /// </summary>
    public class ApiAuthenticationFilter : IAuthorizationPolicyHandler
    {
        public const string PolicyName = "DrataLorApiPolicy";
        public const string DrataLorApiSettingName = PluginGroups.DrataLorApi;

        public bool CanHandle(string policyName)
        {
            return policyName == PolicyName;
        }

        public bool Authorize(HttpContext httpContext, ClaimsPrincipal user, string policyName)
        {
            if (!user.HasClaim("scope", IdentityServerConfig.Scopes.FloApi.Name)
                || !Guid.TryParse(user.FindFirst("sub")?.Value, out var userId)
                || !Guid.TryParse(user.FindFirst("client_id")?.Value, out var clientId))
            {
                return false;
            }

            ContextHeader.AddHeader(ContextHeader.UserIdHeaderName, userId);
            ContextHeader.AddHeader(ContextHeader.ClientIdHeaderName, clientId);
            ContextHeader.AddHeader("X-AccessKey", userId);
            ContextHeader.AddHeader(Utils.Web.HttpHeaderNames.RequesterId, userId);
            return true;
        }
    }

    /// <summary>
    /// Signs in the calls that carry a bearer access token of connect/token (JwtBearer, checked with the key of the
    /// token server's certificate); the header authentication hands such calls on to it. The token's claims keep
    /// their names (sub, scope, client_id).
    /// </summary>
    public class DrataLorApiAuthenticationConfigureService : IAuthenticationConfigureService
    {
        private readonly ICertificateService _certificateService;

        public DrataLorApiAuthenticationConfigureService(ICertificateService certificateService)
        {
            _certificateService = certificateService;
        }

        public Action<IServiceCollection> ServiceCollectionAction => services =>
        {
            services.AddAuthentication().AddJwtBearer(options =>
            {
                var handler = new JwtSecurityTokenHandler();
                handler.InboundClaimTypeMap.Clear();
                options.SecurityTokenValidators.Clear();
                options.SecurityTokenValidators.Add(handler);
                options.TokenValidationParameters = new TokenValidationParameters
                {
                    IssuerSigningKey = _certificateService.GetSecurityKey(), ValidateIssuer = false, ValidateAudience = false
                };
            });
            services.PostConfigureAll<HeaderAuthenticationOptions>(options => options.ForwardDefaultSelector = context =>
                ((string)context.Request.Headers["Authorization"])?.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) == true
                    ? JwtBearerDefaults.AuthenticationScheme
                    : null);
        };

        public Action<IApplicationBuilder> ApplicationConfigureAction => app => { };
    }
}
