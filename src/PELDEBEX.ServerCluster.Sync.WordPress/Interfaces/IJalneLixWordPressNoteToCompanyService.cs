namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site NoteToCompany records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressNoteToCompanyService : IJalneLixWordPressObjectService<JalneLixWordPressNoteToCompany, WordPressNoteToCompany, WordPressNoteToCompanySyncHeader>
    {
    }
}
