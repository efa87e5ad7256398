/*
 * Rewrites the send and receive timestamps of instant message rows from server local time to UTC.
 * Run first reads every matching row into a list through QueryDatas. PatchDatas then issues one
 * parameterized update per row, so all reading is finished and the reader disposed before any
 * write starts. WrongData only carries the Id and the two timestamps between those steps.
 */
namespace PELDEBEX.ServerCluster.Personal;

using System;
using System.Collections.Generic;
/// <summary>
/// 將即時訊息的SendTime、Time轉換為UTC
/// </summary>
public class UpdateData78 : IUpdateData {
    public void Run(Database.Access access) {
        PatchDatas(access, QueryDatas(access));
    }
    /// <summary>
    /// Matches rows with non-empty Content and UserId, empty ExpiryTime and Time past a cutoff. The
    /// filter doesn't tell converted rows from others, so each run shifts every matching row again.
    /// </summary>
    private IEnumerable<WrongData> QueryDatas(Database.Access access) {
        // 直接修改舊資料, 將日期時間逆轉時區轉換
        access.Query(@"
            select Id, SendTime, Time
            from SMGInstantMessage
            where isnull(Content, '') != ''
              and isnull(UserId, '') != ''
              and isnull(ExpiryTime, '') = ''
              and Time > '2025-11-01'", null, 30);
        IList<WrongData> wrongDatas = new List<WrongData>();
        using (var reader = access.Connection.ADOReader)
            while (reader.Read()) {
                WrongData data = new() { Id = (int)reader["Id"] };
                data.SetSendTime((DateTime)reader["SendTime"]);
                data.SetTime((DateTime)reader["Time"]);
                wrongDatas.Add(data);
            }
        return wrongDatas;
    }
    private void PatchDatas(Database.Access access, IEnumerable<WrongData> data) {
        foreach (var wrongData in data) {
            Database.Parameters parameters = new();
            // Values read from SQL Server come back with Kind Unspecified, which ToUniversalTime
            // treats as local; on a UTC+8 machine, 10:00 becomes 02:00.
            parameters.Add("SendTime", wrongData.GetSendTime().ToUniversalTime());
            parameters.Add("Time", wrongData.GetTime().ToUniversalTime());
            parameters.Add("Id", wrongData.Id);
            access.ExecuteCommand(@"
                update SMGInstantMessage
                set SendTime = @SendTime, Time = @Time
                where Id = @Id", parameters, 30);
        }
    }
    class WrongData {
        public int Id { get; set; }
        private DateTime SendTime { get; set; }
        private DateTime Time { get; set; }
        public DateTime GetSendTime() {
            return SendTime;
        }

        public void SetSendTime(DateTime value) {
            SendTime = value;
        }

        public DateTime GetTime() {
            return Time;
        }

        public void SetTime(DateTime value) {
            Time = value;
        }
    }
}
