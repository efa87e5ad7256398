/*
 * A serializable data-contract object carrying four strings for a send request: a time zone id,
 * the sender, the recipient and the message text.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class JalneLixSMSSendRequest
    {
        [DataMember]
        public string TimeZoneInfoId { get; set; }

        [DataMember]
        public string SendFrom { get; set; }

        [DataMember]
        public string SendTo { get; set; }

        [DataMember]
        public string TextMessage { get; set; }
    }
}
