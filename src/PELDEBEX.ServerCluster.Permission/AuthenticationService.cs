/*
 * Decides whether a request is authorized from its user id, token and signature headers, which may
 * come as a dictionary, as a NameValueCollection or already split into values. Both header
 * overloads read the three values and pass them to AuthorizeHeaders, which parses the user id as a
 * Guid and then calls the Guid overload. That overload writes the values into ContextHeader before
 * calling LoginCheck. If the login check passes, it loads the cached user and sets a
 * GenericPrincipal holding the user's roles on the current thread.
 */
using System;
using System.Security.Principal;
using PELDEBEX.ServerCluster.Core;
using Microsoft.AspNetCore.Http;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Web;
using PELDEBEX.Utils.WebApi;

namespace PELDEBEX.ServerCluster.Permission
{
    public class AuthenticationService : IAuthenticationService
    {
        private readonly IPermissionService _permissionService;

        internal AuthenticationService(IPermissionService permissionService)
        {
            _permissionService = permissionService;
        }

        public bool Authorize(IDictionary<string, IList<string>> headers)
        {
            var userId = WebUtils.GetHeaderFromDictionary(headers, HttpHeaderKeys.UserId);
            var token = WebUtils.GetHeaderFromDictionary(headers, HttpHeaderKeys.Token);
            var signature = WebUtils.GetHeaderFromDictionary(headers, HttpHeaderKeys.Signature);

            // A missing or unparsable user id returns false without reaching the Guid overload.
            return AuthorizeHeaders(userId, token, signature);
        }

        public bool Authorize(NameValueCollection headers)
        {
            var userId = WebUtils.GetHeader(headers, HttpHeaderKeys.UserId);
            var token = WebUtils.GetHeader(headers, HttpHeaderKeys.Token);
            var signature = WebUtils.GetHeader(headers, HttpHeaderKeys.Signature);

            return AuthorizeHeaders(userId, token, signature);
        }

        public bool Authorize(Guid userId, string token, string signature)
        {
            // All three values must be present. For example, Guid.Empty returns false before
            // anything is written to ContextHeader.
            if (userId != Guid.Empty
                && string.IsNullOrWhiteSpace(token) == false
                && string.IsNullOrWhiteSpace(signature) == false)
            {
                // NOTE: To support claims, must put to headers

                ContextHeader.AddHeader(HttpHeaderKeys.UserId, userId);
                ContextHeader.AddHeader(HttpHeaderKeys.Token, token);
                ContextHeader.AddHeader(HttpHeaderKeys.Signature, signature);

                var loginCheck = _permissionService.LoginCheck(false);
                // Only a result of true goes on to the user lookup. Any other result falls through
                // to false, and the headers written above stay in place.
                if (loginCheck == true)
                {
                    // A user missing from the cache makes the lookup throw, which returns false; a
                    // null user would throw here.
                    try
                    {
                        var user = _permissionService.GetUserFromCache(userId);
                        // The language header is added only when the cached user has a Config.
                        if (user.Config != null)
                            ContextHeader.AddHeader(HttpHeaderKeys.SystemLanguageId, user.Config.LanguageId);
                        var identity = new GenericIdentity(user.FullName);
                        // Roles are looked up by the cached user's Id, not by the userId argument.
                        var principal = new GenericPrincipal(identity, _permissionService.GetRolesFromSystemUserId(user.Id).ToArray());
                        SetPrincipal(principal);
                        return true;
                    }
                    catch (KeyNotFoundException)
                    {
                        return false;
                    }
                }
            }

            // This is reached when a value is missing or the login check fails.
            return false;
        }

        private bool AuthorizeHeaders(string userId, string token, string signature)
        {
            return Guid.TryParse(userId, out Guid userGuid)
                   && Authorize(userGuid, token, signature);
        }

        private void SetPrincipal(IPrincipal principal)
        {
            // Code that later reads Thread.CurrentPrincipal sees this principal.
            Thread.CurrentPrincipal = principal;
        }
    }
}
