/*
 * Stores and queries per-owner pairings that link an internal JalneLixId to an Outlook item
 * identified by store id plus external id, along with folder id, sync times and a pair state.
 * Reads go through LINQ queries on the base service's DAO, each filtered by owner. SaveOrUpdate
 * loads the rows that already match either side of an incoming pair. It then lets ItemMixHelper
 * split the outcome into adds, updates and removes, and applies them through Deal only when at
 * most one change results. Store and folder renames are applied as raw SQL through the typed DAO,
 * and UpdateFolderIds finishes by calling UpdateStoreIds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
	public class OutlookEmailHeaderPairService : ObjectService<OutlookEmailHeaderPair>, IOutlookEmailHeaderPairService
	{
		/// <summary>
		/// The typed DAO is kept beside the base m_objectDao because only it exposes ExecuteSql for
		/// the bulk rename statements; the constructor passes the same instance to the base.
		/// </summary>
		private readonly IOutlookEmailHeaderPairDao m_outlookEmailHeaderPairDao;

		public OutlookEmailHeaderPairService(IOutlookEmailHeaderPairDao outlookEmailHeaderPairDao) : base(outlookEmailHeaderPairDao)
		{
			m_outlookEmailHeaderPairDao = outlookEmailHeaderPairDao;
		}

		[Transaction(ReadOnly = true)]
		public IList<OutlookEmailHeaderPair> LoadAll(Guid ownerId)
		{
			return m_objectDao.GetQuery().Where(m => m.OwnerId == ownerId).ToList();
		}

		[Transaction(ReadOnly = true)]
		public int Count(Guid ownerId)
		{
			return m_objectDao.GetQuery().Count(m => m.OwnerId == ownerId);
		}

		/// <summary>
		///  更新中的有有外部Id变更的情况下可能会出现传入对象与实际对象没有关系。这种情况比较难处理，所以禁止这种情况。
		/// </summary>
		[Transaction(IsolationLevel = IsolationLevel.RepeatableRead)]
		public (IList<OutlookEmailHeaderPair>, IList<Guid>) SaveOrUpdate(OutlookEmailHeaderPair outlookEmailHeaderPair,
			bool isJalneLixRemove,
			bool isExternalRemove)
		{
			// An empty JalneLixId skips the query, so no existing row is matched on that side.
			List<OutlookEmailHeaderPair> oldJalneLixIdList = outlookEmailHeaderPair.JalneLixId != Guid.Empty
				? m_objectDao.GetQuery().Where(m => m.OwnerId == outlookEmailHeaderPair.OwnerId && m.JalneLixId == outlookEmailHeaderPair.JalneLixId).ToList()
				: new List<OutlookEmailHeaderPair>();
			// Rows are fetched by ExternalId alone here; the store is checked when a single match
			// is picked below.
			List<OutlookEmailHeaderPair> oldExternalIdList = outlookEmailHeaderPair.ExternalId != null
				? m_objectDao.GetQuery().Where(m => m.OwnerId == outlookEmailHeaderPair.OwnerId && m.ExternalId == outlookEmailHeaderPair.ExternalId).ToList()
				: new List<OutlookEmailHeaderPair>();

			OutlookEmailHeaderPair oldJalneLixObject = oldJalneLixIdList.FirstOrDefault(m => m.JalneLixId == outlookEmailHeaderPair.JalneLixId);
			// Matching uses OutlookEntryId equality, so the store id must match too. For an
			// incoming pair with StoreId "S1" and ExternalId "E", fetched rows (S2, E) and (S1, E)
			// yield only (S1, E).
			OutlookEmailHeaderPair oldExternalObject = oldExternalIdList.FirstOrDefault(m => ToId(m) == ToId(outlookEmailHeaderPair));

			if (oldJalneLixObject != null)
			{
				Evict(oldJalneLixObject);
			}
			if (oldExternalObject != null)
			{
				Evict(oldExternalObject);
			}

			// ItemMixHelper receives accessors for both ids, the two existing matches, the
			// incoming pair and the two removal flags. Id 1 is JalneLixId, with null mapped to
			// Guid.Empty, and id 2 is the OutlookEntryId from ToId. The triple it returns is read
			// below as new items, items to update and ids to delete.
			var tuple = ItemMixHelper<OutlookEmailHeaderPair, Guid, OutlookEntryId>.GetChangeList(
				new ItemMixHelper<OutlookEmailHeaderPair, Guid, OutlookEntryId>.ItemMixHelperConfig
				{
					GetId1Func = m => m?.JalneLixId ?? Guid.Empty,
					GetId2Func = ToId,
					ClearId1Func = m =>
					{
						// Clearing the JalneLix side also drops its last-sync time and resets the
						// state to New; ClearId2Func does the same for the external id, folder,
						// store and external sync time.
						m.JalneLixId = Guid.Empty;
						m.JalneLixLastSync = null;
						m.HeaderPairState = HeaderPairState.New;
					},
					ClearId2Func = m =>
					{
						m.ExternalId = null;
						m.FolderId = null;
						m.StoreId = null;
						m.ExternalLastSync = null;
						m.HeaderPairState = HeaderPairState.New;
					},
					CreateNewObjFunc = () => new OutlookEmailHeaderPair(),
					RefreshObjFunc = (pair, dbPair) =>
					{
						// Copies each of the eight tracked fields from the incoming pair onto the
						// loaded one and reports whether any of them differed; the record's own id
						// is not copied, so the loaded row keeps its identity.
						var isChanged = false;
						if (dbPair.JalneLixId != pair.JalneLixId)
						{
							dbPair.JalneLixId = pair.JalneLixId;
							isChanged = true;
						}
						if (dbPair.JalneLixLastSync != pair.JalneLixLastSync)
						{
							dbPair.JalneLixLastSync = pair.JalneLixLastSync;
							isChanged = true;
						}
						if (dbPair.ExternalId != pair.ExternalId)
						{
							dbPair.ExternalId = pair.ExternalId;
							isChanged = true;
						}
						if (dbPair.StoreId != pair.StoreId)
						{
							dbPair.StoreId = pair.StoreId;
							isChanged = true;
						}
						if (dbPair.FolderId != pair.FolderId)
						{
							dbPair.FolderId = pair.FolderId;
							isChanged = true;
						}
						if (dbPair.ExternalLastSync != pair.ExternalLastSync)
						{
							dbPair.ExternalLastSync = pair.ExternalLastSync;
							isChanged = true;
						}
						if (dbPair.HeaderPairState != pair.HeaderPairState)
						{
							dbPair.HeaderPairState = pair.HeaderPairState;
							isChanged = true;
						}
						if (dbPair.OwnerId != pair.OwnerId)
						{
							dbPair.OwnerId = pair.OwnerId;
							isChanged = true;
						}

						return isChanged;
					}
				},
				oldJalneLixObject, oldExternalObject,
				outlookEmailHeaderPair,
				isJalneLixRemove, isExternalRemove);

			var newItems = tuple.Item1;
			var updateItems = tuple.Item2;
			var toRemove = tuple.Item3;

			// More than one change means the incoming pair touches rows it is not tied to, which
			// is the case the summary forbids. Both lists come back empty and nothing is written;
			// for example, one add plus one remove counts as 2 and is rejected.
			if (newItems.Count + updateItems.Count + toRemove.Count > 1)
			{
				return (new List<OutlookEmailHeaderPair>(), new List<Guid>());
			}

			// The removed ids are returned separately because Deal's list holds only saved and
			// updated objects.
			return (Deal(newItems, updateItems, toRemove), toRemove);
		}

		[Transaction(ReadOnly = true)]
		public IList<(string storeId, string folderId)> LoadAllDistinctFolderIds(Guid ownerId)
		{
			// Rows missing either id are left out. Duplicates are removed in the query on an
			// anonymous pair, and the conversion to named tuples happens in memory after the first
			// ToList.
			return
				m_objectDao.GetQuery()
					.Where(m => m.OwnerId == ownerId && m.StoreId != null && m.FolderId != null)
					.Select(m => new { m.StoreId, m.FolderId })
					.Distinct()
					.ToList()
					.Select(m => (m.StoreId, m.FolderId))
					.ToList();
		}

		[Transaction(IsolationLevel = IsolationLevel.RepeatableRead)]
		public void UpdateStoreIds(Guid ownerId, IDictionary<string, string> newStoreIdsByOldStoreId)
		{
			if (ownerId == Guid.Empty)
			{
				throw new ArgumentOutOfRangeException("ownerId", "ownerId不能为空");
			}
			foreach (var pair in newStoreIdsByOldStoreId)
			{
				var newStoreId = pair.Value;
				var oldStoreId = pair.Key;
				// Mappings whose key equals their value are skipped. For a real change the delete
				// runs first: it removes rows under the old store whose external id already exists
				// under the new store, so moving the rest cannot duplicate an item there. The
				// update then moves the old store's rows whose folder id also appears under the
				// new store, and other rows keep the old store. Example, old A to new B with rows
				// (A,F1,E1), (B,F1,E1), (A,F1,E2), (A,F9,E3): (A,F1,E1) is deleted, (A,F1,E2)
				// becomes B, and (A,F9,E3) stays.
				if (newStoreId != oldStoreId)
				{
					//delete
					string deleteSql =
						string.Format("delete from OUTLOOK_EMAIL_HEADER_PAIR where OWNER_ID='{0}' and STORE_ID='{1}' and  EXTERNAL_ID in (select EXTERNAL_ID from OUTLOOK_EMAIL_HEADER_PAIR where OWNER_ID='{2}' and STORE_ID='{3}' and FOLDER_ID in (select FOLDER_ID from OUTLOOK_EMAIL_HEADER_PAIR where OWNER_ID='{2}' and STORE_ID='{3}'))"
							, ownerId, EscapeSqlValue(oldStoreId), ownerId, EscapeSqlValue(newStoreId));
					//update
					string updateSql =
						string.Format("update OUTLOOK_EMAIL_HEADER_PAIR set STORE_ID='{0}', _LAST_MODIFY_TIME='{1}' where OWNER_ID='{2}' and STORE_ID='{3}' and FOLDER_ID in (select FOLDER_ID from OUTLOOK_EMAIL_HEADER_PAIR where OWNER_ID='{4}' and STORE_ID='{5}')"
							, EscapeSqlValue(newStoreId), DateTimeUtils.TrimMillSeconds(DateTime.UtcNow), ownerId, EscapeSqlValue(oldStoreId), ownerId, EscapeSqlValue(newStoreId));
					// Escaped values have each single quote doubled; the modification time is the
					// current UTC time passed through DateTimeUtils.TrimMillSeconds.
					m_outlookEmailHeaderPairDao.ExecuteSql(deleteSql);
					m_outlookEmailHeaderPairDao.ExecuteSql(updateSql);
				}
			}
		}

		[Transaction(ReadOnly = true)]
		public IList<OutlookEmailHeaderPair> LoadAllSuccessHeaderPairs(Guid ownerId)
		{
			// Only rows whose state has integer value 1 are returned; the next method returns the
			// other rows, limited to those that carry a non-empty JalneLixId.
			return m_objectDao.GetQuery().Where(m => m.OwnerId == ownerId && ((int)m.HeaderPairState) == 1).ToList();
		}

		public IList<OutlookEmailHeaderPair> LoadAllUnSuccessWithJalneLixIdHeaderPairs(Guid ownerId)
		{
			return m_objectDao.GetQuery().Where(m => m.OwnerId == ownerId && ((int)m.HeaderPairState) != 1 && m.JalneLixId != Guid.Empty).ToList();
		}

		/// <summary>
		/// Value key pairing a store id with an entry id, used as the second id in SaveOrUpdate's
		/// change detection. Two instances are equal when both strings are equal, nulls included.
		/// </summary>
		[Serializable]
		[DataContract]
		public class OutlookEntryId : IEquatable<OutlookEntryId>
		{
			private readonly string m_storeId;
			private readonly string m_entryId;

			public OutlookEntryId(string storeId, string entryId)
			{
				m_storeId = storeId;
				m_entryId = entryId;
			}

			[DataMember]
			public string StoreId
			{
				get { return m_storeId; }
			}

			[DataMember]
			public string EntryId
			{
				get { return m_entryId; }
			}

			public override string ToString()
			{
				return StoreId + "/" + EntryId;
			}

			/// <inheritdoc />
			public bool Equals(OutlookEntryId other)
			{
				if (ReferenceEquals(other, this))
				{
					return true;
				}
				if (other == null)
				{
					return false;
				}
				return StoreId == other.StoreId && EntryId == other.EntryId;
			}

			/// <inheritdoc />
			public override bool Equals(object obj)
			{
				if (ReferenceEquals(obj, this))
				{
					return true;
				}
				if (obj == null)
				{
					return false;
				}
				if (obj.GetType() != GetType())
				{
					return false;
				}
				OutlookEntryId other = (OutlookEntryId)obj;
				return Equals(other);
			}

			/// <summary>
			/// The mixed overloads taking object fall back to Equals(object), which returns false
			/// unless the other side is exactly an OutlookEntryId.
			/// </summary>
			public static bool operator ==(OutlookEntryId obj1, OutlookEntryId obj2)
			{
				if (ReferenceEquals(obj1, obj2))
				{
					return true;
				}
				if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				{
					return false;
				}
				return obj1.Equals(obj2);
			}

			public static bool operator !=(OutlookEntryId obj1, OutlookEntryId obj2)
			{
				return !(obj1 == obj2);
			}

			public static bool operator ==(OutlookEntryId obj1, object obj2)
			{
				if (ReferenceEquals(obj1, obj2))
				{
					return true;
				}
				if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				{
					return false;
				}
				return obj1.Equals(obj2);
			}

			public static bool operator !=(OutlookEntryId obj1, object obj2)
			{
				return !(obj1 == obj2);
			}

			public static bool operator ==(object obj1, OutlookEntryId obj2)
			{
				if (ReferenceEquals(obj1, obj2))
				{
					return true;
				}
				if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
				{
					return false;
				}
				return obj2.Equals(obj1);
			}

			public static bool operator !=(object obj1, OutlookEntryId obj2)
			{
				return !(obj1 == obj2);
			}

			/// <inheritdoc />
			public override int GetHashCode()
			{
				// The store id hash is multiplied by 397 before the XOR with the entry id hash, so
				// the two fields are not combined symmetrically.
				return EquatableUtils.GetObjectHashCode(StoreId) * 397 ^ EquatableUtils.GetObjectHashCode(EntryId);
			}
		}

		/// <summary>
		/// A pair with no ExternalId maps to null even when StoreId is set, while a null StoreId
		/// with an ExternalId still yields a key.
		/// </summary>
		private OutlookEntryId ToId(OutlookEmailHeaderPair outlookEmailHeaderPair)
		{
			if (outlookEmailHeaderPair == null)
			{
				return null;
			}
			if (outlookEmailHeaderPair.ExternalId == null)
			{
				return null;
			}
			return new OutlookEntryId(outlookEmailHeaderPair.StoreId, outlookEmailHeaderPair.ExternalId);
		}

		[Transaction(IsolationLevel = IsolationLevel.RepeatableRead)]
		public void UpdateFolderIds(Guid ownerId, IList<(string oldStoreId, string oldFolderId, string newStoreId, string newFolderId)> changeList)
		{
			// Each tuple's folder rename is applied first, limited to rows under its old store and
			// old folder. The local named externalId holds oldStoreId, and the one named storeId
			// holds oldFolderId.
			foreach (var tuple in changeList)
			{
				var externalId = tuple.oldStoreId;
				var storeId = tuple.oldFolderId;
				var newFolderId = tuple.newFolderId;
				if (newFolderId != storeId)
				{
					string updateSql =
						string.Format("update OUTLOOK_EMAIL_HEADER_PAIR set FOLDER_ID='{0}', _LAST_MODIFY_TIME='{1}' where OWNER_ID='{2}' and STORE_ID='{3}' and FOLDER_ID='{4}'"
							, EscapeSqlValue(newFolderId), DateTimeUtils.TrimMillSeconds(DateTime.UtcNow), ownerId, EscapeSqlValue(externalId), EscapeSqlValue(storeId));
					m_outlookEmailHeaderPairDao.ExecuteSql(updateSql);
				}
			}

			// Store changes are collected after the folder renames, so UpdateStoreIds compares the
			// already renamed folder ids with those under the new store. When several tuples share
			// an old store, the last new store wins.
			var changeStoreIds = new Dictionary<string, string>();
			foreach (var tuple in changeList)
			{
				var oldStoreId = tuple.oldStoreId;
				var newStoreId = tuple.newStoreId;
				if (oldStoreId != newStoreId)
				{
					changeStoreIds[oldStoreId] = newStoreId;
				}
			}
			// An empty ownerId is only rejected inside UpdateStoreIds, after the folder updates
			// above have been issued.
			UpdateStoreIds(ownerId, changeStoreIds);
		}

		private static string EscapeSqlValue(string value)
		{
			// Doubles single quotes so values fit inside the quoted SQL literals; null passes
			// through unchanged.
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Saves the adds, then applies the updates, then deletes by id. The returned list holds
		/// the Save and Update results in that order and does not include the removed ones.
		/// </summary>
		private IList<OutlookEmailHeaderPair> Deal(IList<OutlookEmailHeaderPair> adds, IList<OutlookEmailHeaderPair> updates, IList<Guid> removes)
		{
			IList<OutlookEmailHeaderPair> pairs = new List<OutlookEmailHeaderPair>();
			foreach (var add in adds)
			{
				pairs.Add(Save(add));
			}
			foreach (var update in updates)
			{
				pairs.Add(Update(update));
			}
			foreach (var remove in removes)
			{
				Delete(remove);
			}
			return pairs;
		}
	}
}
