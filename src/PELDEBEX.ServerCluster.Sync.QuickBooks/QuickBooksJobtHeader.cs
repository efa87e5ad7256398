/*
 * Declares a job sync header with the same name and the same three [DataMember] properties as the
 * one in the Project namespace. They are still distinct types, and each caller picks one through
 * its using directives or the full type name.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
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
