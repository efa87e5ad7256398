/*
 * A serializable pair of token strings; the token service renews the token while RefreshToken is
 * non-blank.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class JalneLixSMSToken
    {
        [DataMember]
        public string AccessToken { get; set; }

        [DataMember]
        public string RefreshToken { get; set; }
    }
}
