/*
 * Declares a serializable note type header pair over HeaderIdPair with long ids, adding no
 * members.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	[ItemAttribute("WordPressNoteTypeHeaderPair", false)]
	public class WordPressNoteTypeHeaderPair : HeaderIdPair<long>
	{
	}
}
