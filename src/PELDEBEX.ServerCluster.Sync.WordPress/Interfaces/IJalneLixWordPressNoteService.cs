namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site Note records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressNoteService : IJalneLixWordPressObjectService<JalneLixWordPressNote, WordPressNote, WordPressNoteSyncHeader>
    {
    }
}
