/*
 * Converts between CompanyMeta and WordPressCustomField in both directions by handing the work to
 * the generic WordPressSyncUtils helpers with CompanyMeta as the type argument.
 */
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Sync.WordPress.Interface;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCompanyCustomFieldConvertService : SyncEntityConvertService<long, CompanyMeta, WordPressCustomField>, IWordPressCompanyCustomFieldConvertService
    {
        /// <summary>
        /// syncConfig is not used; the optional existing jalneLixEntity, null by default, is passed
        /// on to the helper together with the WordPress field.
        /// </summary>
        public override CompanyMeta ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressCustomField externalEntity, CompanyMeta jalneLixEntity = null)
        {
            return WordPressSyncUtils.ConvertWordPressCustomFieldToEntityMeta<CompanyMeta>(externalEntity, jalneLixEntity);
        }

        /// <summary>
        /// Mirror of the method above: the optional existing externalEntity is passed on together
        /// with the source meta.
        /// </summary>
        public override WordPressCustomField ConvertJalneLixToExternal(SyncConfig syncConfig, CompanyMeta jalneLixEntity, WordPressCustomField externalEntity = null)
        {
            return WordPressSyncUtils.ConvertEntityMetaToWordPressCustomField<CompanyMeta>(jalneLixEntity, externalEntity);
        }
    }
}
