namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	/// <summary>
	/// Header service of a WordPress sync (server Guid ids against site long ids), handed to each
	/// WordPress{X}SyncService; WordPressCategorySyncHeaderService implements it.
	/// </summary>
	public interface IWordPressSyncHeaderService : ISyncHeaderService<long>
	{
	}
}
