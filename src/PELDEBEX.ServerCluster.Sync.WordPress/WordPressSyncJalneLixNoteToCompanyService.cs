/*
 * Exposes the JalneLix note-to-company module service to the WordPress sync through the
 * IWordPressSyncJalneLixNoteToCompanyService interface. Get, Save and Delete forward to the
 * injected INoteToCompanyService by Guid id.
 */
using System;
using System.Collections.Generic;


using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixNoteToCompanyService : IWordPressSyncJalneLixNoteToCompanyService
    {
        private readonly INoteToCompanyService _noteToCompanyService;

        public WordPressSyncJalneLixNoteToCompanyService(INoteToCompanyService noteToCompanyService)
        {
            _noteToCompanyService = noteToCompanyService;
        }

        public void Initialize(SyncConfig syncConfig)
        {
        }

        public NoteToCompany Get(Guid id)
        {
            return _noteToCompanyService.Get(id);
        }

        /// <summary>
        /// Returns the module service's result rather than the argument that was passed in.
        /// </summary>
        public NoteToCompany Save(NoteToCompany jalneLixEntity)
        {
            return _noteToCompanyService.Save(jalneLixEntity);
        }

        public NoteToCompany Update(NoteToCompany jalneLixEntity)
        {
            return jalneLixEntity;
        }

        /// <summary>
        /// Removal is by Guid id, and no lookup happens here first.
        /// </summary>
        public void Delete(Guid id)
        {
            _noteToCompanyService.Delete(id);
        }

        public IList<string> GetDistinction(NoteToCompany entity)
        {
            return new List<string>();
        }
    }
}
