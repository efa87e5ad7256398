using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressNoteToContactService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressNoteToContactService : IWordPressEntityService<WordPressNoteToContact>
    {
    }
}
