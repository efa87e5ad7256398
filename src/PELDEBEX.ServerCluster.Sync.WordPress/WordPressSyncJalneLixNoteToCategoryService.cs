/*
 * Local-side entity service used by the WordPress note-to-category sync. Get, Save and Delete pass
 * through to INoteToCategoryService. Initialize and Update do nothing, and GetDistinction returns
 * no keys.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;


namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    #region Interface

    public interface IWordPressSyncJalneLixNoteToCategoryService : ISyncEntityService<Guid, NoteToCategory>
    {
    }

    #endregion

    #region Class

    public class WordPressSyncJalneLixNoteToCategoryService : IWordPressSyncJalneLixNoteToCategoryService
    {
        #region Variable

        private readonly INoteToCategoryService _jalneLixEntityService;

        #endregion

        #region Constructor

        public WordPressSyncJalneLixNoteToCategoryService(INoteToCategoryService noteToCategoryService)
        {
            _jalneLixEntityService = noteToCategoryService;
        }

        #endregion


        /// <summary>
        /// No setup is needed; the SyncConfig is ignored.
        /// </summary>
        public void Initialize(SyncConfig syncConfig)
        {
        }

        public NoteToCategory Get(Guid id)
        {
            return _jalneLixEntityService.Get(id);
        }

        public NoteToCategory Save(NoteToCategory jalneLixEntity)
        {
            return _jalneLixEntityService.Save(jalneLixEntity);
        }

        /// <summary>
        /// Returns the entity unchanged without saving it.
        /// </summary>
        public NoteToCategory Update(NoteToCategory jalneLixEntity)
        {
            return jalneLixEntity;
        }

        public void Delete(Guid id)
        {
            _jalneLixEntityService.Delete(id);
        }

        /// <summary>
        /// Returns a new empty list on each call.
        /// </summary>
        public IList<string> GetDistinction(NoteToCategory entity)
        {
            return new List<string>();
        }
    }

    #endregion

}
