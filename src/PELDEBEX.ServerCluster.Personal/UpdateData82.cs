/*
 * Adds OrderMessage rows for follow records that have no counterpart yet. Run loads
 * SMGInstantMessage_Follow and OrderMessage into dictionaries keyed by Id. It then inserts the Id,
 * UserId and ExpiryTime of each follow row whose Id is missing from OrderMessage. Rows already
 * present are never updated, so a second run after a successful one inserts nothing.
 */
namespace PELDEBEX.ServerCluster.Personal;

using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

public class UpdateData82 : IUpdateData {
    /// <summary>
    /// Inside a static field initializer, GetCurrentMethod returns the type initializer, so
    /// DeclaringType makes UpdateData82 the logger category.
    /// </summary>
    private static readonly ILogger _logger = AppLogger
           .CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

    public void Run(Database.Access access) {
        var getFollowDataList = GetMessageData(access);
        // Despite its name, followDataList holds the OrderMessage rows and getFollowDataList holds
        // the follow rows; only the keys of this one are used.
        var followDataList = GetOrderMessageData(access);
        _logger.LogDebug("FollowData size: {CT}", getFollowDataList.Count);
        _logger.LogDebug("OrderMessageData size: {CT}", followDataList.Count);
        foreach (var messageData in getFollowDataList.Values) {
            if (!followDataList.ContainsKey(messageData.Id)) {
                var updateOrderMessageExpiryTimeSQL = @"INSERT INTO [OrderMessage]
                                ([Id], [UserId], [ExpiryTime])
                                    VALUES (@Id, @UserId, CONVERT(DATETIME, @ExpiryTime))";
                Database.Parameters parameters = new();
                parameters.Add("Id", messageData.Id);
                parameters.Add("UserId", messageData.UserId);
                // ExpiryTime is sent as text with millisecond precision, for example 14:05:09.123,
                // and CONVERT on the server turns it back into a datetime.
                parameters.Add("ExpiryTime", $"{messageData.GetExpiryTime():yyyy-MM-dd HH:mm:ss.fff}");

                access.ExecuteCommand(updateOrderMessageExpiryTimeSQL, parameters, 30);

                // Only the fixed SQL text is logged, not the parameter values of the inserted row.
                _logger.LogDebug("OrderMessageExpiryTimeUpdateSQL: {SQL}", updateOrderMessageExpiryTimeSQL);
            }
        }
    }

    private Dictionary<int, MessageData> GetMessageData(Database.Access access) {
        access.Query(@"
            SELECT [Id], [UserId], [ExpiryTime] 
            FROM [SMGInstantMessage_Follow]", null, 30);

        Dictionary<int, MessageData> retObj = new();

        using (var reader = access.Connection.ADOReader) {
            while (reader.Read()) {
                var followData = new MessageData {
                    Id = (int)reader["Id"],
                    UserId = (int)reader["UserId"]
                };

                followData.SetExpiryTime((DateTime)reader["ExpiryTime"]);

                // Assigning through the indexer means a repeated Id keeps the last row read
                // instead of throwing, while a NULL UserId or ExpiryTime makes the casts above
                // throw.
                retObj[followData.Id] = followData;
            }
        }
        return retObj;
    }

    private Dictionary<int, MessageData> GetOrderMessageData(Database.Access access) {
        access.Query(@"
            SELECT [Id], [UserId], [ExpiryTime] 
            FROM OrderMessage", null, 30);

        Dictionary<int, MessageData> retObj = new();

        using (var reader = access.Connection.ADOReader) {
            while (reader.Read()) {
                var followData = new MessageData {
                    Id = (int)reader["Id"],
                    UserId = (int)reader["UserId"]
                };

                followData.SetExpiryTime((DateTime)reader["ExpiryTime"]);

                retObj[followData.Id] = followData;
            }
        }
        return retObj;
    }

    private class MessageData {
        public int Id { get; set; }
        public int UserId { get; set; }
        private DateTime ExpiryTime { get; set; }
        public DateTime GetExpiryTime() {
            return ExpiryTime;
        }

        public void SetExpiryTime(DateTime value) {
            ExpiryTime = value;
        }
    }
}
