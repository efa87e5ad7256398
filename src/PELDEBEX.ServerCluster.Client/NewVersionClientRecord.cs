/*
 * Carries a product name and a version string as a serializable data contract; both may be null
 * and neither is checked for format. The parameterless constructor leaves both null, while the
 * two-argument one stores its arguments unchanged through the properties.
 */
using System;

using System.Diagnostics;

using System.Runtime.Serialization;

using JetBrains.Annotations;



namespace PELDEBEX.ServerCluster.Client
{
    [DataContract, Serializable]
    public class NewVersionClientRecord
    {
        [CanBeNull]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_prod;

        [CanBeNull]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_version;

        public NewVersionClientRecord()
        {
        }

        public NewVersionClientRecord(string product, string version)
        {
            Product = product;
            Version = version;
        }

        [DataMember, CanBeNull]
        public string Product
        {
            get => m_prod;
            set => m_prod = value;
        }

        [DataMember, CanBeNull]
        public string Version
        {
            get => m_version;
            set => m_version = value;
        }
    }
}
