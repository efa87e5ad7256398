using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// <para> The WordPress opportunity sync header. </para>
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressOpportunitySyncHeader : LongIdSyncHeader
	{
	}
}
