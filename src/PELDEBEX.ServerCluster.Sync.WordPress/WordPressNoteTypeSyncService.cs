/*
 * Wires the generic SyncService for note types keyed by Int64. It hands the base the note type
 * converter, the JalneLix note type service, the WordPress note type service and the WordPress
 * sync header service, and adds no logic.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressNoteTypeSyncService :
    SyncService<Int64, NoteType, WordPressNoteType>,
    IWordPressNoteTypeSyncService
    {
        public WordPressNoteTypeSyncService(
          IWordPressNoteTypeConvertService syncEntityConvertService,
          IWordPressSyncJalneLixNoteTypeService jalneLixEntityService,
          IWordPressNoteTypeService externalEntityService,
          IWordPressSyncHeaderService wordPressSyncHeaderService)
          : base(
              syncEntityConvertService,
              jalneLixEntityService,
              externalEntityService,
              wordPressSyncHeaderService)
        {
        }
    }
}
