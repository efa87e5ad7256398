namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site NoteToCategory records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressNoteToCategoryService : IJalneLixWordPressObjectService<JalneLixWordPressNoteToCategory, WordPressNoteToCategory, WordPressNoteToCategorySyncHeader>
    {
    }
}
