/*
 * A serializable data-contract result of a send, holding an id string and the DateTime recorded as
 * the send time.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class JalneLixSMSSendResponse
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public DateTime SentOn { get; set; }
    }
}
