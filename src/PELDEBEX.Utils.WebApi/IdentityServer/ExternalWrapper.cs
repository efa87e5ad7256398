using System;
using System.Collections.Generic;
using System.Security.Claims;

namespace External.Wrapper
{
    /// <summary>
    /// A user that IUserService signs in: its id is the token's subject, its claims go into the grant.
    /// </summary>
    public interface IUser
    {
        Guid Id { get; }

        bool IsEnabled { get; }

        IEnumerable<Claim> Claims { get; }
    }

    /// <summary>
    /// Claim types and authentication method names of the token server (as in OpenID Connect).
    /// </summary>
    public static class ConstantValue
    {
        public const string FormPassword = "pwd";
        public const string AuthTime = "auth_time";
        public const string ClientId = "client_id";
        public const string SubjectId = "sub";
        public const string ClientClientName = "client_name";
        public const string Issuer = "iss";
    }
}
