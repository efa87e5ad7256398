using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressNoteToCompanyService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressNoteToCompanyService : IWordPressEntityService<WordPressNoteToCompany>
    {
    }
}
