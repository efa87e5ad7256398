/*
 * Asynchronous account calls: login and token refresh take a base URL and return a Token, and
 * logout takes user and client ids.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Permission
{
    public interface IUserAccountServiceBase
    {
        Task<Token> Login(string baseUrl, Credential credential);
        Task Logout(Guid userId, Guid clientId);
        Task<Token> RefreshToken(string baseUrl, string refreshToken);
    }
}
