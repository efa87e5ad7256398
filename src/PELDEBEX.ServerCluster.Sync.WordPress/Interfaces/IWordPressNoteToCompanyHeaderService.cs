using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressNoteToCompanyHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressNoteToCompanyHeaderService : IWordPressEntitySyncHeaderService<WordPressNoteToCompanySyncHeader>
    {
    }
}
