/*
 * Decides whether an access token can still be used: it must be non-blank and more than one minute
 * before its expiry.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public static class TokenUtils
    {
        public static bool ValidAccessToken(string accessToken, DateTime expireDate)
        {
            if (string.IsNullOrWhiteSpace(accessToken))
                return false;
            try
            {
                // For example, an expiry of 10:00 counts as expired from 09:59 UTC;
                // DateTime.MinValue throws here and yields false.
                var expireTime = expireDate.AddMinutes(-1);
                if (DateTime.UtcNow >= expireTime)
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
