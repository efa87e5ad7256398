/*
 * Declares a serializable opportunity custom field header pair over HeaderIdPair with long ids,
 * adding no members.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	[ItemAttribute("WordPressOpportunityCustomFieldHeaderPair", false)]
	public class WordPressOpportunityCustomFieldHeaderPair : HeaderIdPair<long>
	{
	}
}
