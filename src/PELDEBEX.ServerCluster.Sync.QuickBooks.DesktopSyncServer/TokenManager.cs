/*
 * Issues and checks signed string tokens for the web service. A token is a random GUID's hex text
 * in Base64, then a dot, then the Base64 HMAC-SHA256 of that encoded part, keyed with TokenKey
 * from the config service. Checking splits at the dot, recomputes the signature from the first
 * part and compares it with the second in constant time; the account argument is used in neither
 * step. A new TokenKey set through the config service makes every earlier token fail.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.WebApi;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class TokenManager : IStringTokenManager
    {
        private readonly IQuickBooksDesktopWebConfigService _quickBooksDesktopWebConfigService;
        public TokenManager(IQuickBooksDesktopWebConfigService quickBooksDesktopWebConfigService)
        {
            _quickBooksDesktopWebConfigService = quickBooksDesktopWebConfigService;
        }

        public Task<string> GenerateToken(string account)
        {
            // The "N" format gives 32 hex digits with no hyphens.
            var raw = Guid.NewGuid().ToString("N");
            var p = Base64Encode(raw);
            var s = GetSign(p);
            var token = JoinToken(p, s);
            return Task.FromResult(token);
        }

        public bool CheckToken(string account, string token)
        {
            var t = AnalyzeToken(token);
            if (t == null) return false;
            var s = GetSign(t.Item1);
            return FixedTimeEquals(t.Item2, s);
        }

        private static bool FixedTimeEquals(string a, string b)
        {
            // A missing side counts as a mismatch rather than throwing.
            if (a == null || b == null) return false;
            var x = Encoding.UTF8.GetBytes(a);
            var y = Encoding.UTF8.GetBytes(b);
            // After the length check, every byte pair is XORed into diff, so the time taken
            // doesn't depend on where the first difference is.
            if (x.Length != y.Length) return false;
            var diff = 0;
            for (var i = 0; i < x.Length; i++)
                diff |= x[i] ^ y[i];
            return diff == 0;
        }

        private string GetSign(string p)
        {
            // The key is read on each call, so the current TokenKey is always used.
            var key = Encoding.Default.GetBytes(_quickBooksDesktopWebConfigService.Get().TokenKey);
            using (var hmac = new HMACSHA256(key))
            {
                var t = Encoding.Default.GetBytes(p);
                hmac.ComputeHash(t);
                return Convert.ToBase64String(hmac.Hash);
            }
        }

        public static string Base64Encode(string plainText)
        {
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }
        public static string Base64Decode(string base64EncodedData)
        {
            byte[] base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
            return Encoding.UTF8.GetString(base64EncodedBytes);
        }
        private string JoinToken(string p, string s)
        {
            return p + "." + s;
        }

        public Tuple<string, string> AnalyzeToken(string token)
        {
            try
            {
                // Base64 text contains no dot, so a well-formed token splits into two pieces; with
                // no dot, l[1] throws, as does a null token, and both end in a null result.
                var l = token.Split(new[] { '.' });
                var t = Tuple.Create(l[0], l[1]);
                return t;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
