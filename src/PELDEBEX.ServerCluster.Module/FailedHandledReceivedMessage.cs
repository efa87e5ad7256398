/*
 * Extends the received-message event data with one extra data-contract member holding a long id.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class FailedHandledReceivedMessage : JalneLixSMSMessageReceivedEventArgs
    {
        [DataMember]
        public long FailedPublishedReceivedMessageId { get; set; }
    }
}
