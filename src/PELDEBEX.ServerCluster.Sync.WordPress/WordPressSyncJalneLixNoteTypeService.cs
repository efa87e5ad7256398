/*
 * Binds the generic WordPress sync entity service to NoteType, handing it the injected
 * INoteTypeService.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixNoteTypeService : WordPressSyncJalneLixEntityService<NoteType>, IWordPressSyncJalneLixNoteTypeService
    {
        public WordPressSyncJalneLixNoteTypeService(INoteTypeService noteTypeService) : base(noteTypeService)
        {
        }
    }
}
