/*
 * Supplies local tax sync headers for WordPress tax sync by passing each request to
 * ITaxSyncHeaderService, keyed by Guid. Headers come back either as all of them since lastSync or
 * as those for a given id list, and each header is told apart by its Name alone.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixTaxHeaderService : WordPressSyncJalneLixEntityHeaderService<TaxSyncHeader>, IWordPressSyncJalneLixTaxHeaderService
    {
        private readonly ITaxSyncHeaderService _taxSyncHeaderService;

        public WordPressSyncJalneLixTaxHeaderService(ITaxSyncHeaderService taxSyncHeaderService)
        {
            _taxSyncHeaderService = taxSyncHeaderService;
        }

        public override IList<string> GetDistinctions(TaxSyncHeader entityHeader)
        {
            // Returns a list of exactly one entry, the Name; a null Name still gives a one-entry
            // list holding null.
            return new List<string>
            {
                entityHeader.Name,
            };
        }



        /// <summary>
        /// 载入全部
        /// </summary>
        /// <param name="userId">用户id</param>
        /// <param name="lastSync">上次同步时间</param>
        /// <returns></returns>
        public override IDictionary<Guid, TaxSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            // userId does not reach the query, so the same lastSync returns the same headers for
            // any user.
            return _taxSyncHeaderService.LoadAll(lastSync);
        }

        /// <summary>
        /// 根据idList获取sync header 列表
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="idList"></param>
        /// <returns></returns>
        public override IDictionary<Guid, TaxSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return _taxSyncHeaderService.LoadAll(idList);
        }
    }

}
