/*
 * Exposes JalneLix ItemRelations for calendar-to-contact links to the sync engine, forwarding get,
 * save and delete by Guid to the item relation service. It holds no state of its own beyond that
 * service.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    // JalneLixのCalendar_x_Contactを取得するクラス
    public class WordPressSyncJalneLixCalendarToContactService : IWordPressSyncJalneLixCalendarToContactService
    {
        //  インスタンス変数
        private readonly IItemRelationService _itemRelationService;

        //  コンストラクタ
        public WordPressSyncJalneLixCalendarToContactService(IItemRelationService itemRelationService)
        {
            this._itemRelationService = itemRelationService;
        }
        /// <summary>
        /// Needs no setup, and the SyncConfig is ignored.
        /// </summary>
        public void Initialize(SyncConfig syncConfig)
        {
        }

        #region Implement ISyncEntityService

        public ItemRelation Get(Guid id)
        {
            return _itemRelationService.Get(id);
        }

        /// <summary>
        /// Save passes the entity straight through and hands back whatever the item relation
        /// service returns.
        /// </summary>
        public ItemRelation Save(ItemRelation jalneLixEntity)
        {
            return _itemRelationService.Save(jalneLixEntity);
        }

        /// <summary>
        /// Returns the entity unchanged without calling the item relation service.
        /// </summary>
        public ItemRelation Update(ItemRelation entity)
        {
            return entity;
        }

        public void Delete(Guid id)
        {
            _itemRelationService.Delete(id);
        }

        public System.Collections.Generic.IList<string> GetDistinction(ItemRelation entity)
        {
            // Returns no distinction keys for JalneLix relations.
            return new System.Collections.Generic.List<string>();
        }
        #endregion
    }
}
