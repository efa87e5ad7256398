/*
 * Holds one recipient's address, display name and their response status to a meeting request.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.Client.Outlook
{
    [Serializable]
    [DataContract]
    public class OutlookRecipient
    {
        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public OutlookResponseStatus MeetingResponseStatus { get; set; }
    }
}
