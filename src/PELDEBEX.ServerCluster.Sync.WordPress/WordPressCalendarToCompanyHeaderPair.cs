/*
 * Gives HeaderIdPair<long> a distinct serializable, data-contract subtype with no members of its
 * own, registered through an Item attribute.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	[Item("WordPressCalendarToCompanyHeaderPair", false, new string[] { })]
	public class WordPressCalendarToCompanyHeaderPair : HeaderIdPair<long>
	{
	}
}
