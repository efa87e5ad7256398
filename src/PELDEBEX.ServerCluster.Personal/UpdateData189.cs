/*
 * Clears two image directories, then copies queue finish dates into PersonalGroup and deletes the
 * GoodIdeaLookerCheckLimit task. FindPostIdAndTblName reads one task row; its post id decides
 * whether the database part runs, and its TblName becomes the alias under which FindItems reads
 * msgFinishedDate. Each queue log row then updates TimeEnd of the PersonalGroup row with the same
 * GUID, and ChangePostRule deletes the task only after all those updates.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData189 : IUpdateData
    {
        public void Run(Access access)
        {
            var dir = @"/data/Personal.Web/App_Data/APP_Image";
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

            var (postId, tblName) = this.FindPostIdAndTblName(access);
            // Without a task row nothing in the database changes; only the directory clean-up
            // above has happened.
            if (string.IsNullOrWhiteSpace(postId))
            {
                return;
            }

            // FindItems returns a filled list after its reader is disposed, so no reader is open
            // while UpdateTimeEnd runs its own commands in this loop.
            foreach (var item in this.FindItems(access, tblName))
            {
                var taskGroupId = item.TaskGroupId;
                var timeEnd = item.TimeEnd;
                this.UpdateTimeEnd(access, taskGroupId, timeEnd);
            }

            this.ChangePostRule(access, postId);
        }

        private void ChangePostRule(Access e, string postId)
        {
            // Deletes every PostFunRegularlyItems row whose TaskName is GoodIdeaLookerCheckLimit.
            var commandSql = @"
DELETE PostFunRegularlyItems
WHERE TaskName = 'GoodIdeaLookerCheckLimit';";
            // 刪除任務。
            var param = new Parameters();
            param.Add("PosPostId", postId);
            e.ExecuteCommand(commandSql, param, 30);
        }

        private void UpdateTimeEnd(Access e, Guid taskGroupId, DateTime timeEnd)
        {
            // SqlDateTime.MinValue is the earliest date SQL Server's datetime type holds; a date
            // that failed to parse in FindItems is DateTime.MinValue, which is below it, so that
            // row is skipped.
            if (timeEnd < SqlDateTime.MinValue.Value)
            {
                return;
            }

            var commandSql = @"
UPDATE
	PersonalGroup
SET
	TimeEnd = @TimeEnd
WHERE
	PrivateGUID = @PrivateGUID";

            var param = new Parameters();
            param.Add("PrivateGUID", taskGroupId);
            param.Add("TimeEnd", timeEnd);
            e.ExecuteCommand(commandSql, param, 30);
        }

        /// <summary>
        /// Returns on the first row read, so only one task row is used; (null, null) comes back
        /// when none matches.
        /// </summary>
        private (string postId, string tblName) FindPostIdAndTblName(Access e)
        {
            var commandSql = @"
-- 8. 任務佇列
SELECT PosPostId, TblName
FROM [Production].[dbo].[PostFunRegularlyItems] WITH (ROWLOCK)
WHERE TaskName = 'GoodIdeaLookerCheckLimit'
-- GoodIdeaLooker > 好主意蒐集者
-- GoodIdeaLookerChecker > 好主意蒐集者獎勵檢查員
-- GoodIdeaLookerBsckupChecker > 好主意蒐集者獎勵檢查員備份
-- GoodIdeaLookerCheckLimit > 好主意蒐集者Meta獎勵門檻檢查員 (主機不可自行復原，需要人工處理，處理完要Reset手動檢查，超過當天計數不可以執行)
-- GoodIdeaOpenDateChecker > 好主意查尋所有資料有效日期，判斷外溢跨表問題
";
            e.Query(commandSql, null, 30);
            using (var reader = e.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var postId = (string)reader["PosPostId"];
                    var tblName = (string)reader["TblName"];
                    return (postId, tblName);
                }
            }
            return (null, null);
        }

        private IList<(Guid TaskGroupId, DateTime TimeEnd)> FindItems(Access e, string tblName)
        {
            // TblName becomes the column alias with "]" doubled so it stays inside the brackets,
            // and the reader below looks the date up by that same name.
            var commandSql = @"
-- 5. 佇列紀錄
SELECT TaskGuid, msgFinishedDate AS [" + tblName.Replace("]", "]]") + @"] FROM [QueueRetryLog] WITH (ROWLOCK) WHERE msgTag='GoodIdeaLookerCheckLimit';
-- TaskGuid	, msgFinishedDate	, msgTag	, TblGuid	, TblName
";
            e.Query(commandSql, null, 300);

            IList<(Guid TaskGroupId, DateTime TimeEnd)> items = new List<(Guid TaskGroupId, DateTime TimeEnd)>();
            using (var reader = e.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    var taskGuid = (Guid)reader["TaskGuid"];
                    // A NULL date turns into an empty string and fails to parse, leaving
                    // DateTime.MinValue; .Date then drops the time, so 2:30 PM on some day becomes
                    // midnight of that day.
                    DateTime.TryParse(reader[tblName]?.ToString(), out var modifyDate);
                    modifyDate = modifyDate.Date;
                    items.Add((taskGuid, modifyDate));
                }
            }
            return items;
        }
    }
}
