/*
 * Supplies WordPress note sync headers to the generic header service by forwarding both
 * LoadAllHeaders overloads, one by id list and one by last sync time, to the note service.
 * GetDistinctions gives every header an empty list.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <inheritdoc cref="IWordPressNoteHeaderService"/>
    public class WordPressNoteHeaderService : WordPressEntityHeaderService<WordPressNoteSyncHeader>, IWordPressNoteHeaderService
    {
        private readonly IJalneLixWordPressNoteService mJalneLixWordPressNoteService;

        public WordPressNoteHeaderService(IJalneLixWordPressNoteService jalneLixWordPressNoteService)
        {
            mJalneLixWordPressNoteService = jalneLixWordPressNoteService;
        }

        /// <inheritdoc />
        public override IDictionary<long, WordPressNoteSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return mJalneLixWordPressNoteService.LoadAllHeader(idList);
        }

        /// <inheritdoc />
        public override IList<string> GetDistinctions(WordPressNoteSyncHeader entityHeader)
        {
            // A new list is made on each call, so a caller that adds to it affects no other
            // header.
            return new List<string>();
        }

        /// <inheritdoc />
        public override IDictionary<long, WordPressNoteSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return mJalneLixWordPressNoteService.LoadAllHeader(lastSync);
        }
    }
}
