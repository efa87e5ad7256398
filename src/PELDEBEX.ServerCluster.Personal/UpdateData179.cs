/*
 * Reads from DemonResultLoad the first enabled load item that starts with "XLS" and, when one is
 * found, resets four cache tables in a fixed order, then deletes a summary spreadsheet file. For
 * each table, ResetCache drops two named indexes if present, optionally adds columns, drops
 * CachedItem and renames CachedItemO1 to CachedItem, and stores the found load item in that
 * table's DemonResultLoad row. It then recreates the nonclustered index, makes CachedItem1 to
 * CachedItem3 nullable and rebuilds the index with fresh statistics. Every table gets the same
 * found value; when none is found, no table or file is touched.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData179 : IUpdateData
    {
        /// <summary>
        /// Static logger shared by all instances; only DeleteFiles writes to it.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        public void Run(Access access)
        {
            // 清除 DemonItemXlsCache
            string tableType = this.FindTableType(access);
            // A null or blank result means no enabled row starts with "XLS"; returning here skips
            // every table reset and the file deletion.
            if (string.IsNullOrWhiteSpace(tableType))
            {
                return;
            }
            // Each list holds the column definitions for one ADD clause; DemonDataRuleXBCache
            // passes an empty list, so its add, drop and rename batch is skipped while the index
            // and nullability steps still run.
            this.ResetCache(access, "DemonItemXlsCache", new List<string>
            {
                "[CachedItem] [nvarchar](max) NULL"
            }, tableType);

            // 清除 DemonItemXlsWCache
            this.ResetCache(access, "DemonItemXlsWCache", new List<string>
            {
                "[CachedItemW] [nvarchar](max) NULL",
                "[CachedItemWBackup] [nvarchar](max) NULL"
            }, tableType);

            // 清除 DemonRegionRuleDatasCache
            this.ResetCache(access, "DemonRegionRuleDatasCache", new List<string>
            {
                "[CachedItemRule] [nvarchar](max) NULL"
            }, tableType);

            // 清除 DemonDataRuleXBCache
            this.ResetCache(access, "DemonDataRuleXBCache", new List<string>(),
                tableType);

            // 刪除檔案
            this.DeleteFiles();
        }

        private void DeleteFiles()
        {
            try
            {
                // File.Delete does nothing for a missing file but throws for a missing directory
                // or a locked file; such errors are logged and swallowed so the step still ends
                // normally.
                System.IO.File.Delete(@"/.data/Demon.Release.Result/AutoSummary_Demon.xls");
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Fail to delete AutoSummary_Demon.xls.");
            }
        }

        private string FindTableType(Access e)
        {
            string commandSql = @"
SELECT [CachedLoadItem]
FROM [DemonResultLoad]
WHERE [Enable]=1";
            // Query leaves its rows on e.Connection.ADOReader, which the using block reads and
            // disposes, also on the early return.
            e.Query(commandSql, null, 300);

            using (var reader = e.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var json = (string)reader["CachedLoadItem"];
                    // The first matching row wins, in whatever order the server returns rows,
                    // since the query has no ORDER BY.
                    if (json.StartsWith("XLS"))
                    {
                        return json;
                    }
                }
            }
            return null;
        }

        private void ResetCache(Access e, string tableName, IList<string> alterColumnStrings, string tableType)
        {
            // 刪除 Index。
            string commandSql = $@"
IF EXISTS(SELECT * FROM sys.indexes WHERE name = 'IX_{tableName}_1')
    DROP INDEX [IX_{tableName}_1] ON [dbo].[{tableName}]";
            // The IF EXISTS guard lets the drop pass when the index is absent, for example on a
            // table that never had it.
            e.ExecuteCommand(commandSql);

            // 刪除 ColumnStore Index。
            commandSql = $@"
IF EXISTS(SELECT * FROM sys.indexes WHERE name = '_dta_index_{tableName}_15_1073162545__K2_K1')
    DROP INDEX [_dta_index_{tableName}_15_1073162545__K2_K1] ON [dbo].[{tableName}] WITH ( ONLINE = OFF )";
            e.ExecuteCommand(commandSql);

            // 修改欄位資料型態。
            if (alterColumnStrings.Count > 0)
            {
                var sqlSentence = new StringBuilder();
                foreach (var item in alterColumnStrings)
                {
                    // Joins the column definitions of the one ADD clause with commas; for example,
                    // two items give "a" + newline + "," + newline + "b".
                    if (sqlSentence.Length > 0)
                    {
                        sqlSentence.AppendLine();
                        sqlSentence.Append(",");
                        sqlSentence.AppendLine();
                    }
                    sqlSentence.Append(item);
                }
                // {0} is the table name in all three statements; for DemonItemXlsWCache the ADD
                // clause holds both CachedItemW columns joined as above.
                commandSql = string.Format(
                    "ALTER TABLE [dbo].[{0}] ADD {1}\r\nALTER TABLE [dbo].[{0}] DROP COLUMN [CachedItem]\r\nEXEC sp_rename '{0}.CachedItemO1', 'CachedItem', 'COLUMN'",
                    tableName, sqlSentence);
                e.ExecuteCommand(commandSql);
            }

            // 更新快取載入項目。
            commandSql = $@"UPDATE [dbo].[DemonResultLoad] SET [CachedLoadItem] = @CachedLoadItem, [LoadCheckDateTime] = GETDATE() WHERE [TableName] = '{tableName}'";
            // The load item is bound as a parameter while the table name is inlined; if no
            // DemonResultLoad row has this TableName, no row changes.
            var param = new Parameters();
            param.Add("CachedLoadItem", tableType);
            e.ExecuteCommand(commandSql, param, 30);

            // 設定 Index。
            commandSql = $@"
CREATE NONCLUSTERED INDEX [IX_{tableName}_1] ON [dbo].[{tableName}]
(
  [TableName] ASC,
  [Identifier] ASC
)
INCLUDE ( 	[CachedItem1],
  [CachedItem2],
  [CachedItem3]) WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]
";
            // The CREATE has no existence guard, so it relies on the guarded drop at the start of
            // this method having removed an index of the same name.
            e.ExecuteCommand(commandSql);

            // 設欄位定為 Allow Nulls
            commandSql = $@"
ALTER TABLE [dbo].[{tableName}] ALTER COLUMN [CachedItem1] [nvarchar](max) NULL
ALTER TABLE [dbo].[{tableName}] ALTER COLUMN [CachedItem2] [nvarchar](max) NULL
ALTER TABLE [dbo].[{tableName}] ALTER COLUMN [CachedItem3] [nvarchar](max) NULL";
            e.ExecuteCommand(commandSql, null, 300);

            // 重建 Index。
            commandSql = $@"
ALTER INDEX [IX_{tableName}_1] ON [dbo].[{tableName}] REBUILD
UPDATE STATISTICS [dbo].[{tableName}]";
            // Runs last, after the nullability change, so the rebuilt index and statistics reflect
            // the final column definitions.
            e.ExecuteCommand(commandSql, null, 300);
        }
    }
}
