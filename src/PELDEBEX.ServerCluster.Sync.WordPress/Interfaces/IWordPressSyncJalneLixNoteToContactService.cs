using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixNoteToContactService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixNoteToContactService : ISyncEntityService<Guid, NoteToContact>
    {
        void Initialize(SyncConfig syncConfig);
        NoteToContact Get(Guid id);
        NoteToContact Save(NoteToContact jalneLixEntity);
        NoteToContact Update(NoteToContact jalneLixEntity);
        void Delete(Guid id);
        IList<string> GetDistinction(NoteToContact entity);
    }
}
