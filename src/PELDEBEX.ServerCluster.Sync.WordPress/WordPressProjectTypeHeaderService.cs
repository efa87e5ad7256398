/*
 * Supplies WordPress-side project type headers to the sync layer, loaded either by an id list or
 * by a last-sync time through the JalneLix WordPress project type service. Headers are compared by
 * name only.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProjectTypeHeaderService : WordPressEntityHeaderService<WordPressProjectTypeSyncHeader>,
        IWordPressProjectTypeHeaderService
    {
        private readonly IJalneLixWordPressProjectTypeService _jalneLixWordPressProjectTypeService;

        public WordPressProjectTypeHeaderService(
            IJalneLixWordPressProjectTypeService jalneLixWordPressProjectTypeService)
        {
            _jalneLixWordPressProjectTypeService = jalneLixWordPressProjectTypeService;
        }

        #region 抽象类实现

        public override IDictionary<long, WordPressProjectTypeSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressProjectTypeService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Two headers with the same Name give equal lists, whatever their other fields hold.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressProjectTypeSyncHeader entityHeader)
        {
            return new List<string> {entityHeader.Name};
        }

        public override IDictionary<long, WordPressProjectTypeSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressProjectTypeService.LoadAllHeader(lastSync);
        }

        #endregion
    }
}
