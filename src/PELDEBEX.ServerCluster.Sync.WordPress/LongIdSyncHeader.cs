using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Sync header keyed by the site's long Id (the counterpart of GuidIdSyncHeader).
	/// </summary>
	[Serializable]
	[DataContract]
	public class LongIdSyncHeader : SyncHeader<long>
	{
	}
}
