/*
 * Implements IAuthenticationService with three Authorize overloads: one takes a header dictionary,
 * one a header collection, and one a user id with a token and signature. Every overload returns
 * true without reading its arguments.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using PELDEBEX.Utils.WebApi;

namespace PELDEBEX.Client.Outlook
{
    public class AuthenticationService : IAuthenticationService
    {
        public bool Authorize(IDictionary<string, IList<string>> headers)
        {
            return true;
        }

        public bool Authorize(NameValueCollection headers)
        {
            return true;
        }

        public bool Authorize(Guid userId, string token, string signature)
        {
            return true;
        }
    }
}
