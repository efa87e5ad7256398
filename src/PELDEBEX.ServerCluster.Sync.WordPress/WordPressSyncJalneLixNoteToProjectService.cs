/*
 * Adapts the JalneLix note-to-project service for the WordPress note-to-project sync service,
 * which receives it as its JalneLix entity service. Get, Save and Delete pass straight through to
 * the inner service. Initialize does nothing, and Update hands back its argument unchanged.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// An class implementing a WordPress to JalneLix Note delegate service.
    /// </summary>
    public class WordPressSyncJalneLixNoteToProjectService : IWordPressSyncJalneLixNoteToProjectService
    {
        private readonly INoteToProjectService noteToProjectService;

        public WordPressSyncJalneLixNoteToProjectService(INoteToProjectService noteToProjectService)
        {
            this.noteToProjectService = noteToProjectService;
        }

        public void Initialize(SyncConfig syncConfig) { }
        public NoteToProject Get(Guid id)
        {
            return noteToProjectService.Get(id);
        }

        public NoteToProject Save(NoteToProject jalneLixEntity)
        {
            return noteToProjectService.Save(jalneLixEntity);
        }

        /// <summary>
        /// Nothing is written here, so a changed link reaches storage only through Save or Delete.
        /// </summary>
        public NoteToProject Update(NoteToProject jalneLixEntity)
        {
            return jalneLixEntity;
        }

        public void Delete(Guid id)
        {
            noteToProjectService.Delete(id);
        }

        /// <summary>
        /// Nothing on a link is offered as a distinction here. The note/project keys are built by
        /// the header services instead.
        /// </summary>
        public IList<string> GetDistinction(NoteToProject entity)
        {
            return new List<string>();
        }
    }
}
