/*
 * Adapts the note service to the generic WordPress sync entity service by handing it to the base,
 * where all behaviour lives.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <inheritdoc cref="IWordPressSyncJalneLixNoteService"/>
    public class WordPressSyncJalneLixNoteService : WordPressSyncJalneLixEntityService<Note>, IWordPressSyncJalneLixNoteService
    {
        public WordPressSyncJalneLixNoteService(INoteService noteService) : base(noteService)
        {
            //nothing to do here
        }
    }
}
