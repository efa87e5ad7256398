/*
 * Renews a QuickBooks session by trading its refresh token for a new token pair from Intuit's
 * OAuth2 service. RefreshToken first checks the incoming session and rejects a missing or expired
 * refresh token. It then calls the production endpoint and passes the response to
 * CreateSessionDetails, which turns the relative lifetimes into absolute UTC expiry times. Each
 * call builds its own OAuth2Client, and the broker holds only read-only credentials.
 */
#region using

using System;
using System.Threading.Tasks;
using Intuit.Ipp.OAuth2PlatformClient;

#endregion
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class QuickBooksOauth2Broker : IQuickBooksOAuthBroker
    {
        #region members
        private readonly string clientId;
        private readonly string clientSecret;
        private readonly string redirectUrl;
        #endregion

        #region constructor
        public QuickBooksOauth2Broker(string clientId, string clientSecret)
        {
            // The redirect URL is fixed here, not supplied by the caller.
            this.redirectUrl = "https://developer.intuit.com/v2/OAuth2Playground/RedirectUrl";
            this.clientId = clientId;
            this.clientSecret = clientSecret;
        }
        #endregion
        
        #region IQuickBooksOAuthBroker
        public async Task<QuickBooksSessionDetails> RefreshToken(QuickBooksSessionDetails quickBooksSessionDetails)
        {
            if (quickBooksSessionDetails == null) throw new ArgumentNullException("quickBooksSessionDetails");
            if (string.IsNullOrWhiteSpace(quickBooksSessionDetails.RefreshToken)) throw new ArgumentException("RefreshToken value is null or empty");
            // Checked locally, so an expired refresh token fails before any network call.
            if (quickBooksSessionDetails.RefreshTokenExpireDateTime <= DateTime.UtcNow) throw new ArgumentException("The refresh token has expired");

            var oauthClient2 = new OAuth2Client(this.clientId, this.clientSecret, this.redirectUrl, "production");
            var response = await oauthClient2.RefreshTokenAsync(quickBooksSessionDetails.RefreshToken);
            // Failure is reported through the response's Error text, so it is checked before any
            // token is read.
            if (!String.IsNullOrWhiteSpace(response.Error)) throw new ApplicationException($"Failed to refresh access token, error from Intuit: {response.Error}");
            
            // RealmId is carried over unchanged from the incoming session.
            return this.CreateSessionDetails(quickBooksSessionDetails.RealmId, response);
        }
        #endregion
        #region members
        private QuickBooksSessionDetails CreateSessionDetails(string realmId, TokenResponse tokenResponse)
        {
            // Both expiries share this one base time. For example, AccessTokenExpiresIn of 3600
            // gives now plus one hour.
            var now = DateTime.UtcNow;
            return new QuickBooksSessionDetails
            {
                RealmId = realmId,
                AccessToken = tokenResponse.AccessToken,
                AccessTokenExpireDateTime = now.Add(TimeSpan.FromSeconds(tokenResponse.AccessTokenExpiresIn)),
                RefreshToken = tokenResponse.RefreshToken,
                RefreshTokenExpireDateTime = now.Add(TimeSpan.FromSeconds(tokenResponse.RefreshTokenExpiresIn))
            };
        }
        #endregion
    }
}
