namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site WaybillPackageType records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressWaybillPackageTypeService : IJalneLixWordPressObjectService<JalneLixWordPressWaybillPackageType, WordPressWaybillPackageType, WordPressWaybillPackageTypeSyncHeader>
    {
    }
}
