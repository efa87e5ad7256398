/*
 * Authorization checks that return true or false, given either a user id, token and signature, or
 * request headers in one of two collection shapes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace PELDEBEX.Utils.WebApi {
    public interface IAuthenticationService
    {
        bool Authorize(Guid userId, string token, string signature);

        bool Authorize(IDictionary<string, IList<string>> headers);
        bool Authorize(NameValueCollection headers);
    }
}
