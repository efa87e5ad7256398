/*
 * Converts stored datetime values in a fixed list of table columns from the server's local zone to
 * UTC, after first clearing one news folder. Run walks each table and each of its fields and calls
 * ConvertLocalTimeToUTC. That method reads every qualifying Id and value into a list, disposes the
 * reader, then writes each converted value back with its own update. Nothing records which columns
 * are done, so running it again shifts them once more.
 */
namespace PELDEBEX.ServerCluster.Personal;

using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

/// <summary>
/// 更改相關日期欄位時區
/// </summary>
public class UpdateData88 : IUpdateData {
    private static readonly ILogger _logger = AppLogger
        .CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

    public void Run(Database.Access access) {
        if (Directory.Exists(@"C:\Inetpub\grouptestsite\Inetpub\MyFile\市場新聞\鉅亨網")) {
            Disk.DeleteAllFiles(@"C:\Inetpub\grouptestsite\Inetpub\MyFile\市場新聞\鉅亨網", true);
        }
        // Each key is a table name and each value lists that table's datetime columns; every
        // column is read and rewritten in a separate pass.
        Dictionary<string, IList<string>> tableFieldList = new() {
            { "VACIOrganizationInPost_OrganizationGroup", new List<string>{ "OpenDateTime" } },
            { "Blog", new List<string>{ "SchedulTurnOnDateTime", "SchedulTurnOffDateTime" } },
            { "BlogContent", new List<string>{ "StartTime", "EndTime" } },
            { "VACIPromotion_FB", new List<string>{ "ValidityEnd" } },
            { "BlogCMSTurnOnSchedulingPerDay", new List<string>{ "TurnOnTime" } },
            { "BlogCMSTurnOffSchedulingPerDay", new List<string>{ "SchedulTurnOnDateTime", "SchedulTurnOffDateTime", "TurnOffTime" } },
            { "EventFreeApply", new List<string>{ "SchedulTurnOnDateTime", "SchedulTurnOffDateTime" } },
            { "Event_Order", new List<string>{ "StartTime", "EndTime" } },
            { "Owin_Client", new List<string>{ "LastLoginTime" } },
            { "Follow_PushHistory", new List<string>{ "StartTime" } },
            { "Following_PushHistory", new List<string>{ "SchedulTurnOnDateTime", "SchedulTurnOffDateTime" } },
            { "StopLossPoint_PushHistory", new List<string>{ "EventPushTime", "OpenDateTime" } },
            { "PageURLMonthDoubleRunPeak", new List<string>{ "StartTime", "EndTime", "DateTime" } },
            { "RenewVerificationCode", new List<string>{ "UseStartTime", "UseEndTime" } },
            { "SMGIndexShoppingCenter", new List<string>{ "EndTime" } },
            { "EIPUserFixIPAddress", new List<string>{ "OpenDateTime" } },
            { "SMGIndexShoppingCenter_Reserved", new List<string>{ "OpenDateTime" } },
            { "KeyTable", new List<string>{ "OpenDateTime" } },
        };
        foreach (var pair in tableFieldList) {
            var table = pair.Key;
            foreach (var field in pair.Value) {
                _logger.LogDebug("Patch from table: {Table}, field: {Field}", table, field);
                ConvertLocalTimeToUTC(access, table, field);
            }
        }
    }

    // 注意, 不可使用函數 access.Update(), 因為會強制轉換時區成現行, 只能寫入未轉換舊時區
    internal void ConvertLocalTimeToUTC(Database.Access access, string table, string field) {
        // Table and field go into the SQL text directly, the field in brackets and the table bare,
        // so they have to come from a fixed list like the one in Run. The date filter leaves
        // near-epoch and minimum placeholder values out of the conversion.
        string queryCmd = $"select Id, [{field}] from {table} where [{field}] > '1970-01-02'";
        access.Query(queryCmd, null, 30);

        IList<WrongDateField> wrongDateFields = new List<WrongDateField>();
        using (var reader = access.Connection.ADOReader)
            while (reader.Read()) {
                // Every listed table needs a uniqueidentifier Id column. Any other type throws
                // here and stops the whole run, with earlier tables and fields already converted.
                Guid id = (Guid)reader["Id"];
                if (reader[field] != DBNull.Value) {
                    DateTime dateTime = (DateTime)reader[field];
                    var wrongDateField = new WrongDateField { Id = id };
                    wrongDateField.SetDateTime(dateTime);
                    wrongDateFields.Add(wrongDateField);
                }
            }
        foreach (var wrongDateField in wrongDateFields) {
            // SqlDateTime.MinValue is kept as is, because shifting it earlier would fall below the
            // datetime range. Otherwise the machine's local zone applies: at UTC+8, 09:30 becomes
            // 01:30, and 03:00 becomes 19:00 of the previous day.
            DateTime target = wrongDateField.GetDateTime() == System.Data.SqlTypes.SqlDateTime.MinValue.Value ?
                System.Data.SqlTypes.SqlDateTime.MinValue.Value :
                TimeZone.CurrentTimeZone.ToUniversalTime(wrongDateField.GetDateTime());
            string updateCmd = $"update {table} set [{field}] = @DateTime where Id = @Id";
            Database.Parameters parameters = new();
            parameters.Add("DateTime", target);
            parameters.Add("Id", wrongDateField.Id);
            access.ExecuteCommand(updateCmd, parameters, 30);
        }
    }

    class WrongDateField {
        public Guid Id { get; set; }
        private DateTime DateTime { get; set; }
        public DateTime GetDateTime() {
            return DateTime;
        }

        public void SetDateTime(DateTime value) {
            DateTime = value;
        }
    }
}
