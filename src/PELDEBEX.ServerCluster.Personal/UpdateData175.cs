/*
 * Empties the Stream value inside the JSON stored in the Entity column, first for the Document
 * table and then for the Application table. It writes a row back only when its re-serialized text
 * differs from the stored text. Afterwards it calls Disk.DeleteAllFiles on C:\Exchange\Out.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    /// <summary>
    ///  При выдаче результата находились концофиденциальные данные
    /// </summary>
    public class UpdateData175 : IUpdateData
    {
        public void Run(Database.Access access)
        {
            UpdateData(access, "Document");
            UpdateData(access, "Application");
            DeleteBadExtension();
    
        }

        private void DeleteBadExtension()
        {
            Disk.DeleteAllFiles(@"C:\Exchange\Out", false);
        }

        private void UpdateData(Access access, string table)
        {
            // The table name is concatenated into the SQL, and Run passes only the two fixed
            // names.
            string sql = @"SELECT [ID], [Entity] FROM " + table;
            access.Query(sql, null, 300);
            IList<EntityProxy> entityProxies = new List<EntityProxy>();
            using (IDataReader reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    EntityProxy entityProxy = new EntityProxy();
                    entityProxy.Id = (Guid)reader["ID"];
                    // Rows with a null Entity are skipped and never updated.
                    entityProxy.Entity = reader["Entity"] == DBNull.Value ? null : reader["Entity"] as string;
                    if (entityProxy.Entity != null)
                    {
                        entityProxies.Add(entityProxy);
                    }
                }
            }

            // The updates run over the collected list after the reader has been disposed.
            foreach (EntityProxy entityProxy in entityProxies)
            {
                // Only a top-level Stream key is touched; nested content is kept as deserialized
                // and written back.
                Dictionary<string, object> entityDict = JsonConvert.DeserializeObject<Dictionary<string, object>>(entityProxy.Entity);
                if (entityDict.ContainsKey("Stream"))
                {
                    entityDict["Stream"] = string.Empty;
                    string newEntity = JsonConvert.SerializeObject(entityDict);

                    // The check compares text, so a row whose Stream was already empty is still
                    // updated if its stored JSON differs from the re-serialized form, for example
                    // in spacing.
                    if (entityProxy.Entity != newEntity)
                    {
                        string updateSql = @"UPDATE " + table + @"  SET Entity = @Entity WHERE ID = @ID";
                        Parameters parameters = new Parameters();
                        parameters.Add("@Entity", newEntity);
                        parameters.Add("@ID", entityProxy.Id);
                        access.ExecuteCommand(updateSql, parameters);
                    }

                }
            }
        }

        private class EntityProxy
        {
            public Guid Id { get; set; }

            public string Entity { get; set; }
        }
    }
}
