/*
 * Declares a named, serializable opportunity-to-company header pair whose state and behaviour all
 * come from HeaderIdPair with long ids.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Runtime.Serialization;

    using PELDEBEX.ServerCluster.Object;

    [Serializable]
    [DataContract]
    [Item("WordPressOpportunityToCompanyHeaderPair", false, new string[] { })]
    public class WordPressOpportunityToCompanyHeaderPair : HeaderIdPair<long>
    {
    }
}
