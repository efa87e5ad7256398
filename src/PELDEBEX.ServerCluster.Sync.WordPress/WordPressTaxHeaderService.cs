/*
 * Loads WordPress-side tax sync headers, keyed by long id, through IJalneLixWordPressTaxService,
 * either those for an id list or all of them since lastSync. Each header is told apart by its
 * Name.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// WordPress Tax Header Service
    /// </summary>
    public class WordPressTaxHeaderService : WordPressEntityHeaderService<WordPressTaxSyncHeader>, IWordPressTaxHeaderService
    {
        private readonly IJalneLixWordPressTaxService _jalneLixWordPressTaxService;

        public WordPressTaxHeaderService(IJalneLixWordPressTaxService jalneLixWordPressTaxService)
        {
            _jalneLixWordPressTaxService = jalneLixWordPressTaxService;
        }

        /// <summary>
        /// 根据idList获取sync header 列表
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        public override IDictionary<long, WordPressTaxSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            // Passes the id list through unchanged and returns whatever LoadAllHeader gives back.
            return _jalneLixWordPressTaxService.LoadAllHeader(idList);
        }

        /// <summary>
        /// 获取输入筛选字段
        /// </summary>
        /// <param name="entityHeader"></param>
        /// <returns></returns>
        public override IList<string> GetDistinctions(WordPressTaxSyncHeader entityHeader)
        {
            // Returns exactly one entry, the Name; a null Name still gives a one-entry list
            // holding null, not an empty list.
            return new List<string>
            {
                entityHeader.Name,
            };
        }

        /// <summary>
        /// 载入全部
        /// </summary>
        /// <param name="lastSync">上次同步时间</param>
        /// <returns></returns>
        public override IDictionary<long, WordPressTaxSyncHeader> LoadAllHeaders(System.DateTime lastSync)
        {
            // Both LoadAllHeaders overloads call LoadAllHeader on the same service and differ only
            // in the argument they pass.
            return _jalneLixWordPressTaxService.LoadAllHeader(lastSync);
        }
    }

}
