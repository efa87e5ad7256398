using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Class to store the Audio and Visual configurations
    /// </summary>
    [Serializable, DataContract]
    public partial class AudioVisualConfiguration
    {
        #region Fields

        /// <summary>
        /// Plain backing field: the setter stores any value unchecked, including null or empty.
        /// </summary>
        private string _CompanyName;

        /// <summary>
        /// Backs CurrentCountryCode, not a property named CountryCode; under DataContract the
        /// member name is the property name.
        /// </summary>
        private string _CountryCode;

        /// <summary>
        /// Kept as a string, so a prefix with leading zeros keeps them.
        /// </summary>
        private string _InternationalDirectDialingPrefix;

        #endregion

        #region Instance Properties

        /// <summary>
        /// Company name
        /// </summary>
        [DataMember]
        public string CompanyName
        {
            get { return this._CompanyName; }
            set { this._CompanyName = value; }
        }

        /// <summary>
        /// i.e. located country
        /// </summary>
        [DataMember]
        public string CurrentCountryCode
        {
            get { return this._CountryCode; }
            set { this._CountryCode = value; }
        }

        /// <summary>
        /// To call other country
        /// </summary>
        [DataMember]
        public string InternationalDirectDialingPrefix
        {
            get { return this._InternationalDirectDialingPrefix; }
            set { this._InternationalDirectDialingPrefix = value; }
        }

        #endregion
    }
}
