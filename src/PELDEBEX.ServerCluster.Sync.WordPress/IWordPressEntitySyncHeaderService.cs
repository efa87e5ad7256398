namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Site-side header service of one WordPress record kind (long ids); WordPressEntityHeaderService
	/// is its base implementation.
	/// </summary>
	public interface IWordPressEntitySyncHeaderService<TEntityHeader> : ISyncEntityHeaderService<long, TEntityHeader>
		where TEntityHeader : LongIdSyncHeader
	{
	}
}
