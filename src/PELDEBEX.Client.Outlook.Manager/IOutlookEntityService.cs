/*
 * Generic asynchronous contract to load, get, save, update and delete an Outlook entity type and
 * its header type, each call addressed by agent URL and profile.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PELDEBEX.Client.Outlook.Manager
{
    public interface IOutlookEntityService<TEntity, TEntityHeader>
    {
        /// <summary>
        /// Loads headers modified after the given time across several folders at once, each named
        /// by a profile, store and folder tuple.
        /// </summary>
        Task<IList<TEntityHeader>> LoadAll(string url, IList<(string profile, string storeId, string folderId)> folderIds, DateTime modifiedAfter);

        Task<IList<TEntityHeader>> LoadAll(string url, string profile, string storeId, string folderId, DateTime modifiedAfter);

        Task<TEntity> Get(string url, string profile, string storeId, string entryId);

        Task<TEntity> Save(string url, string profile, string storeId, string folderId, TEntity entity);

        Task<TEntity> Update(string url, string profile, TEntity entity);

        Task Delete(string url, string profile, string storeId, string entryId);
    }
}
