/*
 * Removes duplicate StatusNew rows. It loads every row that is linked to an InfoDocumentFlow
 * record and groups the rows by owner document. Within each owner it groups them first by
 * InfoDocumentFloID, then groups the rows not yet marked by ExternalID. In each group, rows with
 * no HeaderPairState are marked, and of the rest only the one with the latest StatusCreateDate is
 * kept. The marked IDs from all owners are then deleted with IN-list DELETE statements, one per
 * batch produced by Split(500).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    /// <remarks>
    /// Удаляет дублирующиеся заголовки
    /// </remarks>
    public class UpdateData173 : IUpdateData
    {
        public void Run(Database.Access access)
        {
            DeleteDouble(access);
        }

        private void DeleteDouble(Access access)
        {
            // Each proxy carries one StatusNew row, and grouping by OwnerId means duplicates are
            // only sought among statuses of the same owner document.
            IList<HeaderStatusProxy> headers = GetAllExternalIds(access);
            IDictionary<Guid, IList<HeaderStatusProxy>> jalneLixGroup = new Dictionary<Guid, IList<HeaderStatusProxy>>();
            foreach (HeaderStatusProxy proxy in headers)
            {
                IList<HeaderStatusProxy> proxies;
                if (!jalneLixGroup.TryGetValue(proxy.OwnerId, out proxies))
                {
                    proxies = new List<HeaderStatusProxy>();
                    jalneLixGroup[proxy.OwnerId] = proxies;
                }
                proxies.Add(proxy);
            }
            // Each row belongs to exactly one owner group, and GetDoubleGuids returns only IDs
            // from its own group, so IDs from different owners cannot repeat in this list.
            IList<Guid> GuidsForDelete = new List<Guid>();
            foreach (KeyValuePair<Guid, IList<HeaderStatusProxy>> keyValuePair in jalneLixGroup)
            {
                IList<HeaderStatusProxy> proxies = keyValuePair.Value;
                foreach (Guid value in GetDoubleGuids(proxies))
                {
                    GuidsForDelete.Add(value);
                }
            }

            foreach (IList<Guid> oneHundredGuids in GuidsForDelete.Split(500))
            {
                // Skipping an empty batch matters: with no GUIDs the builder stays empty,
                // ToString(0, -2) would throw and the IN list would be empty.
                if (oneHundredGuids.Count == 0)
                    continue;

                StringBuilder sb = new StringBuilder();
                foreach (Guid guid in oneHundredGuids)
                {
                    sb.Append(string.Format("'{0}', ", guid));
                }
                // Cutting the last two characters drops the trailing ", " left by the loop; for
                // example, two GUIDs a and b give IN ('a', 'b').
                string sql = @"DELETE FROM StatusNew WHERE StatusNew.Id IN (" + sb.ToString(0, sb.Length - 2) + @")";
                access.ExecuteCommand(sql);
            }
        }

        private ISet<Guid> GetDoubleGuids(IList<HeaderStatusProxy> proxies)
        {
            // This is the first pass: it groups this owner's rows by a non-empty JalneLixId, and
            // rows with null or Guid.Empty are left to the ExternalId pass.
            IDictionary<Guid, IList<HeaderStatusProxy>> isGroup = new Dictionary<Guid, IList<HeaderStatusProxy>>();
            foreach (HeaderStatusProxy proxy in proxies)
            {
                if (proxy.JalneLixId != null && proxy.JalneLixId.Value != Guid.Empty)
                {
                    if (isGroup.TryGetValue(proxy.JalneLixId.Value, out IList<HeaderStatusProxy> proxies2))
                    { }
                    else
                    {
                        proxies2 = new List<HeaderStatusProxy>();
                        isGroup[proxy.JalneLixId.Value] = proxies2;
                    }

                    proxies2.Add(proxy);
                }
            }
            ISet<Guid> retur = new HashSet<Guid>();
            foreach (KeyValuePair<Guid, IList<HeaderStatusProxy>> kv in isGroup)
            {
                IList<HeaderStatusProxy> proxies3 = kv.Value;
                foreach (Guid guid in GetDoubleGuidsInternal(proxies3))
                {
                    retur.Add(guid);
                }
            }

            // The rows that survived the first pass and the rows that had no JalneLixId go into
            // the ExternalId pass, so a survivor can still be removed there if it shares an
            // ExternalId with another row.
            IList<HeaderStatusProxy> nullProxies = new List<HeaderStatusProxy>();
            foreach (HeaderStatusProxy proxy in proxies)
            {
                if (!retur.Contains(proxy.Id))
                {
                    nullProxies.Add(proxy);
                }
            }

            IDictionary<string, IList<HeaderStatusProxy>> ExternalIdGroups = new Dictionary<string, IList<HeaderStatusProxy>>();
            foreach (HeaderStatusProxy proxy in nullProxies)
            {
                // A null, empty or whitespace ExternalId is not grouped, so such rows are never
                // compared in this pass.
                if (!string.IsNullOrWhiteSpace(proxy.ExternalId))
                {
                    if (!ExternalIdGroups.TryGetValue(proxy.ExternalId, out IList<HeaderStatusProxy> externalProxies))
                    {
                        externalProxies = new List<HeaderStatusProxy>();
                        ExternalIdGroups[proxy.ExternalId] = externalProxies;
                    }

                    externalProxies.Add(proxy);
                }
            }

            foreach (KeyValuePair<string, IList<HeaderStatusProxy>> keyValuePair in ExternalIdGroups)
            {
                IList<HeaderStatusProxy> proxies2 = keyValuePair.Value;
                foreach (Guid guid in GetDoubleGuidsInternal(proxies2))
                {
                    retur.Add(guid);
                }
            }


            return retur;
        }

        private IList<Guid> GetDoubleGuidsInternal(IList<HeaderStatusProxy> proxies)
        {
            // The method works on a copy, so the removals below do not change the caller's group
            // list.
            List<HeaderStatusProxy> _proxies = proxies.ToList();
            if (_proxies.Count == 0 || _proxies.Count == 1)
            {
                return new List<Guid>();
            }

            IList<Guid> returna = new List<Guid>();
            // The loop enumerates a second copy because _proxies is modified inside it.
            foreach (HeaderStatusProxy proxy in _proxies.ToList())
            {
                // Any row without a HeaderPairState is marked even when it is the newest, so if
                // every row lacks one, all of them are returned and none is kept.
                if (proxy.HeaderPairState == null)
                {
                    returna.Add(proxy.Id);
                    _proxies.Remove(proxy);
                }
            }

            // If one row is left, it is kept; if several are left, the newest by StatusCreateDate
            // stays and the rest are marked. For example, with A (no state) and B and C (with
            // states, C newer), A and then B are returned and C survives.
            if (_proxies.Count > 1)
            {
                var d = _proxies.Max(x => x.GetDate());
                // On a tie for the latest date, the first such row in list order is the one kept.
                HeaderStatusProxy headerStatusProxy = _proxies.First(x => x.GetDate() == d);
                foreach (HeaderStatusProxy proxy in _proxies)
                {
                    if (proxy.Id != headerStatusProxy.Id)
                    {
                        returna.Add(proxy.Id);
                    }
                }
            }
       
            return returna;
        }

        private IList<HeaderStatusProxy> GetAllExternalIds(Access access)
        {
            // The WHERE clause drops rows whose owner has no matching InfoDocumentFlow row, so
            // only linked statuses are considered.
            string sql = @"SELECT StatusNew.[ID], [OwnerDocumentID], [InfoDocumentFloID], [ExternalID], [HeaderPairState], [StatusCreateDate] FROM [StatusNew] LEFT JOIN InfoDocumentFlow ON OwnerDocumentID = InfoDocumentFlow.ID WHERE InfoDocumentFloID IS NOT NULL";
            access.Query(sql, null, 300);
            IList<HeaderStatusProxy> retur = new List<HeaderStatusProxy>();
            using (IDataReader reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    HeaderStatusProxy headerStatusProxy = new HeaderStatusProxy();
                    // ID, OwnerDocumentID and StatusCreateDate are cast directly, so a DBNull in
                    // any of them throws; ExternalID and HeaderPairState use "as string", which
                    // turns DBNull into null.
                    headerStatusProxy.Id = (Guid)reader["ID"];
                    headerStatusProxy.OwnerId = (Guid)reader["OwnerDocumentID"];
                    headerStatusProxy.JalneLixId = reader["InfoDocumentFloID"] == DBNull.Value ? null : (Guid?)reader["InfoDocumentFloID"];
                    headerStatusProxy.ExternalId = reader["ExternalID"] as string;
                    headerStatusProxy.HeaderPairState = reader["HeaderPairState"] as string;
                    headerStatusProxy.SetDate((DateTime)reader["StatusCreateDate"]);
                    retur.Add(headerStatusProxy);
                }
            }

            return retur;
        }

        /// <summary>
        /// Holds one StatusNew row in memory, and its creation date is reached only through GetDate
        /// and SetDate.
        /// </summary>
        private class HeaderStatusProxy
        {
            public Guid Id { get; set; }
            public Guid OwnerId { get; set; }
            public Guid? JalneLixId { get; set; }
            public string ExternalId { get; set; }

            public string HeaderPairState { get; set; }

            public DateTime GetDate()
            {
                return Date;
            }

            public void SetDate(DateTime date)
            {
                this.Date = date;
            }

            private DateTime Date;
        }
    }
}
