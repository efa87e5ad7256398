/*
 * Serializable holder pairing an access code string with a string-keyed map of extra string
 * values.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.Client.WebApp
{
    [Serializable]
    public class AccessCodeInfo
    {
        private string j;
        private IDictionary<string, string> k;
        public string AccessCode
        {
            get { return j; }
            set { j = value; }
        }

        public IDictionary<string, string> ExtraData
        {
            get { return k; }
            set { k = value; }
        }

        public AccessCodeInfo()
        {
            // Starts the map empty so callers can add entries at once; the setter still accepts
            // null.
            ExtraData = new Dictionary<string, string>();
        }
    }
}
