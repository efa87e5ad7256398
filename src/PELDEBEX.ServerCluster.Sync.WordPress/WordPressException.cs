/*
 * Defines a serializable exception for WordPress data sync that can carry the RestSharp response
 * tied to the failure, next to the usual message and inner exception.
 */
using RestSharp;
using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Wordpress data sync exception class
    /// </summary>
    [Serializable]
    public class WordPressException : ApplicationException
    {
        private readonly RestResponse response;
        public RestResponse Response
        {
            get
            {
                return response;
            }
        }

        /// <summary>
        /// The response and inner exception both default to null, so callers reading Response must
        /// allow for null.
        /// </summary>
        public WordPressException(string message, RestResponse response = null, Exception ex = null) : base(message, ex)
        {
            this.response = response;
        }
    }
}
