/*
 * Maps each authorization check service to its CheckName and returns the service registered under
 * a given name. The map is built once in the constructor, and lookups throw when no service has
 * that name.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.Utils.WebApi
{
    public class AuthorizationCheckServiceFactory : IAuthorizationCheckServiceFactory
    {
        /// <summary>
        /// Keyed by CheckName. If two services share a name, the later one in the list replaces the
        /// earlier one.
        /// </summary>
        private readonly IDictionary<string, IAuthorizationCheckService> _dictionary;
        public AuthorizationCheckServiceFactory(IList<IAuthorizationCheckService> authorizationCheckServices)
        {
            this._dictionary = new Dictionary<string, IAuthorizationCheckService>();
            foreach (var checkService in authorizationCheckServices)
            {
                this._dictionary[checkService.CheckName] = checkService;
            }
        }

        public IAuthorizationCheckService GetAuthorizationCheckService(string checkerName)
        {
            // A null checkerName makes the dictionary lookup throw ArgumentNullException before
            // the custom exception is reached.
            if (this._dictionary.TryGetValue(checkerName, out var checkService))
            {
                return checkService;
            }

            // An unknown name is an error, not a null result, so callers never have to check for
            // null.
            throw new ApplicationException(j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(260) + checkerName + j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(348));
        }
    }
}
