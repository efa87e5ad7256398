namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site Waybill records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressWaybillService : IJalneLixWordPressObjectService<JalneLixWordPressWaybill, WordPressWaybill, WordPressWaybillSyncHeader>
    {
    }
}
