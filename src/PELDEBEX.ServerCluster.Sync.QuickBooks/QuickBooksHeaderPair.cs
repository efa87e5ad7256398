/*
 * Id pair with string ids that also stores an AccountType. The contact and job subclasses add
 * nothing except their own Item registration names.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    [Serializable]
    [DataContract]
    public class QuickBooksHeaderPair : HeaderIdPair<string>
    {
        /// <summary>
        /// The Field attribute states the enum type explicitly alongside the field name.
        /// </summary>
        [DataMember]
        [Field("AccountType", Type = typeof(AccountType))]
        public AccountType AccountType { get; set; }
    }

    [Serializable]
    [DataContract]
    [Item("QuickBooksContactHeaderPair")]
    public class QuickBooksContactHeaderPair : QuickBooksHeaderPair
    {
    }

    [Serializable]
    [Item("QuickBooksJobHeaderPair", false, new string[] { })]
    [DataContract]
    public class QuickBooksJobHeaderPair : QuickBooksHeaderPair
    {

    }
}
