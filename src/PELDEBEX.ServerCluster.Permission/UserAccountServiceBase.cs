/*
 * Gets and renews OAuth tokens from the "connect/token" endpoint at a given base URL, using
 * IdentityModel's password and refresh-token grants, and removes a user's stored refresh tokens on
 * logout. Subclasses supply the client id, client secret and scopes. Login and RefreshToken each
 * build a request and send it through one HttpClient owned by the instance. Both hand the response
 * to ParseResponseToToken, which logs and throws on error and otherwise returns the access and
 * refresh tokens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using IdentityModel.Client;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Permission
{
    public abstract class UserAccountServiceBase : IUserAccountServiceBase
    {
        private readonly ILogger _logger;
        private readonly IIdentityRefreshTokenService _identityRefreshTokenService;
        /// <summary>
        /// One HttpClient is created per instance and shared by every request it sends.
        /// </summary>
        private readonly HttpClient _httpClient;


        protected UserAccountServiceBase(IIdentityRefreshTokenService identityRefreshTokenService)
        {
            // GetCurrentMethod here is this constructor, so the logger is named after
            // UserAccountServiceBase even when a subclass is built.
            _logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
            _identityRefreshTokenService = identityRefreshTokenService;

            _httpClient = new HttpClient();
        }

        public async Task<Token> Login(string baseUrl, Credential credential)
        {
            if (credential == null)
                throw new ArgumentNullException(nameof(credential));

            // Only null is rejected, so an empty username or password is still sent to the server.
            if (credential.Username == null)
                throw new ArgumentException("Username cannot be null", nameof(credential));

            if (credential.Password == null)
                throw new ArgumentException("Password cannot be null", nameof(credential));

            #region Request Password Token

            var uriBuilder = new UriBuilder(baseUrl)
            {
                Path = "connect/token"
            };

            var passwordTokenRequest = new PasswordTokenRequest
            {
                Address = uriBuilder.ToString(),
                ClientId = GetClientId(),
                ClientSecret = GetClientSecret(),
                UserName = credential.Username,
                Password = credential.Password,
                Scope = string.Join(" ", GetScopes()) + " offline_access"
            };

            var response = await _httpClient.RequestPasswordTokenAsync(passwordTokenRequest);

            #endregion

            return ParseResponseToToken(response);
        }

        public async Task<Token> RefreshToken(string baseUrl, string refreshToken)
        {
            if (refreshToken == null)
                throw new ArgumentNullException(nameof(refreshToken));

            // Null throws ArgumentNullException. Empty or whitespace-only text throws
            // ArgumentOutOfRangeException.
            if (string.IsNullOrWhiteSpace(refreshToken))
                throw new ArgumentOutOfRangeException(nameof(refreshToken), "Refresh Token cannot be empty");

            #region Request Renew Token

            var uriBuilder = new UriBuilder(baseUrl)
            {
                Path = "connect/token"
            };

            // No scope is sent, so the server decides what scopes the renewed token carries.
            var response = await _httpClient.RequestRefreshTokenAsync(
                new RefreshTokenRequest
                {
                    Address = uriBuilder.ToString(),
                    ClientId = GetClientId(),
                    ClientSecret = GetClientSecret(),
                    RefreshToken = refreshToken,
                });

            #endregion

            return ParseResponseToToken(response);
        }

        public async Task Logout(Guid userId, Guid clientId)
        {
            // The Guid is compared as text in its default hyphenated form against the configured
            // client id, and a mismatch throws before any token is removed.
            if (StringUtils.EqualsInvariant(clientId.ToString(), GetClientId()) == false)
            {
                throw new ArgumentException("ClientId are not Same as that stored.");
            }

            // Removes the refresh tokens stored for this user and client pair.
            await _identityRefreshTokenService.RemoveRefreshTokensAsync(userId.ToString(), clientId.ToString());
        }

        private Token ParseResponseToToken(TokenResponse response)
        {
            if (response.IsError)
            {
                // A set Exception (for example a transport failure) is logged and rethrown as is.
                // A protocol error with no exception becomes an ApplicationException carrying the
                // server's error text.
                if (response.Exception != null)
                {
                    _logger.LogError(response.Exception, "Invalid access");
                    throw response.Exception;
                }

                _logger.LogError("{description}", response.Error);
                throw new ApplicationException(response.Error);
            }

            // Only the access and refresh tokens are kept, and other response fields are dropped.
            // RefreshToken is whatever the server returned.
            return new Token { AccessToken = response.AccessToken, RefreshToken = response.RefreshToken };
        }

        /// <summary>
        /// These three hooks supply the client identity and scopes used in every token request and
        /// in the Logout check.
        /// </summary>
        protected abstract string GetClientId();

        protected abstract string GetClientSecret();

        protected abstract IList<string> GetScopes();
    }
}
