/*
 * Generic base for services that keep WordPress entities in stored wrappers keyed by their
 * WordPress ExternalId. Subclasses supply EntityToSyncHeader, the projection both LoadAllHeader
 * overloads use to build sync headers keyed by header Id. Reads run in read-only transactions.
 * SaveOrUpdate reloads the stored row by ExternalId and overwrites it only when the incoming copy
 * is newer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using Spring.Transaction;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
	public abstract class JalneLixWordPressObjectService<TJalneLixWordPressEntity, TWordPressEntity, TWordPressEntitySyncHeader> :
		ObjectService<TJalneLixWordPressEntity>, IJalneLixWordPressObjectService<TJalneLixWordPressEntity, TWordPressEntity, TWordPressEntitySyncHeader>
		where TJalneLixWordPressEntity : JalneLixWordPressObject<TWordPressEntity>, new()
		where TWordPressEntity : WordPressEntity
		where TWordPressEntitySyncHeader : SyncHeader<long>
	{

		protected abstract Expression<Func<TJalneLixWordPressEntity, TWordPressEntitySyncHeader>> EntityToSyncHeader();

		protected JalneLixWordPressObjectService(IObjectDao objectDao, IDateTime dateTime) : 
			base(objectDao, dateTime)
		{
		}

		[Transaction(ReadOnly = true)]
		public virtual TWordPressEntity GetWordPressEntity(long id)
		{
			TJalneLixWordPressEntity jalneLixWordPressObject = m_objectDao.GetQuery<TJalneLixWordPressEntity>().
					SingleOrDefault(i => 
						i.ExternalId == id
					);
			// Returns the default (null) when no wrapper has this ExternalId; SingleOrDefault
			// throws if more than one does.
			return jalneLixWordPressObject == null ? default(TWordPressEntity) : jalneLixWordPressObject.Entity;
		}

		[Transaction(ReadOnly = true)]
		public IList<TWordPressEntity> LoadAllWordPressEntities()
		{
			return m_objectDao.GetQuery<TJalneLixWordPressEntity>().Where(i => !i.IsRemoved).Select(i => i.Entity).ToList();
		}

		[Transaction(ReadOnly = true)]
		public IDictionary<long, TWordPressEntitySyncHeader> LoadAllHeader(DateTime lastSync)
		{
			// Unlike LoadAllWordPressEntities, this does not filter IsRemoved, so removed entities
			// modified since lastSync are included. ToDictionary throws on a duplicate header Id.
			return m_objectDao.GetQuery<TJalneLixWordPressEntity>().Where(i => i.ModifiedOn >= lastSync).Select(EntityToSyncHeader()).ToDictionary(i=>i.Id);
		}

		[Transaction(ReadOnly = true)]
		public IDictionary<long, TWordPressEntitySyncHeader> LoadAllHeader(IList<long> entityIds)
		{
			Dictionary<long, TWordPressEntitySyncHeader> result = new Dictionary<long, TWordPressEntitySyncHeader>();
			// Ids are queried in groups from Split(2000) to bound each Contains list. The indexer
			// lets a repeated Id overwrite rather than throw, and Ids with no stored row are
			// simply absent.
			foreach (var tempEntityIds in entityIds.Split(2000))
			{
				foreach (var tempWordPressHeader in m_objectDao.GetQuery<TJalneLixWordPressEntity>().Where(i => tempEntityIds.Contains(i.ExternalId)).Select(EntityToSyncHeader()).ToList())
				{
					result[tempWordPressHeader.Id] = tempWordPressHeader;
				}
			}
			return result;
		}

		[Transaction(IsolationLevel.RepeatableRead)]
		public TJalneLixWordPressEntity SaveOrUpdate(TJalneLixWordPressEntity jalneLixWordPressEntity)
		{
			// Make sure it's in sync with current contents of database
            var tempJalneLixWordPressObject = m_objectDao.GetQuery<TJalneLixWordPressEntity>().SingleOrDefault(i => i.ExternalId == jalneLixWordPressEntity.ExternalId);

            if (tempJalneLixWordPressObject == null)
			{
				return Save(jalneLixWordPressEntity);
			}

			// Only a strictly newer copy is saved; an equal ModifiedOn returns the incoming object
			// unsaved. When it is newer, the stored Id and Version are copied over and the loaded
			// instance is evicted before Update stores the incoming object in its place.
			if (jalneLixWordPressEntity.ModifiedOn > tempJalneLixWordPressObject.ModifiedOn)
			{
                jalneLixWordPressEntity.Id = tempJalneLixWordPressObject.Id;
                jalneLixWordPressEntity.Version = tempJalneLixWordPressObject.Version;
                Evict(tempJalneLixWordPressObject);
				return Update(jalneLixWordPressEntity);
			}
			else
			{
				return jalneLixWordPressEntity;
			}
		}

	}
}
