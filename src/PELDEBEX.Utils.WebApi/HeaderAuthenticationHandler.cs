/*
 * Authenticates a request by passing all of its headers to the injected service's Authorize
 * method. On success, the ticket carries whatever ClaimsPrincipal Thread.CurrentPrincipal holds at
 * that point. The token, client id, user id and track id read from ContextHeader are then echoed
 * into the response headers. On failure, the scheme reports a failed result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using PELDEBEX.Utils.WebApi;
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using System;
using System.Threading;
using Microsoft.Extensions.Primitives;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.WebApi
{
    public sealed class HeaderAuthenticationHandler : AuthenticationHandler<HeaderAuthenticationOptions>
    {

        private readonly IAuthenticationService _AuthenticationService;
        public HeaderAuthenticationHandler(
            IAuthenticationService authenticationService,
            IOptionsMonitor<HeaderAuthenticationOptions> options,
            ILoggerFactory loggerFactory,
            UrlEncoder encoder,
            ISystemClock systemClock)
            : base(options, loggerFactory, encoder, systemClock)
        {

            _AuthenticationService = authenticationService;
        }

        protected override Task<AuthenticateResult> HandleAuthenticateAsync()
        {
            // The copied dictionary uses the default, case-sensitive key comparer, unlike the
            // request's header collection, and each header's values become a list.
            var headers = Context.Request.Headers.ToDictionary(m => m.Key, m => (IList<string>)m.Value.ToList());
            var isAuthenticated = this._AuthenticationService.Authorize(headers);
            if (isAuthenticated)
            {

                // A principal of any other type makes this cast throw, while a null one passes
                // through.
                var user = (ClaimsPrincipal)System.Threading.Thread.CurrentPrincipal;

                var token = ContextHeader.GetHeader<string>(ContextHeader.TokenHeaderName);
                var clientId = ContextHeader.GetHeader<string>(ContextHeader.ClientIdHeaderName);
                var userId = ContextHeader.GetHeader<string>(ContextHeader.UserIdHeaderName);
                var trackId = ContextHeader.GetHeader<Guid>(ContextHeader.TrackHeaderName);

                // The ContainsKey checks keep any existing response header and stop Add from
                // throwing on a duplicate name.
                if (!string.IsNullOrWhiteSpace(token) && !Context.Response.Headers.ContainsKey(ContextHeader.TokenHeaderName))
                {
                    Context.Response.Headers.Add(ContextHeader.TokenHeaderName, token);
                }

                if (!string.IsNullOrWhiteSpace(clientId) && !Context.Response.Headers.ContainsKey(ContextHeader.ClientIdHeaderName))
                {
                    Context.Response.Headers.Add(ContextHeader.ClientIdHeaderName, clientId);
                }

                if (!string.IsNullOrWhiteSpace(userId) && !Context.Response.Headers.ContainsKey(ContextHeader.UserIdHeaderName))
                {
                    Context.Response.Headers.Add(ContextHeader.UserIdHeaderName, userId);
                }

                // Guid.Empty counts as absent; any other id is written in the hyphenated
                // 36-character form.
                if (trackId != Guid.Empty && !Context.Response.Headers.ContainsKey(ContextHeader.TrackHeaderName))
                {
                    Context.Response.Headers.Add(ContextHeader.TrackHeaderName, trackId.ToString());
                }

                return Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(user, HeaderAuthenticationDefaults.SchemeName)));
            }

            // Failing lets the authentication pipeline treat the request as unauthenticated, so
            // endpoints that require authorization issue a challenge.
            return Task.FromResult(AuthenticateResult.Fail("UnAuthorized"));
        }


    }
}
