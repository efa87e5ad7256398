/*
 * Issues tokens asynchronously, either from an optional issuer, audience and validity window or
 * from an account, and synchronously checks a token against an account.
 */
using System;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace PELDEBEX.Utils.WebApi
{
    public interface ITokenManager<in TAccount>
    {
        Task<string> GenerateToken(string issuer = null, string audience = null, DateTime? notBefore = default, DateTime? expires = default);

        Task<string> GenerateToken(TAccount account);

        bool CheckToken(TAccount accout, string token);
    }
}
