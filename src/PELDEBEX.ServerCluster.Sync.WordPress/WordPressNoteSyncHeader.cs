/*
 * Declares a serializable note sync header on LongIdSyncHeader, adding no members.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	[Serializable]
	[DataContract]
	public class WordPressNoteSyncHeader : LongIdSyncHeader
	{
	}
}
