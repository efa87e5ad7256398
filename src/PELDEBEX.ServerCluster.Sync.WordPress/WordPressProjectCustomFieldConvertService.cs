/*
 * Translates project meta records to and from WordPress custom fields for the sync pipeline, with
 * both directions delegating to WordPressSyncUtils. The SyncConfig argument is accepted by each
 * conversion but not read by either.
 */
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Client.Domain;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Sync.WordPress;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Exceptions;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProjectCustomFieldConvertService : SyncEntityConvertService<long, ProjectMeta, WordPressCustomField>, IWordPressSyncProjectCustomFieldConvertService
    {
        #region Constructors

        public WordPressProjectCustomFieldConvertService()
        {
            
        }
        #endregion

        /// <summary>
        /// When jalneLixEntity is null a new meta is expected from the utility; otherwise the given
        /// one is the target.
        /// </summary>
        public override ProjectMeta ConvertExternalToJalneLix(SyncConfig syncConfig,
            WordPressCustomField externalEntity, ProjectMeta jalneLixEntity = null)
        {
            return WordPressSyncUtils.ConvertWordPressCustomFieldToEntityMeta(externalEntity, jalneLixEntity);
        }
        /// <summary>
        /// Reverse direction: the ProjectMeta is the source and externalEntity, null or not, is
        /// passed straight to the utility, which decides whether to fill it or build a new custom
        /// field.
        /// </summary>
        public override WordPressCustomField ConvertJalneLixToExternal(SyncConfig syncConfig,
            ProjectMeta jalneLixEntity, WordPressCustomField externalEntity = null)
        {
            return WordPressSyncUtils.ConvertEntityMetaToWordPressCustomField(jalneLixEntity, externalEntity);
        }
    }
}
