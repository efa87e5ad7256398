namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site Currency records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressCurrencyService : IJalneLixWordPressObjectService<JalneLixWordPressCurrency, WordPressCurrency, WordPressCurrencySyncHeader>
    {
    }
}
