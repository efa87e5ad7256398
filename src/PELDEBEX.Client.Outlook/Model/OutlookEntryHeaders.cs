/*
 * Wraps a list of entry headers with a completion flag and a last-modified timestamp, all fixed at
 * construction and exposed read-only as data contract members. The type parameter lets the same
 * wrapper carry any header type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PELDEBEX.Client.Outlook.Model
{
    [Serializable]
    [DataContract]
    public class OutlookEntryHeaders<TEntryHeader>
    {
        private readonly IList<TEntryHeader> m_entryHeaders;
        private readonly bool m_isFinish;
        private readonly DateTime m_lastModifyDateTime;

        public OutlookEntryHeaders(IList<TEntryHeader> outlookEntityHeaders, bool isFinish, DateTime lastModifyDateTime)
        {
            // The caller's list is kept by reference, not copied, so later changes to that list
            // show through OutlookEntityHeaders.
            m_entryHeaders = outlookEntityHeaders;
            m_isFinish = isFinish;
            m_lastModifyDateTime = lastModifyDateTime;
        }

        [DataMember]
        public IList<TEntryHeader> OutlookEntityHeaders
        {
            get
            {
                return m_entryHeaders;
            }
        }

        [DataMember]
        public bool IsFinish
        {
            get
            {
                return m_isFinish;
            }
        }

        [DataMember]
        public DateTime LastModifyDateTime
        {
            get
            {
                return m_lastModifyDateTime;
            }
        }
    }
}
