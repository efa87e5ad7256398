/*
 * Serializable carrier for a QuickBooks customer record: its id, timestamps, removal flag and
 * hierarchy fields.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    [Serializable]
    [DataContract]
    public class QuickBooksCommonCustomerAgent
    {
        [DataMember]
        public string Id { get; set; }
        /// <summary>
        /// CreatedOn is not copied by QuickBooksCustomerHeader.CreateQuickBooksCustomerHeader; only
        /// ModifiedOn is carried over, as LastUpdate.
        /// </summary>
        [DataMember]
        public DateTime CreatedOn { get; set; }
        [DataMember]
        public DateTime ModifiedOn { get; set; }
        [DataMember]
        public bool IsRemoved { get; set; }

        [DataMember]
        public string ParentId { get; set; }
        [DataMember]
        public string FullName { get; set; }
        [DataMember]
        public int Level { get; set; }
    }
}
