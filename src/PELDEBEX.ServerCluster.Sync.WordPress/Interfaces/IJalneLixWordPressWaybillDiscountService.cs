namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site WaybillDiscount records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressWaybillDiscountService : IJalneLixWordPressObjectService<JalneLixWordPressWaybillDiscount, WordPressWaybillDiscount, WordPressWaybillDiscountSyncHeader>
    {
    }
}
