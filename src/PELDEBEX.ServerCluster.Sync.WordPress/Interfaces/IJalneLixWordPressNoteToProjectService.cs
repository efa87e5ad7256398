namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site NoteToProject records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressNoteToProjectService : IJalneLixWordPressObjectService<JalneLixWordPressNoteToProject, WordPressNoteToProject, WordPressNoteToProjectSyncHeader>
    {
    }
}
