namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site WaybillServiceType records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressWaybillServiceTypeService : IJalneLixWordPressObjectService<JalneLixWordPressWaybillServiceType, WordPressWaybillServiceType, WordPressWaybillServiceTypeSyncHeader>
    {
    }
}
