/*
 * Sync header with a string Id for a QuickBooks customer, adding the parent id, full name and
 * level. The factory builds one from a QuickBooksCommonCustomerAgent.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    [Serializable]
    [DataContract]
    public class QuickBooksCustomerHeader : SyncHeader<string>
    {
        [DataMember]
        public string ParentId { get; set; }
        [DataMember]
        public string FullName { get; set; }
        [DataMember]
        public int Level { get; set; }

        /// <summary>
        /// Returns null for a null agent. Otherwise it copies Id, IsRemoved and the hierarchy
        /// fields, mapping ModifiedOn to LastUpdate and dropping CreatedOn.
        /// </summary>
        public static QuickBooksCustomerHeader CreateQuickBooksCustomerHeader(
            QuickBooksCommonCustomerAgent quickBooksCommonCustomerAgent
        )
        {
            if (quickBooksCommonCustomerAgent == null)
            {
                return null;
            }
            return new QuickBooksCustomerHeader
            {
                Id = quickBooksCommonCustomerAgent.Id,
                LastUpdate = quickBooksCommonCustomerAgent.ModifiedOn,
                IsRemoved = quickBooksCommonCustomerAgent.IsRemoved,
                FullName = quickBooksCommonCustomerAgent.FullName,
                Level = quickBooksCommonCustomerAgent.Level,
                ParentId = quickBooksCommonCustomerAgent.ParentId,
            };
        }
    }
}
