namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site WaybillToContact records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressWaybillToContactService : IJalneLixWordPressObjectService<JalneLixWordPressWaybillToContact, WordPressWaybillToContact, WordPressWaybillToContactSyncHeader>
    {
    }
}
