/*
 * Adds a subject to the inherited header data for task entries.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.Client.Outlook
{
    [Serializable]
    [DataContract]
    public class OutlookTaskHeader : OutlookEntryHeader
    {
        [DataMember]
        public string Subject { get; set; }
    }
}
