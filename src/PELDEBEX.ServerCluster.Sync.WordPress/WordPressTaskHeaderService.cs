/*
 * Loads WordPress-side task sync headers, keyed by long id, from IJalneLixWordPressTaskService,
 * either all of them since lastSync or those for an id list. Task headers carry no distinction
 * fields, while tax headers are told apart by Name.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// WordPress Task Header Service
    /// </summary>
    public class WordPressTaskHeaderService : WordPressEntityHeaderService<WordPressTaskSyncHeader>, IWordPressTaskHeaderService
    {
        private readonly IJalneLixWordPressTaskService _jalneLixWordPressTaskService;

        public WordPressTaskHeaderService(IJalneLixWordPressTaskService jalneLixWordPressTaskService)
        {
            _jalneLixWordPressTaskService = jalneLixWordPressTaskService;
        }



        /// <summary>
        /// 查询全部头部数据，用以判定出全部新增数据
        /// </summary>
        /// <returns></returns>
        public override IDictionary<long, WordPressTaskSyncHeader> LoadAllHeaders(System.DateTime lastSync)
        {
            return _jalneLixWordPressTaskService.LoadAllHeader(lastSync);
        }

        public override IDictionary<long, WordPressTaskSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressTaskService.LoadAllHeader(idList);
        }

        /// <summary>
        /// 查询实体 关键识别字段集
        /// </summary>
        /// <returns></returns>
        public override IList<string> GetDistinctions(WordPressTaskSyncHeader entityHeader)
        {
            // A new empty list on every call: no field of a task header is offered to tell one
            // header from another.
            return new List<string> { };
        }
    }
}
