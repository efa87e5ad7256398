/*
 * Records one exception to a recurring pattern: a deleted flag, its original date and index, and
 * its own item data.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.Client.Outlook
{
    [Serializable]
    [DataContract]
    public class OutlookException
    {
        [DataMember]
        public bool Deleted { get; set; }

        [DataMember]
        public DateTime OriginalDate { get; set; }

        [DataMember]
        public int OccurenceIndex { get; set; }

        [DataMember]
        public OutlookCalendar Item { get; set; }

        public OutlookException()
        {
            // Item starts non-null here, though DataContract deserialization skips constructors.
            Item = new OutlookCalendar();
        }
    }
}
