using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressNoteToContactHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressNoteToContactHeaderService : IWordPressEntitySyncHeaderService<WordPressNoteToContactSyncHeader>
    {
    }
}
