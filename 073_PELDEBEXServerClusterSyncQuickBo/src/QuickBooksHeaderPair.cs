using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// ID pair that also records the account type, so one pair can be stored per account kind.
    /// </summary>
    [Serializable]
    [DataContract]
    public class QuickBooksHeaderPair : HeaderIdPair<string>
    {
        [DataMember]
        [Field("AccountType", Type = typeof(AccountType))]
        public AccountType AccountType { get; set; }
    }
}
