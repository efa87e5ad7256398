/*
 * Pins the sync header's Id to Guid, and its typed Equals reuses the base header comparison.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Object
{
	[Serializable]
	[DataContract]
	public class GuidIdSyncHeader : SyncHeader<Guid>, IId, IEquatable<GuidIdSyncHeader>
	{
		public bool Equals(GuidIdSyncHeader other)
		{
			return base.Equals(other);
		}
	}
}
