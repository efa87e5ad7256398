/*
 * Serializable holder for an access token and a refresh token, both plain strings, plus a
 * string-to-string map of extra values.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.Client.WebApp
{
    [Serializable]
    public class TokenInfo
    {
        private String s;
        private string t;
        private IDictionary<string, string> u;
        public String AccessToken
        {
            get { return s; }
            set { s = value; }
        }

        public string RefreshToken
        {
            get { return t; }
            set { t = value; }
        }

        public IDictionary<string, string> ExtraData
        {
            get { return u; }
            set { u = value; }
        }

        public TokenInfo()
        {
            // The map starts empty rather than null, while both token strings stay null until
            // assigned.
            ExtraData = new Dictionary<string, string>();
        }
    }
}
