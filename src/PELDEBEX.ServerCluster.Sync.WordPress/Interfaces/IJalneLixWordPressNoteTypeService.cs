namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site NoteType records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressNoteTypeService : IJalneLixWordPressObjectService<JalneLixWordPressNoteType, WordPressNoteType, WordPressNoteTypeSyncHeader>
    {
    }
}
