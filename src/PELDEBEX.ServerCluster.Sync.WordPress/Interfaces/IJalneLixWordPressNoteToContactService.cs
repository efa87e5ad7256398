namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site NoteToContact records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressNoteToContactService : IJalneLixWordPressObjectService<JalneLixWordPressNoteToContact, WordPressNoteToContact, WordPressNoteToContactSyncHeader>
    {
    }
}
