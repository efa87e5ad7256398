using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixNoteToCompanyHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixNoteToCompanyHeaderService : ISyncEntityHeaderService<Guid, Module.NoteToCompanySyncHeader>
    {
    }
}
