/*
 * Supplies sync headers for local note-to-category links. Headers are loaded through the
 * note-to-category sync header service, and each one gets a "{NoteId}_{CategoryId}" distinction
 * key for matching against WordPress-side headers.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;


namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    #region Interface

    public interface IWordPressSyncJalneLixNoteToCategoryHeaderService : ISyncEntityHeaderService<Guid, NoteToCategorySyncHeader>
    {
    }

    #endregion

    #region Class

    public class WordPressSyncJalneLixNoteToCategoryHeaderService : WordPressSyncJalneLixEntityHeaderService<NoteToCategorySyncHeader>, IWordPressSyncJalneLixNoteToCategoryHeaderService
    {
        #region Variable

        private readonly INoteToCategorySyncHeaderService _noteToCategorySyncHeaderService;

        #endregion

        #region Constructor

        public WordPressSyncJalneLixNoteToCategoryHeaderService(INoteToCategorySyncHeaderService noteToCategorySyncHeaderService)
        {
            _noteToCategorySyncHeaderService = noteToCategorySyncHeaderService;
        }

        #endregion

        #region Method

        /// <summary>
        /// Uses the same note-first key shape as WordPressNoteToCategoryHeaderService, which
        /// converts WordPress ids to Guids first. A local link and a WordPress link to the same
        /// note and category therefore yield equal keys.
        /// </summary>
        public override IList<string> GetDistinctions(NoteToCategorySyncHeader jalneLixSyncHeader)
        {
            var distinction = $"{jalneLixSyncHeader.NoteId}_{jalneLixSyncHeader.CategoryId}";

            IList<string> distinctList = new List<string>() { distinction };

            return distinctList;
        }

        #endregion

        #region IWordPressSyncObjectHeaderService

        /// <summary>
        /// Returns headers changed since lastSync, as loaded by the note-to-category sync header
        /// service.
        /// </summary>
        public override IDictionary<Guid, NoteToCategorySyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _noteToCategorySyncHeaderService.LoadAll(lastSync);
        }

        /// <summary>
        /// Loads headers for the given local Guid ids from the same header service.
        /// </summary>
        public override IDictionary<Guid, NoteToCategorySyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return _noteToCategorySyncHeaderService.LoadAll(idList);
        }
        #endregion
    }

    #endregion

}
