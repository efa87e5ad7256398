using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The sync entity convert service class that converts a WordPress custom field to an jalnelix contact meta object,
    /// as well as the other way around.
    /// </summary>
    public class WordPressContactCustomFieldConvertService : SyncEntityConvertService<long, MetaData.ContactMeta, WordPressCustomField>, IWordPressContactCustomFieldConvertService
    {
        /// <summary>
        /// Conversion is delegated to the shared utility; when jalneLixEntity is null the utility
        /// decides whether a new meta object is built.
        /// </summary>
        public override MetaData.ContactMeta ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressCustomField externalEntity, MetaData.ContactMeta jalneLixEntity = null)
        {
            return WordPressSyncUtils.ConvertWordPressCustomFieldToEntityMeta(externalEntity, jalneLixEntity);
        }

        /// <summary>
        /// Mirrors the conversion above in the other direction, passing any existing WordPress
        /// field through to be updated.
        /// </summary>
        public override WordPressCustomField ConvertJalneLixToExternal(SyncConfig syncConfig, MetaData.ContactMeta jalneLixEntity, WordPressCustomField externalEntity = null)
        {
            return WordPressSyncUtils.ConvertEntityMetaToWordPressCustomField(jalneLixEntity, externalEntity);
        }
    }
}
