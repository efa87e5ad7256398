/*
 * Serializable result wrapper carrying an AccessCodeInfo, an error string and a success flag, each
 * a plain settable property that the class does not tie to the others.
 */
using System;

namespace PELDEBEX.Client.WebApp
{
    [Serializable]
    public class AccessCodeInfoResponse
    {
        private AccessCodeInfo l;
        private String m;

        private bool n;

        public AccessCodeInfo AccessCodeInfo
        {
            get { return l; }
            set { l = value; }
        }

        public String Error
        {
            get { return m; }
            set { m = value; }
        }

        public bool IsSuccessful
        {
            get { return n; }
            set { n = value; }
        }
    }
}
