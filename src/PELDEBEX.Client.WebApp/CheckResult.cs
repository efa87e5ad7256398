/*
 * Serializable outcome of a check: a pass flag, an error message and a string-to-string map of
 * extra values, all freely settable.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.Client.WebApp
{
    [Serializable]
    public class CheckResult
    {
        private bool p;
        private String q;
        private IDictionary<string, string> r;

        public bool IsCheckOk
        {
            get { return p; }
            set { p = value; }
        }

        public String ErrorMessage
        {
            get { return q; }
            set { q = value; }
        }

        public IDictionary<string, string> ExtraData
        {
            get { return r; }
            set { r = value; }
        }

        public CheckResult() 
        {
            // ExtraData starts as an empty map, while IsCheckOk defaults to false and ErrorMessage
            // to null until set.
            ExtraData = new Dictionary<string, string>(); 
        }

    }
}
