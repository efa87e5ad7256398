/*
 * Deletes all rows of UsurpPersonalPostsXB, then sets ModifyDate on PersonalGroup and
 * UsurpPersonalPos rows to the latest date found in related data, and finally clears several image
 * directories. FindK runs a fixed series of SELECTs joining PersonalPromoteData or
 * PersonalHumanLand to PersonalHumanLand, and ExtracBlock folds every row into one dictionary that
 * keeps the greatest ModifyDate for each task GUID. MatchUsurpPersonalPostsXBAndUsurpPersonalPos
 * calls FindK with "Group" and then "Post" and turns each entry into one UPDATE statement, sent in
 * groups joined by new lines. A failed delete is only logged, so the later steps still run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData194 : IUpdateData
    {
        /// <summary>
        /// Instance logger, used only by RemoveUsurpPersonalPostsXB.
        /// </summary>
        private readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        public void Run(Access access)
        {
            // 先刪除 UsurpPersonalPostsXB 舊資料。
            this.RemoveUsurpPersonalPostsXB(access);

            // 依關聯資料的最後異動時間，同步更新群組與 UsurpPersonalPos 的異動時間。
            this.MatchUsurpPersonalPostsXBAndUsurpPersonalPos(access);

            // The directory clean-up runs only after both database steps; at Image_Upload the
            // folder root itself is passed rather than an APP_Image subfolder.
            var dir = @"/data/Personal.Web/App_Data/APP_Image";
            {
                if (Directory.Exists(dir))
                {
                    Disk.DeleteAllFiles(dir, true);
                }
            }
            dir = @"/data/Personal.Web/Image_Upload/";
            {
                if (Directory.Exists(dir))
                {
                    Disk.DeleteAllFiles(dir, true);
                }
            }
            dir = @"/data/Personal.Web/App/APP_Image";
            {
                if (Directory.Exists(dir))
                {
                    Disk.DeleteAllFiles(dir, true);
                }
            }
            dir = @"/data/Personal.Web/PK_Mail/Template/Image";
            {
                if (Directory.Exists(dir))
                {
                    Disk.DeleteAllFiles(dir, true);
                }
            }
            dir = @"/data/Personal.Web/PK_Mail/Template/APP_Image";
            {
                if (Directory.Exists(dir))
                {
                    Disk.DeleteAllFiles(dir, true);
                }
            }
           
        }

        private void RemoveUsurpPersonalPostsXB(Access e)
        {
            // The DELETE has no WHERE, so every row goes; any exception is logged and swallowed
            // rather than stopping Run.
            try
            {
                var commandSql = @"
DELETE [UsurpPersonalPostsXB] WITH (ROWLOCK)
";
                e.ExecuteCommand(commandSql);
            }
            catch(Exception ex)
            {
                this.Logger.LogError(ex, "Fail to delete UsurpPersonalPostsXB.");
            }
        }

        private void MatchUsurpPersonalPostsXBAndUsurpPersonalPos(Access e)
        {
            string commandKey;
            IList<string> commandKeys = new List<string>();
            // Every entry carries a date above DateTime.MinValue, as ExtracBlock never stores
            // MinValue; the date and GUID are written into the SQL text, which is why an empty
            // Parameters is passed below.
            foreach (var item in this.FindK(e, "Group"))
            {
                // In the custom format "/" becomes the current culture's date separator, and the
                // GUID is written in its default hyphenated form.
                commandKey = string.Format(@"UPDATE [PersonalGroup] SET [ModifyDate]='{0:yyyy/MM/dd HH:mm:ss}' WHERE [PrivateGUID]='{1}'", item.Value, item.Key);
                commandKeys.Add(commandKey);
            }

            // commandKeys.Split(1000) groups the statements, and each group is joined with new
            // lines and run as one command with a 300 second timeout.
            foreach (var setCommands in commandKeys.Split(1000))
            {
                var commandSql = string.Join(Environment.NewLine, setCommands);
                e.ExecuteCommand(commandSql, new Parameters(), 300);
            }

            // The same steps follow for UsurpPersonalPos keyed by PostTaskGuid, starting only
            // after every group batch has been sent.
            var postItems = this.FindK(e, "Post");
            commandKeys = new List<string>();
            foreach (var item in postItems)
            {
                commandKey = string.Format(@"UPDATE [UsurpPersonalPos] SET [ModifyDate]='{0:yyyy/MM/dd HH:mm:ss}' WHERE [PrivateGUID]='{1}'", item.Value, item.Key);
                commandKeys.Add(commandKey);
            }

            foreach (var setCommands in commandKeys.Split(1000))
            {
                var commandSql = string.Join(Environment.NewLine, setCommands);
                e.ExecuteCommand(commandSql, new Parameters(), 300);
            }
        }

        /// <summary>
        /// groupIdColumn forms the column name {groupIdColumn}TaskGuid, so "Group" reads
        /// GroupTaskGuid and "Post" reads PostTaskGuid; every query filters out NULL values of that
        /// column, which lets ExtracBlock cast it straight to Guid.
        /// </summary>
        private IDictionary<Guid, DateTime> FindK(Access e, string groupIdColumn)
        {
            IDictionary<Guid, DateTime> dr = new Dictionary<Guid, DateTime>();
            // 優惠
            var sqlCommand = $@"SELECT A.[ModifyDate], B.[{groupIdColumn}TaskGuid] FROM [PersonalPromoteData] AS A WITH (ROWLOCK) INNER JOIN [PersonalHumanLand] AS B ON A._RowGUID_=B.[PrivateGUID] WHERE B.[{groupIdColumn}TaskGuid] IS NOT NULL";
            // All queries feed the same dictionary, so a GUID returned by several of them ends
            // with its greatest date across all.
            ExtracBlock(e, sqlCommand, groupIdColumn, dr);

            // 極低開園
            sqlCommand = $@"SELECT A.[ModifyDate], B.[{groupIdColumn}TaskGuid] FROM [PersonalPromoteData] AS A WITH (ROWLOCK) INNER JOIN [PersonalHumanLand] AS B ON A._RowGUID_=B.[PrivateGUID] WHERE B.[TblName]='EachManUrgency' AND B.[{groupIdColumn}TaskGuid] IS NOT NULL";
            ExtracBlock(e, sqlCommand, groupIdColumn, dr);

            // 內銷
            sqlCommand = $@"SELECT A.[ModifyDate], B.[{groupIdColumn}TaskGuid] FROM [PersonalPromoteData] AS A WITH (ROWLOCK) INNER JOIN [PersonalHumanLand] AS B ON A.PrivateGUID=B.[PrivateGUID] WHERE B.[TblName]='EachManUrgency' AND B.[{groupIdColumn}TaskGuid] IS NOT NULL";
            ExtracBlock(e, sqlCommand, groupIdColumn, dr);

            sqlCommand = $@"SELECT A.[ModifyDate], B.[{groupIdColumn}TaskGuid] FROM [PersonalPromoteData] AS A WITH (ROWLOCK) INNER JOIN [PersonalHumanLand] AS B ON A.PrivateGUID=B.[PrivateGUID] WHERE B.[TblName]='EachManOverseas' AND B.[{groupIdColumn}TaskGuid] IS NOT NULL";
            ExtracBlock(e, sqlCommand, groupIdColumn, dr);

            // 共好榜
            sqlCommand = $@"SELECT A.[ModifyDate], B.[{groupIdColumn}TaskGuid] FROM [PersonalHumanLand] AS A WITH (ROWLOCK) INNER JOIN [PersonalHumanLand] AS B ON A.TblGuid=B.[PrivateGUID] WHERE B.[TblName]='EachManGoodIdeaActivity' AND B.[{groupIdColumn}TaskGuid] IS NOT NULL";
            // Here A is PersonalHumanLand itself, linked through its TblGuid to B's PrivateGUID,
            // rather than PersonalPromoteData.
            ExtracBlock(e, sqlCommand, groupIdColumn, dr);

            sqlCommand = $@"SELECT A.[ModifyDate], B.[{groupIdColumn}TaskGuid] FROM [PersonalHumanLand] AS A WITH (ROWLOCK) INNER JOIN [PersonalHumanLand] AS B ON A.TblGuid=B.[PrivateGUID] WHERE B.[TblName]='EachManUrgency' AND B.[{groupIdColumn}TaskGuid] IS NOT NULL";
            ExtracBlock(e, sqlCommand, groupIdColumn, dr);

            sqlCommand = $@"SELECT A.[ModifyDate], B.[{groupIdColumn}TaskGuid] FROM [PersonalHumanLand] AS A WITH (ROWLOCK) INNER JOIN [PersonalHumanLand] AS B ON A.TblGuid=B.[PrivateGUID] WHERE B.[TblName]='EachManOverseas' AND B.[{groupIdColumn}TaskGuid] IS NOT NULL";
            ExtracBlock(e, sqlCommand, groupIdColumn, dr);

            sqlCommand = $@"SELECT A.[ModifyDate], B.[{groupIdColumn}TaskGuid] FROM [PersonalPromoteData] AS A WITH (ROWLOCK) INNER JOIN [PersonalHumanLand] AS B ON A._RowGUID_=B.[PrivateGUID] WHERE B.[TblName]='EachManGoodIdeaActivity' AND B.[{groupIdColumn}TaskGuid] IS NOT NULL";
            ExtracBlock(e, sqlCommand, groupIdColumn, dr);

            // 外銷
            sqlCommand = $@"
SELECT A.[ModifyDate], B.[{groupIdColumn}TaskGuid] FROM [PersonalPromoteData] AS A WITH (ROWLOCK) INNER JOIN [PersonalHumanLand] AS B ON A.PrivateGUID=B.[PrivateGUID] 
LEFT JOIN [EachManUrgency] AS C WITH (ROWLOCK) ON C.TblGuid =A._RowGUID_
WHERE B.[TblName]='EachManOverseas' AND B.[{groupIdColumn}TaskGuid] IS NOT NULL";
            // C contributes no selected column; if several C rows match one A row, the repeated
            // rows carry the same date and cannot change the kept maximum.
            ExtracBlock(e, sqlCommand, groupIdColumn, dr);

            sqlCommand = $@"
SELECT A.[ModifyDate], B.[{groupIdColumn}TaskGuid] FROM [PersonalPromoteData] AS A WITH (ROWLOCK) INNER JOIN [PersonalHumanLand] AS B ON A.PrivateGUID=B.[PrivateGUID] 
LEFT JOIN [EachManOverseas] AS C WITH (ROWLOCK) ON C.TblGuid =A._RowGUID_
WHERE B.[TblName]='EachManUrgency' AND B.[{groupIdColumn}TaskGuid] IS NOT NULL";
            ExtracBlock(e, sqlCommand, groupIdColumn, dr);

            return dr;
        }

        /// <summary>
        /// For one GUID, rows dated 10:00 then 09:00 keep 10:00. A NULL ModifyDate becomes
        /// DateTime.MinValue, which is never greater than the MinValue that TryGetValue yields for
        /// a missing key, so a GUID whose rows are all NULL gets no entry and thus no UPDATE.
        /// </summary>
        private static void ExtracBlock(Access e, string sqlCommant, string groupIdColumn, IDictionary<Guid, DateTime> dr)
        {
            // Query leaves its rows on e.Connection.ADOReader, which the using block reads and
            // disposes before the next query runs.
            e.Query(sqlCommant, null, 300);
            using (var reader = e.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var privateGUID = (Guid)reader[groupIdColumn + "TaskGuid"];
                    var modifyDate = reader["ModifyDate"] == DBNull.Value ? DateTime.MinValue : (DateTime)reader["ModifyDate"];
                    dr.TryGetValue(privateGUID, out DateTime lastchange);
                    if (modifyDate > lastchange)
                    {
                        dr[privateGUID] = modifyDate;
                    }
                }
            }
        }
    }
}
