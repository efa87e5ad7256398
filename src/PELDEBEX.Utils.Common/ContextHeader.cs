using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// The headers of the call being served (user, client, token...), kept along its async flow: a value
    /// added in one call is seen by the code it calls, never by other calls.
    /// </summary>
    public static class ContextHeader
    {
        public const string TokenHeaderName = "Token";
        public const string ClientIdHeaderName = "ClientId";
        public const string UserIdHeaderName = "UserId";
        public const string TrackHeaderName = "TrackId";
        public const string LoginClientIdHeaderName = "LoginClientId";
        public const string COOKIE_AUTH = "Auth";
        public const string COOKIE_SESSION = "tokenSignature";
        public const string COOKIE_CLIENT = TokenHeaderName;
        public const string COOKIE_USER = UserIdHeaderName;

        private static readonly AsyncLocal<IDictionary<string, object>> Headers = new AsyncLocal<IDictionary<string, object>>();

        /// <summary>
        /// Starts the headers of one call (a web request): a header added anywhere in its flow, even inside an
        /// async call it awaits (such as the authentication handler), is seen by the rest of the call.
        /// </summary>
        public static void Begin()
        {
            Headers.Value = new CallHeaders();
        }

        public static void AddHeader(string name, object value)
        {
            if (Headers.Value is CallHeaders call)
            {
                call[name] = value;
                return;
            }
            // Outside a call, a new dictionary on each write, so a flow never changes the one its parent sees.
            var headers = Headers.Value == null
                ? new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                : new Dictionary<string, object>(Headers.Value, StringComparer.OrdinalIgnoreCase);
            headers[name] = value;
            Headers.Value = headers;
        }

        /// <summary>
        /// The value under name as a T (converted from its text where it was stored as another type), or
        /// default(T) when there is none.
        /// </summary>
        public static T GetHeader<T>(string name)
        {
            object value = null;
            if (Headers.Value?.TryGetValue(name, out value) != true || value == null)
            {
                return default;
            }

            if (value is T typed)
            {
                return typed;
            }

            if (typeof(T) == typeof(string))
            {
                return (T)(object)value.ToString();
            }

            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value.ToString());
        }
    
        /// <summary>The headers of one call, shared by every flow of it.</summary>
        private sealed class CallHeaders : System.Collections.Concurrent.ConcurrentDictionary<string, object>
        {
            public CallHeaders() : base(StringComparer.OrdinalIgnoreCase)
            {
            }
        }
    }
}
