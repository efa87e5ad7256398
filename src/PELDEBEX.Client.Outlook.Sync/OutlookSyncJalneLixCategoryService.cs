/*
 * Reads, saves, updates and deletes jalneLix categories for Outlook sync, wrapping each category
 * in an OutlookSyncJalneLixCategory. Reads go to the server's category database, while writes go
 * through the shared client cache. Each write is followed by a fresh read through Get, so callers
 * get back what the server returns for that id.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.Client.Global;
using Shared = PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Global.System_Constant_cs;

namespace PELDEBEX.Client.Outlook.Sync
{
    using Global = PELDEBEX.Client.Global; // the desktop client's, not the Outlook agent's PELDEBEX.Client.Outlook.Global

    public class OutlookSyncJalneLixCategoryService : IOutlookSyncJalneLixCategoryService
    {
        /// <summary>
        /// Keeps no state from the config, so there is nothing to set up.
        /// </summary>
        public void Initialize(SyncConfig syncConfig) { }

        public OutlookSyncJalneLixCategory Get(System.Guid id)
        {
            var jalneLixCategory = new OutlookSyncJalneLixCategory
            {
                Entity = ServerProvider.Server.CategoryDB.Read(id)
            };

            return jalneLixCategory;
        }

        public OutlookSyncJalneLixCategory Save(OutlookSyncJalneLixCategory entity)
        {
            // Insert returns the new id, which is then read back so the result carries the stored
            // category.
            var savedId = Shared.CategoryDB.Insert(Resources.CategoryCatalogue, entity.Entity);
            return Get(savedId);
        }

        public OutlookSyncJalneLixCategory Update(OutlookSyncJalneLixCategory entity)
        {
            Shared.CategoryDB.Update(Resources.CategoryCatalogue, entity.Entity);
            return Get(entity.Entity.Category.Id);
        }

        /// <summary>
        /// The checks run in order: the current user must own the category, then it must have no
        /// child categories, and a null child list also fails. Example: a category with two
        /// children throws DeleteCategoryId_Fail and is not deleted.
        /// </summary>
        public void Delete(System.Guid id)
        {
            //if user is own of this category
            if (Shared.CategoryDB.Read(id).Category.OwnerId != Global.Global.LoginUserId)
            {
                throw new System.ApplicationException(string.Format(Resources.OutlookSyncEntity_DeleteFail, id));
            }

            var categories = ServerProvider.Server.CategoryDB.CategoriesFromParentId(id);

            if (categories == null || categories.Count > 0)
            {
                throw new System.ApplicationException(string.Format(Resources.DeleteCategoryId_Fail, id));
            }

            Shared.CategoryDB.Delete(this, id);
        }

        public IList<string> GetDistinction(OutlookSyncJalneLixCategory entity)
        {
            string displayName = entity?.Entity?.Category?.Name;

            var distinctions = new System.Collections.Generic.List<string>();
            if(!string.IsNullOrWhiteSpace(displayName))
            {
                distinctions.Add(displayName);
            }

            return distinctions;
        }
    }
}
