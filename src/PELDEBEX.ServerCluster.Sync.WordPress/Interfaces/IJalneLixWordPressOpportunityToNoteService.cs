namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site OpportunityToNote records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressOpportunityToNoteService : IJalneLixWordPressObjectService<JalneLixWordPressOpportunityToNote, WordPressOpportunityToNote, WordPressOpportunityToNoteSyncHeader>
    {
    }
}
