using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixNoteToCompanyService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixNoteToCompanyService : ISyncEntityService<Guid, NoteToCompany>
    {
        void Initialize(SyncConfig syncConfig);
        NoteToCompany Get(Guid id);
        NoteToCompany Save(NoteToCompany jalneLixEntity);
        NoteToCompany Update(NoteToCompany jalneLixEntity);
        void Delete(Guid id);
        IList<string> GetDistinction(NoteToCompany entity);
    }
}
