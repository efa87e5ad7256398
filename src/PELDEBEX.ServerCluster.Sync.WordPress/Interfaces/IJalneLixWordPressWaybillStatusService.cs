namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site WaybillStatus records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressWaybillStatusService : IJalneLixWordPressObjectService<JalneLixWordPressWaybillStatus, WordPressWaybillStatus, WordPressWaybillStatusSyncHeader>
    {
    }
}
