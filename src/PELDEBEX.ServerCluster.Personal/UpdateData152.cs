/*
 * Renumbers the ReferenceId column in the five tables App_Task_AddPersonalRef_1 through _5, giving
 * rows sequential integers in order of _Creation. Run calls one private method per table, and each
 * one follows the same pattern: it queries the Ids through the Access, reads them into a list of
 * Document, then issues one parameterized update per Id. The methods differ only in table and
 * counter offset, so each table's first row gets 1, 5, 2, 2 and 7 respectively.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using PELDEBEX.ServerCluster.Database;
using Newtonsoft.Json;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData152 : IUpdateData
    {

        /// <summary>
        /// Holds only the row Id, so the reader can be read to the end and closed before any update
        /// runs.
        /// </summary>
        private class Document
        {
            public Guid Id { get; set; }
        }

        public void Run(Access access)
        {
            // Each call works on a different table and keeps no state between calls; they share
            // only the Access, whose query result each one reads right after issuing it.
            AssignReferenceId(access);
            AssignReferenceId2(access);
            AssignReferenceId3(access);
            AssignReferenceId4(access);
            AssignReferenceId5(access);
        }

        /// <summary>
        /// Persona: Referencias personales
        /// </summary>
        private void AssignReferenceId(Access e)
        {
            // Ordering by _Creation decides which row gets which number, with the oldest row
            // getting the lowest ReferenceId.
            var query = $"select Id from App_Task_AddPersonalRef_1 order by _Creation";
            e.Query(query);
            List<Document> documents = new List<Document>();
            // The reader comes from the connection after e.Query and is disposed at the end of the
            // block, so every Id is in memory before the first update.
            using (var rs = e.Connection.ADOReader)
            {
                while (rs.Read())
                {
                    Document d = new Document()
                    {
                        Id = (Guid)rs[0]
                    };
                    documents.Add(d);
                }
            }
            // The counter is incremented before use, so with three rows the values written are 1,
            // 2 and 3; an empty table writes nothing.
            int i = 0;
            foreach (var doc in documents)
            {
                i++;
                query = $"update App_Task_AddPersonalRef_1 set ReferenceId = @value where Id = @id";
                Parameters param = new Parameters();
                param.Add("value", i);
                param.Add("id", doc.Id);
                // One command runs per row, with the number and Id passed as parameters rather
                // than written into the SQL text.
                e.ExecuteCommand(query, param);
            }
        }

        /// <summary>
        /// Persona: Idiomas
        /// </summary>
        private void AssignReferenceId2(Access e)
        {
            var query = $"select Id from App_Task_AddPersonalRef_2 order by _Creation";
            e.Query(query);
            List<Document> documents = new List<Document>();
            using (var rs = e.Connection.ADOReader)
            {
                while (rs.Read())
                {
                    Document d = new Document()
                    {
                        Id = (Guid)rs[0]
                    };
                    documents.Add(d);
                }
            }
            // Starting at 4 makes the first row 5, the next 6, and so on.
            int i = 4;
            foreach (var doc in documents)
            {
                i++;
                query = $"update App_Task_AddPersonalRef_2 set ReferenceId = @value where Id = @id";
                Parameters param = new Parameters();
                param.Add("value", i);
                param.Add("id", doc.Id);
                e.ExecuteCommand(query, param);
            }
        }

        /// <summary>
        /// Persona: Familiares
        /// </summary>
        private void AssignReferenceId3(Access e)
        {
            var query = $"select Id from App_Task_AddPersonalRef_3 order by _Creation";
            e.Query(query);
            List<Document> documents = new List<Document>();
            using (var rs = e.Connection.ADOReader)
            {
                while (rs.Read())
                {
                    Document d = new Document()
                    {
                        Id = (Guid)rs[0]
                    };
                    documents.Add(d);
                }
            }
            // Starting at 1, the first row gets 2 and the rest follow on from 3.
            int i = 1;
            foreach (var doc in documents)
            {
                i++;
                query = $"update App_Task_AddPersonalRef_3 set ReferenceId = @value where Id = @id";
                Parameters param = new Parameters();
                param.Add("value", i);
                param.Add("id", doc.Id);
                e.ExecuteCommand(query, param);
            }
        }

        /// <summary>
        /// Persona: Educacion y certificados
        /// </summary>
        private void AssignReferenceId4(Access e)
        {
            var query = $"select Id from App_Task_AddPersonalRef_4 order by _Creation";
            e.Query(query);
            List<Document> documents = new List<Document>();
            using (var rs = e.Connection.ADOReader)
            {
                while (rs.Read())
                {
                    Document d = new Document()
                    {
                        Id = (Guid)rs[0]
                    };
                    documents.Add(d);
                }
            }
            // Same offset as the previous table: two rows get 2 and 3.
            int i = 1;
            foreach (var doc in documents)
            {
                i++;
                query = $"update App_Task_AddPersonalRef_4 set ReferenceId = @value where Id = @id";
                Parameters param = new Parameters();
                param.Add("value", i);
                param.Add("id", doc.Id);
                e.ExecuteCommand(query, param);
            }
        }

        /// <summary>
        /// Numbers App_Task_AddPersonalRef_5 rows by creation order, like the other four methods.
        /// </summary>
        private void AssignReferenceId5(Access e)
        {
            var query = $"select Id from App_Task_AddPersonalRef_5 order by _Creation";
            e.Query(query);
            List<Document> documents = new List<Document>();
            using (var rs = e.Connection.ADOReader)
            {
                while (rs.Read())
                {
                    Document d = new Document()
                    {
                        Id = (Guid)rs[0]
                    };
                    documents.Add(d);
                }
            }
            // Starting at 6, the first row gets 7, and with two rows the values are 7 and 8.
            int i = 6;
            foreach (var doc in documents)
            {
                i++;
                query = $"update App_Task_AddPersonalRef_5 set ReferenceId = @value where Id = @id";
                Parameters param = new Parameters();
                param.Add("value", i);
                param.Add("id", doc.Id);
                e.ExecuteCommand(query, param);
            }
        }

    }
}
