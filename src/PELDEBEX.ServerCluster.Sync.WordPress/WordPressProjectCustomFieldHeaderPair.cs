using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// <para> The WordPress object header pair. </para>
	/// </summary>
	[Serializable]
	[DataContract]
	[Item("WordPressProjectCustomFieldHeaderPair", false)]
	public class WordPressProjectCustomFieldHeaderPair : HeaderIdPair<Int64>
	{
	}
}
