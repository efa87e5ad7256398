/*
 * Converts opportunity metadata to and from WordPress custom fields by passing each direction,
 * together with the optional existing target, to the shared WordPressSyncUtils helpers. The sync
 * config argument is unused, and the class keeps no state and does not override Initialize.
 */
using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <inheritdoc cref="IWordPressSyncOpportunityCustomFieldConvertService"/>
    public class WordPressOpportunityCustomFieldConvertService : SyncEntityConvertService<long, OpportunityMeta, WordPressCustomField>, IWordPressSyncOpportunityCustomFieldConvertService
    {
        /// <inheritdoc />
        public override OpportunityMeta ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressCustomField externalEntity, OpportunityMeta jalneLixEntity = null)
        {
            return WordPressSyncUtils.ConvertWordPressCustomFieldToEntityMeta(externalEntity, jalneLixEntity);
        }

        /// <inheritdoc />
        public override WordPressCustomField ConvertJalneLixToExternal(SyncConfig syncConfig, OpportunityMeta jalneLixEntity, WordPressCustomField externalEntity = null)
        {
            return WordPressSyncUtils.ConvertEntityMetaToWordPressCustomField(jalneLixEntity, externalEntity);
        }
    }
}
