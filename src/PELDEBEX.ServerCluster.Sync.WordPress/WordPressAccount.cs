using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// The WordPress site account (AccountType.WordPress); its Config holds the site URL and keys.
	/// </summary>
	[Serializable]
	[DataContract]
	public class WordPressAccount : AccountBase
	{
		[DataMember]
		public WordPressConfig Config { get; set; }
	}
}
