using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Sync header of a site task-to-project link.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressTaskToProjectSyncHeader : LongIdSyncHeader
	{
		[DataMember]
		public long TaskId { get; set; }

		[DataMember]
		public long ProjectId { get; set; }
	}
}
