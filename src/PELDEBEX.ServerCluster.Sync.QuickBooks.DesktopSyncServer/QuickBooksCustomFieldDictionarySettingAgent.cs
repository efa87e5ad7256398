/*
 * Adds a serializable CurrentFieldName data member to the QuickBooksCustomFieldDictionaryAgent
 * contract.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    [Serializable]
    [DataContract]
    public class QuickBooksCustomFieldDictionarySettingAgent : QuickBooksCustomFieldDictionaryAgent
    {
        [DataMember]
        public string CurrentFieldName { get; set; }
    }
}
