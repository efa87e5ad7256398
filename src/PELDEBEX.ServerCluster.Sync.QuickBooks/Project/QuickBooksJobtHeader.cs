/*
 * A job sync header that extends SyncHeader<string> with JobName, ParentId and TicketId. The class
 * is marked [DataContract], so DataContractSerializer writes only members tagged [DataMember].
 * These three properties are tagged; their private backing fields are not.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks.Project
{
    [Serializable]
    [DataContract]
    public class QuickBooksJobtHeader : SyncHeader<string>
    {
        private string _jobName;
        private string _parentId;
        private string _ticketId;

        [DataMember]
        public string JobName
        {
            get { return _jobName; }
            set { _jobName = value; }
        }

        [DataMember]
        public string ParentId
        {
            get { return _parentId; }
            set { _parentId = value; }
        }

        [DataMember]
        public string TicketId
        {
            get { return _ticketId; }
            set { _ticketId = value; }
        }

    }
}
