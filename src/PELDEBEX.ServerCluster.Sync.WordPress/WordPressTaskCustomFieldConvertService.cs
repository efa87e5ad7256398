/*
 * Converts between WordPress custom fields and task metadata records for sync, handing each
 * direction to a generic helper in WordPressSyncUtils typed to TaskMeta. Each method may be given
 * an existing target object, or null when none exists yet.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskCustomFieldConvertService : SyncEntityConvertService<long, MetaData.TaskMeta, WordPressCustomField>, IWordPressSyncTaskCustomFieldConvertService
    {
        /// <summary>
        /// The WordPress field is the source; the optional existing TaskMeta is passed through to
        /// the helper with it.
        /// </summary>
        public override MetaData.TaskMeta ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressCustomField externalEntity, MetaData.TaskMeta jalneLixEntity = null)
        {
            return WordPressSyncUtils.ConvertWordPressCustomFieldToEntityMeta<MetaData.TaskMeta>(externalEntity, jalneLixEntity);
        }

        public override WordPressCustomField ConvertJalneLixToExternal(SyncConfig syncConfig, MetaData.TaskMeta jalneLixEntity, WordPressCustomField externalEntity = null)
        {
            return WordPressSyncUtils.ConvertEntityMetaToWordPressCustomField<MetaData.TaskMeta>(jalneLixEntity, externalEntity);
        }
    }
}
