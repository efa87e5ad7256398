/*
 * Clears three local working directories, then rewrites stored settings in two tables. Search
 * option rows that contain a quoted column-count marker have that marker removed. Reporting rows
 * of one class type have the marker removed, a raw time column pair collapsed, and two XML custom
 * parameters taken out before each row is written back by id. Both updates read every matching row
 * into a list first and only then send one parameterised UPDATE per row.
 */
using System;
using IO = System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Database;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData113 : IUpdateData
    {        
        /// <summary>
        /// Directory cleanup runs before any database work. Each deletion is guarded by
        /// Directory.Exists, so an absent folder is skipped rather than passed to
        /// Disk.DeleteAllFiles.
        /// </summary>
        public void Run(Access access)
        {
            if (IO.Directory.Exists(@"LocalPath\Setting\DeleteFile"))
                Disk.DeleteAllFiles(@"LocalPath\Setting\DeleteFile", true);

            //Clean viewing directory
            if (IO.Directory.Exists(@"LocalPath\\Viewing"))
                Disk.DeleteAllFiles(@"LocalPath\\Viewing", true);

            //Clean Cache
            if (IO.Directory.Exists(@"LocalPath\Cache"))
                Disk.DeleteAllFiles(@"LocalPath\Cache", true);

            UpdateSearchOption(access);
            UpdateReporting(access);
        }


        private class SearchOptionBase
        {
            public Guid Id { get; set; }
            public string Value { get; set; }
        }


        internal void UpdateSearchOption(Access access)
        {
            string query = @"
SELECT	a.id,
		a.value
FROM	dbo.SearchOption a
WHERE	a.value LIKE '%""NoOfColumns-""%';";
            // The pattern keeps only rows whose value contains the quoted marker, so other rows
            // are never read or rewritten.
            access.Query(query);

            List<SearchOptionBase> searchOptions = new List<SearchOptionBase>();
            // All rows are copied into searchOptions, and the reader is disposed before any UPDATE
            // goes through the same Access. Casting a NULL value to string throws
            // InvalidCastException, so this read expects value to be non-null.
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    SearchOptionBase ev = new SearchOptionBase
                    {
                        Id = (Guid)reader["id"],
                        Value = (string)reader["value"]
                    };
                    searchOptions.Add(ev);
                }
            }
            foreach (var s in searchOptions)
            {
                // Every occurrence is removed, so a,"NoOfColumns-",b becomes a,,b.
                s.Value = s.Value.Replace("\"NoOfColumns-\"", string.Empty);


                query = "UPDATE dbo.SearchOption SET value=@0 WHERE id=@1";
                Parameters parameters = new Parameters();
                parameters.Add("0", s.Value);
                parameters.Add("1", s.Id);
                access.ExecuteCommand(query, parameters);
            }
        }

        private class ReportingBase
        {
            public Guid Id { get; set; }
            public string Options { get; set; }
            public string JoinConfig { get; set; }
        }
        internal void UpdateReporting(Access access)
        {
            string query = $@"
SELECT	a.id,		
		a.options,
		a.joinConfig
FROM	dbo.reporting a
WHERE	a.clsType = '5'
";
            access.Query(query);

            List<ReportingBase> reportingconfigs = new List<ReportingBase>();
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    ReportingBase ev = new ReportingBase
                    {
                        Id = (Guid)reader["id"],
                        Options = (string)reader["options"],
                        JoinConfig = (string)reader["joinConfig"]
                    };
                    reportingconfigs.Add(ev);
                }
            }
            foreach (var s in reportingconfigs)
            {
                // The marker is removed first, then the exact text in_time_raw,out_time_raw, is
                // replaced by a single dash, so x,in_time_raw,out_time_raw,y becomes x,-y. The
                // result must still be well-formed XML, because RemoveFaxOption passes it to
                // XDocument.Parse.
                s.Options = s.Options.Replace("\"NoOfColumns-\"", string.Empty).Replace("in_time_raw,out_time_raw,", "-");
                s.Options = RemoveFaxOption(s.Options);
                // A NULL joinConfig already fails at the string cast while reading, before any row
                // is updated. Malformed XML throws in XDocument.Parse here and stops the loop.
                s.JoinConfig = RemoveClassification(s.JoinConfig);

                query = "UPDATE dbo.reporting SET options=@0, joinConfig=@1 WHERE id=@2";
                Parameters parameters = new Parameters();
                parameters.Add("0", s.Options);
                parameters.Add("1", s.JoinConfig);
                parameters.Add("2", s.Id);
                access.ExecuteCommand(query, parameters);

            }
        }

        /// <summary>
        /// Looks anywhere under the root's SuccessfulCalls child for a CustomParameter whose Value
        /// child text is sort_subquery_by, and removes that element's parent, not the parameter
        /// itself. If the parameter sits directly under SuccessfulCalls, the whole SuccessfulCalls
        /// element goes. SingleOrDefault throws InvalidOperationException when two parameters
        /// match. With no match, the document is only reserialised via ToXml with
        /// DisableFormatting. A null configXml makes XDocument.Parse throw.
        /// </summary>
        internal string RemoveClassification(string configXml)
        {
            XDocument doc = XDocument.Parse(configXml);
            var root = doc.Root;
            if (root != null)
            {
                var successfulCalls = root.Element("SuccessfulCalls");
                if (successfulCalls != null)
                {
                    var classification = successfulCalls.Descendants("CustomParameter").SingleOrDefault(e => (string)e.Element("Value") == "sort_subquery_by");
                    if (classification != null)
                    {
                        var parent = classification.Parent;
                        parent?.Remove();
                    }
                }
            }

            return doc.ToXml(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Works the same way as RemoveClassification but matches disable_listen_fax. It receives
        /// options after the string replacements in UpdateReporting.
        /// </summary>
        internal string RemoveFaxOption(string configXml)
        {
            XDocument doc = XDocument.Parse(configXml);
            var root = doc.Root;
            if (root != null)
            {
                var successfulCalls = root.Element("SuccessfulCalls");
                if (successfulCalls != null)
                {
                    var faxOption = successfulCalls.Descendants("CustomParameter").SingleOrDefault(e => (string)e.Element("Value") == "disable_listen_fax");
                    if (faxOption != null)
                    {
                        var parent = faxOption.Parent;
                        parent?.Remove();
                    }
                }
            }

            return doc.ToXml(SaveOptions.DisableFormatting);
        }
    }
}
