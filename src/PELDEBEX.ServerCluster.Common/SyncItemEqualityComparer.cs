namespace PELDEBEX.ServerCluster.Common
{
	/// <summary>
	/// Equality of sync items: the format that joins the two hashes of a header pair into the
	/// text whose hash is the pair's.
	/// </summary>
	public static class SyncItemEqualityComparer
	{
		public const string DefaultHashCodeFormat = "{0}:{1}";
	}
}
