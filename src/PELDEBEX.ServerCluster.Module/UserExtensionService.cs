/*
 * Object service for user extension records that adds a read-only map from extension string to
 * user ids, skipping removed records.
 */
using System;
using PELDEBEX.ServerCluster.Property;
using System.Transactions;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using System.Linq;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
	public class UserExtensionService : ObjectService<UserExtension>, IUserExtensionService
    {
        public UserExtensionService(
            IUserExtensionDao userExtensionDao)
            : base(userExtensionDao)
        {
        }

        /// <summary>
        /// A lookup lets one extension map to several users. Indexing it with an unknown extension
        /// yields an empty sequence rather than throwing.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public ILookup<string, Guid> LoadAllExtensions()
        {
            return m_objectDao.GetQuery().Where(e => !e.IsRemoved).ToLookup(e => e.Extension, e => e.UserId);
        }
    }
}
