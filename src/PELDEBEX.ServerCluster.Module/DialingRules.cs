using System;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Holds rules for dialing
    /// </summary>
    [Serializable]
    public class DialingRules
    {
        /// <summary>
        /// Rules when dialing based on area code
        /// </summary>
        [Serializable]
        public struct AreaCodeRule
        {
            /// <summary>
            /// Plain struct fields; copies of the struct do not share later edits, though
            /// OnlyPrefixes as an array is shared.
            /// </summary>
            public string AreaCode;
            public string DialPrefix;
            public bool IncludeAreaCodePrefix;
            /// <summary>
            /// May be null in a default struct; readers must check before iterating.
            /// </summary>
            public string[] OnlyPrefixes;
        }

        /// <summary>
        /// Get the associated country code
        /// </summary>
        public string CountryCode
        {
            // Throws KeyNotFoundException if Country is not a key, and ArgumentNullException if
            // Country is null.
            get
            {
                // look up the country name in the dictionary and return the code
                return Property.Constants.CountryCodeDictionary[this.Country];
            }
        }

        /// <summary>
        /// Create an instance of the class
        /// </summary>
        public DialingRules()
        {
            // Starts empty, not null, so callers can iterate right after construction.
            AreaCodeRules = new AreaCodeRule[] { };
        }

        /// <summary>
        /// Location's or extensions
        /// </summary>
        public string AreaCode;

        /// <summary>
        /// To dial beyond local sites
        /// </summary>
        public AreaCodeRule[] AreaCodeRules;

        /// <summary>
        /// Country name belonging to the area code
        /// </summary>
        public string Country;

        /// <summary>
        /// Public field with no default; null until set.
        /// </summary>
        public string OutsideLineDial;
    }
}
