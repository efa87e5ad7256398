/*
 * Strips a leading "X-" from the OriginalId column in three call-log tables. For each name in the
 * fixed list, Run reads every Id and OriginalId pair. It then issues one UPDATE, keyed by Id, for
 * each row whose value carries the prefix.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PELDEBEX.ServerCluster.Database;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData60 : IUpdateData
    {
        public void Run(Access access)
        {
            var list = new List<String>();
            list.Add("calllog");
            list.Add("calllogbackup");
            list.Add("CallLogProcessTime");
            foreach (string tableName in list)
            {
                var ids = GetAllPrimaryKeys(access, tableName);
                foreach (var id in ids)
                {
                    if(id.Name.StartsWith("X-"))
                        UpdatePrimaryKey(access, tableName, id);
                }
            }
        }

        private void UpdatePrimaryKey(Database.Access access, string tableName, RecordKey id)
        {
            // The table name is placed into the SQL text because it cannot be a parameter; only
            // the names listed in Run reach here.
            string q = String.Format("UPDATE {0} SET OriginalId = @OriginalId WHERE Id = @Id",tableName);
            Parameters p = new Parameters();
            // Drops the two-character prefix, so "X-4711" becomes "4711" and a bare "X-" becomes
            // an empty string.
            var originalId = id.Name.Substring(2);
            var newId = id.Id;
            p.Add("@OriginalId", originalId);
            p.Add("@Id", newId);
            access.ExecuteCommand(q, p);
        }

        private IEnumerable<RecordKey> GetAllPrimaryKeys(Database.Access access, string tableName)
        {
            IList<RecordKey> ids = new List<RecordKey>();
            string q = String.Format("SELECT Id, OriginalId FROM {0}", tableName);
            access.Query(q);
            using (IDataReader r = access.Connection.ADOReader)
            {
                while (r.Read())
                {
                    // Id is parsed from its string form, so it must hold GUID text; a NULL
                    // OriginalId makes the string cast throw.
                    var id = new RecordKey {  Id = new Guid(r["Id"].ToString()), Name = (string) r["OriginalId"]};
                    ids.Add(id);
                }
            }

            return ids;
        }

        #region Nested type: RecordKey

        /// <summary>
        /// Pairs a row's Id with its OriginalId, which is held in Name.
        /// </summary>
        private class RecordKey
        {
            private Guid id;
            private string name;

            public Guid Id
            {
                get { return id; }
                set { id = value; }
            }

            public string Name
            {
                get { return name; }
                set { name = value; }
            }
        }

        #endregion
    }
}
