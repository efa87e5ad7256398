/*
 * Declares a serializable marker type over HeaderIdPair with long ids, adding no members.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[ItemAttribute("WordPressNoteHeaderPair", false)]
	[Serializable]
	[DataContract]
	public class WordPressNoteHeaderPair : HeaderIdPair<long>
	{
	}
}
