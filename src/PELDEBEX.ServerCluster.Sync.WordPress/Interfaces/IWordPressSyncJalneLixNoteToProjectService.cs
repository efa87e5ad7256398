using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixNoteToProjectService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixNoteToProjectService : ISyncEntityService<Guid, NoteToProject>
    {
        void Initialize(SyncConfig syncConfig);
        NoteToProject Get(Guid id);
        NoteToProject Save(NoteToProject jalneLixEntity);
        NoteToProject Update(NoteToProject jalneLixEntity);
        void Delete(Guid id);
        IList<string> GetDistinction(NoteToProject entity);
    }
}
