/*
 * Reads, creates, updates and deletes Outlook calendar appointments through Redemption RDO
 * objects, and converts them to and from the OutlookCalendar model. Each public method borrows an
 * RDOSession from the session cache and returns it in a finally block, and it also releases the
 * COM objects it opened. LoadAllHeader runs a MAPI SQL query against a folder's table and returns
 * lightweight headers in ascending modification order, capped near 10000 rows. Get converts one
 * item through the GetEntity overloads, which also write the body to an .mht file and keep its
 * file id. Save and Update apply a model through the SetEntity overloads, save the item, and
 * reload it through Get. Recurring items carry a recurrence pattern and its exceptions, and each
 * exception is converted by calling GetEntity again with getFolderId false.
 */
using ADODB;
using Microsoft.Extensions.Logging;
using Redemption;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using PELDEBEX.Client.Outlook;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;

namespace PELDEBEX.Utils.Redemption
{
    /// <summary>
    /// Serves both the calendar-specific interface and the generic entity/header service interface
    /// with the same set of methods.
    /// </summary>
    public class RedemptionCalendarService : IRedemptionCalendarService, IEntityService<OutlookCalendar, OutlookCalendarHeader>
    {
        // MAPI_MODIFY | MAPI_BEST_ACCESS
        private const ulong MessageOpenFlags = 0x11;

        /// <summary>
        /// Passed to SaveAs in GetEntity, together with a temp file name that ends in .mht.
        /// </summary>
        private const rdoSaveAsType SaveAsMhtmlType = (rdoSaveAsType)1028;

        /// <summary>
        /// Passed to Delete on an individual occurrence when a recurrence exception in the model is
        /// marked Deleted.
        /// </summary>
        private const int OccurrenceDeleteFlags = 2;

        /// <summary>
        /// Assigned to the Type of each recipient that SetEntity adds to an organizer's item.
        /// </summary>
        private const int RecipientTypeTo = 1;

        /// <summary>
        /// Supplies random temp file names and directories, and maps between body file ids and file
        /// names, in both directions of conversion.
        /// </summary>
        private readonly IFileInfoService _redemptionFileService;
        private readonly ILogger _logger;
        /// <summary>
        /// Every RDOSession taken with GetRDOSession must go back through ReturnRDOSession with the
        /// same profile, which each public method does in a finally block.
        /// </summary>
        private readonly ISessionCache _sessionCache;

        public RedemptionCalendarService(ISessionCache sessionCache, IFileInfoService fileInfoService)
        {
            // The logger category is the declaring type, resolved by reflection at construction.
            _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
            _sessionCache = sessionCache;
            _redemptionFileService = fileInfoService;
        }

        /// <summary>
        /// Returns the headers, a flag that is true when no rows were cut off, and a resume time.
        /// After a cut-off, the resume time is the modification time of the first row not returned.
        /// Otherwise it is the possibly clamped modifiedAfter, unchanged.
        /// </summary>
        public (IList<OutlookCalendarHeader>, bool, DateTime) LoadAllHeader(string profile, string storeId, string folderId, DateTime modifiedAfter)
        {
            // Clamps the lower bound so the time written into the SQL filter never falls below the
            // Outlook minimum; for example, DateTime.MinValue becomes OutlookMinDateTime.
            if (modifiedAfter < OutlookConstants.OutlookMinDateTime)
            {
                modifiedAfter = OutlookConstants.OutlookMinDateTime;
            }
            RDOSession rdoSession = _sessionCache.GetRDOSession(profile);
            RDOStore rdoStore = null;
            RDOFolder rdoFolder = null;
            Recordset recordSet = null;
            // Both dictionaries map an id read from a row to the EntryID of the opened object, so
            // each distinct store or folder id is opened at most once per call.
            IDictionary<string, string> folderIdDictionary = new Dictionary<string, string>();
            IDictionary<string, string> storeIdDictionary = new Dictionary<string, string>();
            try
            {
                // Folder を開く.
                rdoStore = RDOStoreUtils.GetStoreFromId(rdoSession, storeId);
                rdoFolder = RDOFolderUtils.GetFolderFromId(rdoStore, folderId);

                // Folder がなければ失敗
                if (rdoFolder == null)
                {
                    // The finally block below still closes the recordset, releases the store and
                    // returns the session when this is thrown.
                    throw new ApplicationException("FolderID: " + folderId + " Folderが開けません");
                }

                // Folder内の全Outlook項目に対して条件で検索する.
                // Outlook項目を全部列挙する. おそらく非常に時間かかる.
                RDOItems rdoItems = ((IRDOFolder)rdoFolder).Items;

                // 検索条件にFilterをかける.
                string sql = "SELECT " +
                            "urn:schemas:calendar:globalobjectid, urn:schemas:httpmail:subject, " +
                            "MAPI:PR_LAST_MODIFICATION_TIME, urn:schemas:calendar:dtstart, " +
                            "urn:schemas:calendar:alldayevent " +
                            "FROM \"\" WHERE MAPI:PR_LAST_MODIFICATION_TIME >= '" + string.Format("{0:yyyy-MM-dd HH:mm:ss}", modifiedAfter.Kind == DateTimeKind.Utc ? modifiedAfter.ToLocalTime() : modifiedAfter) + "' ORDER BY MAPI:PR_LAST_MODIFICATION_TIME ASC";
                // The cutoff time is written as local time: a Utc value is converted first, and
                // any other Kind is formatted as it stands. Rows come back in ascending
                // modification time, and the cap logic below depends on that order.
                recordSet = (Recordset)((_IMAPITable)((IRDOItems)rdoItems).MAPITable).ExecSQL(sql);

                // FolderItemListに結果を入れる
                IList<OutlookCalendarHeader> result = new List<OutlookCalendarHeader>();

                var lastModified = modifiedAfter;
                bool isEntireResult = false;

                // Every continue and break inside the try still runs the finally block with
                // MoveNext, so each row is advanced exactly once, whether it is kept, skipped or
                // fails.
                while (!recordSet.EOF)
                {
                    try
                    {
                        // stringで未設定になっている可能性があるので、きちんと暗黙的型変換を行う
                        string entryId = RecordSetUtils.GetEntryId(recordSet);

                        // EntryId が取れないデータに関しては Header を更新しても仕方ないため無視する
                        if (string.IsNullOrEmpty(entryId))
                            continue;

                        // Falls back to the requested storeId when the row carries no store id.
                        string itemStoreId = RecordSetUtils.GetStoreId(recordSet) ?? storeId;
                        if (storeIdDictionary.TryGetValue(itemStoreId, out var effectiveStoreId))
                        {
                            itemStoreId = effectiveStoreId;
                        }
                        else
                        {
                            _logger.LogInformation("RDOStoreは多くのCPU時間を消費するため、キャッシュを使う");
                            var store = RDOStoreUtils.GetStoreFromId(rdoSession, itemStoreId);
                            // The cache key is the id read from the row, and the value is the
                            // store's own EntryID. Later rows with the same id therefore skip
                            // GetStoreFromId.
                            storeIdDictionary[itemStoreId] = store.EntryID;
                            // A mismatch is only logged; the store's EntryID is the value used.
                            if (itemStoreId != store.EntryID)
                            {
                                _logger.LogError("RecordSetから取れた{itemStoreId}はRDOStoreから取れた{actualStoreId}が一致しない。実際に値に差異が出た実績なし。そのまま使う。", itemStoreId, store.EntryID);
                            }
                            itemStoreId = store.EntryID;
                        }

                        // Falls back to the requested folderId when the row carries no folder id.
                        string itemFolderId = RecordSetUtils.GetFolderId(recordSet) ?? folderId;
                        if (folderIdDictionary.TryGetValue(itemFolderId, out var effectiveFolderId))
                        {
                            itemFolderId = effectiveFolderId;
                        }
                        else
                        {
                            _logger.LogInformation("RDOFolderは多くのCPU時間を消費するため、キャッシュを使う");
                            // The folder is looked up in the store opened for folderId, not in the
                            // store resolved for this row.
                            var rdoFolderItem = RDOFolderUtils.GetFolderFromId(rdoStore, itemFolderId);
                            folderIdDictionary[itemFolderId] = rdoFolderItem.EntryID;
                            // As with stores, a mismatch is only logged, and the folder's own
                            // EntryID goes into the header.
                            if (itemFolderId != rdoFolderItem.EntryID)
                            {
                                _logger.LogError("RecordSetから取れた{itemFolderId}はRDOFolderから取れた{actualFolderId}が一致しない。実際に値に差異が出た実績なし。そのまま使う。", itemFolderId, rdoFolderItem.EntryID);
                            }
                            itemFolderId = rdoFolderItem.EntryID;
                        }

                        // Header を作成して返す
                        var header = new OutlookCalendarHeader
                        {
                            Id = new OutlookEntryId(itemStoreId, entryId),
                            FolderId = itemFolderId,
                            GlobalAppointmentId = ((Recordset)recordSet).Fields["urn:schemas:calendar:globalobjectid"].Value == DBNull.Value
                                ? null
                                : (string)((Recordset)recordSet).Fields["urn:schemas:calendar:globalobjectid"].Value,
                            LastModified = ((DateTime)((Recordset)recordSet).Fields["MAPI:PR_LAST_MODIFICATION_TIME"].Value).ToUniversalTime(),
                            IsDeleted = false,
                            Subject = ((Recordset)recordSet).Fields["urn:schemas:httpmail:subject"].Value == DBNull.Value
                                ? null
                                : (string)((Recordset)recordSet).Fields["urn:schemas:httpmail:subject"].Value,
                            StartDate = ((DateTime)(((Recordset)recordSet).Fields["urn:schemas:calendar:dtstart"].Value)).ToUniversalTime(),
                            AllDayEvent = (bool)((Recordset)recordSet).Fields["urn:schemas:calendar:alldayevent"].Value
                        };

                        // The first 10000 rows are taken unconditionally; past that, rows sharing
                        // the last accepted modification time are still added so a caller resuming
                        // from that time does not skip items with the same timestamp.
                        if (result.Count < 10000)
                        {
                            // Below the cap every built header is kept. A header is only built
                            // once the entry id is non-empty and all the field casts succeed.
                            result.Add(header);
                        }
                        else
                        {
                            // 最大10000件返す。
                            // ただし、最後の10000件目の更新日時が他のアイテムと重複している場合は、同じ更新日時のアイテムも続けて返します。
                            // 理由は FloSpace の実装で更新日時をオフセットにして検索を行っているため。
                            if (header.LastModified == result[result.Count - 1].LastModified)
                            {
                                // Example: with 10003 rows where rows 10000 to 10002 share time T,
                                // rows 10001 and 10002 are still added because they match row
                                // 10000's time.
                                result.Add(header);
                            }
                            else
                            {
                                // Continuing that example, row 10003 has a later time U, so the
                                // call returns 10002 headers, lastModified U, and the completeness
                                // flag false. Row 10003 itself is not in the result.
                                lastModified = header.LastModified;
                                isEntireResult = true;
                                break;
                            }
                        }

                        // Goes through the finally block, which moves the recordset to the next
                        // row.
                        continue;
                    }
                    catch (Exception ex)
                    {
                        // A row whose field cast fails is logged and skipped here, for example a
                        // DBNull start or modification time cast to DateTime. The loop then
                        // carries on with the next row.
                        _logger.LogError(ex, "Header情報の作成でエラーが発生しました。");
                        continue;
                    }
                    finally
                    {
                        _ = recordSet.MoveNext();
                    }
                }

                return (result, !isEntireResult, lastModified);
            }
            finally
            {
                // Each release has its own try, so a failure in one still lets the others run and
                // lets the session go back to the cache.
                try
                {
                    recordSet?.Close();
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Recordsetの解放に失敗");
                }

                try
                {
                    if (rdoFolder != null) _ = RDOObjectUtils.ReleaseComObject(rdoFolder);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "RDOFolderの解放に失敗");
                }

                try
                {
                    if (rdoStore != null) _ = RDOObjectUtils.ReleaseComObject(rdoStore);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "RDOFolderの解放に失敗");
                }

                _sessionCache.ReturnRDOSession(profile, rdoSession);
            }
        }

        /// <summary>
        /// Opens the message with MessageOpenFlags. The `as` cast turns a message that is not an
        /// appointment into null, which is reported the same way as a missing item.
        /// </summary>
        public OutlookCalendar Get(string profile, string storeId, string entryId)
        {
            _logger.LogInformation("CalendarItem の取得を試みます。profile:{profile}", profile);

            RDOSession rdoSession = _sessionCache.GetRDOSession(profile);

            try
            {
                // 検索条件にentryIDをかける.
                RDOAppointmentItem rdoItem = rdoSession.GetMessageFromID(entryId, storeId, MessageOpenFlags) as RDOAppointmentItem;

                if (rdoItem == null)
                {
                    throw new ArgumentException("該当の Calendar が見つかりません:" + entryId);
                }

                try
                {
                    // CalendarItemを返します.
                    return GetEntity(rdoSession, rdoItem, getFolderId: true);
                }
                finally
                {
                    _ = RDOObjectUtils.ReleaseComObject(rdoItem);
                }
            }
            finally
            {
                _sessionCache.ReturnRDOSession(profile, rdoSession);
            }
        }

        /// <summary>
        /// Creates a new appointment in the given folder, fills it from the entity, saves it, and
        /// returns the result of reloading it. The reload borrows a second session for the same
        /// profile while this one is still held.
        /// </summary>
        public OutlookCalendar Save(string profile, string storeId, string folderId, OutlookCalendar entity)
        {
            RDOSession rdoSession = _sessionCache.GetRDOSession(profile);
            RDOStore rdoStore = null;
            RDOFolder rdoFolder = null;

            try
            {
                rdoStore = RDOStoreUtils.GetStoreFromId(rdoSession, storeId);
                rdoFolder = RDOFolderUtils.GetFolderFromId(rdoStore, folderId);
                // Items.Add gives an unsaved item; it only has an EntryID usable for the reload
                // after Save.
                RDOAppointmentItem rdoItem = (RDOAppointmentItem)((IRDOFolder)rdoFolder).Items.Add(rdoItemType.olAppointmentItem);
                try
                {
                    // プロパティを入れ込み
                    rdoItem = SetEntity(entity, rdoItem);

                    // 保存.
                    rdoItem.Save();

                    // 保存したCalendarItemを返します.
                    return Get(profile, rdoItem.Store.EntryID, rdoItem.EntryID);
                }
                finally
                {
                    // The item is released before the folder, store and session in the outer
                    // finally block.
                    _ = RDOObjectUtils.ReleaseComObject(rdoItem);
                }
            }
            finally
            {
                if (rdoFolder != null) _ = RDOObjectUtils.ReleaseComObject(rdoFolder);
                if (rdoStore != null) _ = RDOObjectUtils.ReleaseComObject(rdoStore);
                _sessionCache.ReturnRDOSession(profile, rdoSession);
            }
        }

        /// <summary>
        /// Looks the item up by the store and entry id held in entity.Id. A missing item or a
        /// non-appointment throws before any property is written.
        /// </summary>
        public OutlookCalendar Update(string profile, OutlookCalendar entity)
        {
            RDOSession rdoSession = _sessionCache.GetRDOSession(profile);

            try
            {
                // Itemを取る
                RDOAppointmentItem rdoItem = rdoSession.GetMessageFromID(entity.Id.EntryId, entity.Id.StoreId, Type.Missing) as RDOAppointmentItem;
                if (rdoItem == null)
                {
                    throw new ArgumentException(string.Format("Calendar item not found. ID = {0}", entity.Id));
                }

                try
                {
                    // プロパティを入れ込み
                    rdoItem = SetEntity(entity, rdoItem);

                    // 保存.
                    rdoItem.Save();

                    // 保存したCalendarItemを返します.(StoreID変更ケース対応、SaveしたItemがEntryIsをそのまま使えなくなるパターンのため)
                    return Get(profile, rdoItem.Store.EntryID, rdoItem.EntryID);
                }
                finally
                {
                    _ = RDOObjectUtils.ReleaseComObject(rdoItem);
                }
            }
            finally
            {
                _sessionCache.ReturnRDOSession(profile, rdoSession);
            }
        }

        /// <summary>
        /// A missing item, or a message that is not an appointment, returns without error, so
        /// deleting the same id twice succeeds.
        /// </summary>
        public void Delete(string profile, string storeId, string entryId)
        {
            RDOSession rdoSession = _sessionCache.GetRDOSession(profile);

            try
            {
                // Itemを取る
                RDOAppointmentItem rdoItem = rdoSession.GetMessageFromID(entryId, storeId, Type.Missing) as RDOAppointmentItem;
                if (rdoItem == null)
                {
                    _logger.LogInformation("存在しないItemの削除は正常終了扱いにして帰す");
                    return;
                }

                try
                {
                    // 削除.
                    rdoItem.Delete(Type.Missing);
                }
                finally
                {
                    _ = RDOObjectUtils.ReleaseComObject(rdoItem);
                }
            }
            finally
            {
                _sessionCache.ReturnRDOSession(profile, rdoSession);
            }
        }

        #region Entryからの変換

        /// <summary>
        /// getFolderId is true for items reached through Get. It is false for exception
        /// occurrences, and then the folder lookup and the recurrence pattern are skipped and the
        /// body comes from HTMLBody.
        /// </summary>
        private OutlookCalendar GetEntity(RDOSession rdoSession, IRDOAppointmentItem rdoItem, bool getFolderId)
        {
            if (rdoItem == null) return null;

            var entity = new OutlookCalendar();

            // The store part of the id is the EntryID of a store reopened through RDOStoreUtils,
            // not read directly from the item.
            RDOStore rdoStore = RDOStoreUtils.GetStoreFromId(rdoSession, rdoItem.Store.EntryID);
            entity.Id = new OutlookEntryId(rdoStore.EntryID, rdoItem.EntryID);

            if (getFolderId)
            {
                // The item's Parent is cast to RDOFolder, and the folder is then re-resolved
                // inside the item's store.
                RDOFolder rdoFolder = RDOFolderUtils.GetFolderFromId(rdoStore, ((RDOFolder)rdoItem.Parent).EntryID);
                entity.FolderId = (rdoFolder != null) ? rdoFolder.EntryID : null;
            }

            entity.IsDeleted = false;
            entity.GlobalAppointmentID = rdoItem.GlobalAppointmentID;
            entity.IsRecurring = rdoItem.IsRecurring;
            entity.LastModified = rdoItem.LastModificationTime.ToUniversalTime();
            entity.GlobalAppointmentID = rdoItem.GlobalAppointmentID;
            entity.IsRecurring = rdoItem.IsRecurring;
            // The pattern records the start time zone ID, which SetEntity later uses to restore
            // the zone on write.
            if (getFolderId && rdoItem.IsRecurring)
            {
                entity.RecurrencePattern = GetEntity(rdoSession, rdoItem.GetRecurrencePattern(), rdoItem.StartTimeZone.ID);
            }

            entity.ReminderSet = rdoItem.ReminderSet;
            entity.ReminderMinutesBeforeStart = rdoItem.ReminderMinutesBeforeStart;
            entity.AllDayEvent = rdoItem.AllDayEvent;
            entity.BusyStatus = rdoItem.BusyStatus;
            entity.Categories = rdoItem.Categories;
            entity.Subject = rdoItem.Subject;
            entity.Location = rdoItem.Location;
            entity.MeetingStatus = rdoItem.MeetingStatus;

            // SetEntity applies the same split, local Start/End for all-day and StartUTC/EndUTC
            // otherwise, so values round-trip between the two methods.
            if (entity.AllDayEvent)
            {
                // 終日の場合はローカルタイムで取る
                // Sendする際には==にローカルタイムで保存する。
                entity.Start = rdoItem.Start;
                entity.End = rdoItem.End;
            }
            else
            {
                entity.Start = rdoItem.StartUTC;
                entity.End = rdoItem.EndUTC;
            }

            entity.CreationTime = rdoItem.CreationTime;
            entity.Recipients = GetEntity(rdoItem.Recipients);
            entity.SenderEmailAddress = rdoItem.SenderEmailAddress;
            entity.Organizer = rdoItem.Organizer;

            // Top-level non-recurring items are written straight to an .mht file by SaveAs, and
            // the file id is derived from that temp file name.
            if (getFolderId && !rdoItem.IsRecurring)
            {
                string tempFileName = _redemptionFileService.GetRandomFileName(".mht");
                rdoItem.SaveAs(tempFileName, SaveAsMhtmlType);

                var fileId = _redemptionFileService.GetFileIdFromFileName(tempFileName);
                entity.BodyFileId = fileId;
            }
            else
            {
                // getFolderId == false || IsRecurring == true
                var body = rdoItem.HTMLBody;
                if (!string.IsNullOrWhiteSpace(body))
                {
                    // The HTML is converted to an .mht in a random directory and then moved to a
                    // fresh random .mht name, so the file id comes from a name created by the file
                    // service.
                    var sourceFileName = MhtUtils.ConvertHtmlBodyToMhtFile(body, _redemptionFileService.GetRandomDirectory());
                    var tempFileName = _redemptionFileService.GetRandomFileName(".mht");
                    File.Move(sourceFileName, tempFileName);

                    var fileId = _redemptionFileService.GetFileIdFromFileName(tempFileName);
                    entity.BodyFileId = fileId;
                }
            }

            return entity;
        }

        /// <summary>
        /// Copies address, name and response status for each recipient. The response status is cast
        /// directly to the model enum, so the numeric values carry over unchanged.
        /// </summary>
        private IList<OutlookRecipient> GetEntity(RDORecipients rdoRecipients)
        {
            IList<OutlookRecipient> nativeRecipients = new List<OutlookRecipient>();
            foreach (RDORecipient rdoRecipient in rdoRecipients)
            {
                var nativeRecipient = new OutlookRecipient
                {
                    Address = rdoRecipient.Address,
                    Name = rdoRecipient.Name,
                    MeetingResponseStatus = (OutlookResponseStatus)rdoRecipient.MeetingResponseStatus
                };
                nativeRecipients.Add(nativeRecipient);
            }

            return nativeRecipients;
        }

        #endregion Entryからの変換

        #region 繰り返しCalendar関連

        /// <summary>
        /// Returns null for a non-recurring item. Otherwise it copies the pattern fields and
        /// converts its exceptions, storing the time zone ID passed in from the parent item.
        /// </summary>
        private OutlookRecurrencePattern GetEntity(RDOSession rdoSession, RDORecurrencePattern rdoRecurrencePattern, string timeZoneInfoId)
        {
            // 繰り返し以外ならnullを入れる
            if (rdoRecurrencePattern == null) return null;

            return new OutlookRecurrencePattern
            {
                Duration = rdoRecurrencePattern.Duration,

                RecurrenceType = rdoRecurrencePattern.RecurrenceType,
                DayOfMonth = rdoRecurrencePattern.DayOfMonth,
                DayOfWeekMask = rdoRecurrencePattern.DayOfWeekMask,
                Instance = rdoRecurrencePattern.Instance,
                Interval = rdoRecurrencePattern.Interval,
                MonthOfYear = rdoRecurrencePattern.MonthOfYear,

                PatternEndKind = rdoRecurrencePattern.PatternEndKind,
                Occurrences = rdoRecurrencePattern.Occurrences,
                NoEndDate = rdoRecurrencePattern.NoEndDate,
                PatternStartDate = rdoRecurrencePattern.PatternStartDate,
                PatternEndDate = rdoRecurrencePattern.PatternEndDate,
                TimeZoneInfoId = timeZoneInfoId,
                Exceptions = GetEntity(rdoSession, rdoRecurrencePattern.Exceptions)
            };
        }

        /// <summary>
        /// Each exception's occurrence item goes through GetEntity with getFolderId false, so it
        /// gets no folder id and no nested pattern, and its body comes from HTMLBody.
        /// </summary>
        private IList<OutlookException> GetEntity(RDOSession rdoSession, RDOExceptions rdoExceptions)
        {
            IList<OutlookException> outlookExceptions = new List<OutlookException>();
            foreach (RDOException rdoException in rdoExceptions)
            {
                var outlookException = new OutlookException
                {
                    Deleted = rdoException.Deleted,
                    OriginalDate = rdoException.OriginalDate,
                };
                var realItem = (IRDOAppointmentItem)rdoException.Item;
                outlookException.Item = GetEntity(rdoSession, realItem, false);
                outlookExceptions.Add(outlookException);
            }
            return outlookExceptions;
        }

        #endregion 繰り返しCalendar関連

        #region Entityを元にOutlook APIを呼ぶ

        /// <summary>
        /// Writes the entity onto the item without saving; callers call Save. A null entity returns
        /// the item untouched. AllDayEvent is set first because the branch below reads it back from
        /// the item to choose local or UTC times.
        /// </summary>
        private RDOAppointmentItem SetEntity(OutlookCalendar entity, RDOAppointmentItem rdoItem)
        {
            if (entity == null) return rdoItem;

            rdoItem.AllDayEvent = entity.AllDayEvent;

            rdoItem.Subject = entity.Subject;
            rdoItem.Location = entity.Location;

            if (rdoItem.AllDayEvent)
            {
                rdoItem.Start = entity.Start;
                rdoItem.End = entity.End;
            }
            else
            {
                // The zone comes from the recurrence pattern's TimeZoneInfoId when there is one,
                // and otherwise from the item's current start zone. After the UTC times are
                // written, both start and end zones are set to that one zone.
                string timeZoneId = entity.RecurrencePattern != null ? entity.RecurrencePattern.TimeZoneInfoId : rdoItem.StartTimeZone.ID;
                rdoItem.StartUTC = entity.Start;
                rdoItem.EndUTC = entity.End;
                rdoItem.StartTimeZone = rdoItem.Session.TimeZones[timeZoneId];
                rdoItem.EndTimeZone = rdoItem.Session.TimeZones[timeZoneId];
            }

            // An empty or null BodyFileId clears the body. Otherwise the uploaded .mht is unpacked
            // into a temp directory and its HTML becomes the body.
            if (!string.IsNullOrEmpty(entity.BodyFileId))
            {
                string tempUploadFileName = _redemptionFileService.GetFileNameFromFileId(entity.BodyFileId);
                string tempDir = _redemptionFileService.GetRandomDirectory();

                var bodyHtml = MhtUtils.GetHtmlAndSaveRelatedFilesForLocal(tempUploadFileName, tempDir);

                rdoItem.HTMLBody = bodyHtml;
            }
            else
            {
                rdoItem.HTMLBody = "";
            }

            rdoItem.Categories = entity.Categories;
            rdoItem.BusyStatus = entity.BusyStatus;
            // A recurring entity writes its pattern into the item's pattern; a non-recurring
            // entity clears any existing pattern.
            if (entity.IsRecurring)
            {
                SetEntity(entity.RecurrencePattern, rdoItem.GetRecurrencePattern());
            }
            else
            {
                rdoItem.ClearRecurrencePattern();
            }

            rdoItem.ReminderSet = entity.ReminderSet;
            // The minutes are written only when the reminder is set, so a cleared reminder keeps
            // the item's previous minutes.
            if (entity.ReminderSet)
            {
                rdoItem.ReminderMinutesBeforeStart = entity.ReminderMinutesBeforeStart;
            }

            // Both properties are written on every save, whatever the entity holds.
            rdoItem.Fields["http://schemas.microsoft.com/mapi/proptag/0x0E17000B"] = true;
            rdoItem.Fields["urn:schemas:calendar:instancetype"] = rdoResponseStatus.olResponseOrganized;

            rdoItem.MeetingStatus = entity.MeetingStatus;

            // Recipients are replaced only when the organizer flag is set; otherwise the item's
            // attendees are kept as they are.
            if (entity.IsOrganizerJalneLixUser)
            {
                // The existing recipients are cleared and each address is re-added as a To
                // recipient, so the model's list fully replaces them.
                rdoItem.Recipients.Clear();
                foreach (var recipient in entity.Recipients)
                {
                    _ = rdoItem.Recipients.Add(recipient.Address).Type = RecipientTypeTo;
                }
                // AllオプションでResolveしないと、会議状態になった時にここで解決出来なかった宛先が落ちてしまう
                // 過去に同旨の理由でFalseではなく、Allの方とした
                _ = rdoItem.Recipients.ResolveAll(false, Type.Missing);
            }

            return rdoItem;
        }

        /// <summary>
        /// Copies the model pattern onto the item's pattern. Instance and MonthOfYear are skipped
        /// when they are 0. The end date is written only for end-by-date, and the occurrence count
        /// only for end-after-occurrences.
        /// </summary>
        private void SetEntity(OutlookRecurrencePattern entity, RDORecurrencePattern rdoRecurrencePattern)
        {
            rdoRecurrencePattern.RecurrenceType = entity.RecurrenceType;

            rdoRecurrencePattern.DayOfWeekMask = entity.DayOfWeekMask;

            // 値が入っていないと、不正な変更日にされてしまう
            // 毎月Xx日の場合に参照される
            rdoRecurrencePattern.DayOfMonth = entity.DayOfMonth;

            // 毎月Y番目X曜日へ修正、繰り返しなしの時のValueは0だが許容しない
            if (entity.Instance != 0)
            {
                rdoRecurrencePattern.Instance = entity.Instance;
            }

            // 毎年MM月Xx日の場合に参照される
            if (entity.MonthOfYear != 0)
            {
                rdoRecurrencePattern.MonthOfYear = entity.MonthOfYear;
            }

            // PatternStartDate and NoEndDate are written on every call, whatever the end kind.
            rdoRecurrencePattern.PatternEndKind = entity.PatternEndKind;
            rdoRecurrencePattern.PatternStartDate = entity.PatternStartDate;
            rdoRecurrencePattern.NoEndDate = entity.NoEndDate;
            if (entity.PatternEndKind == OutlookRecurrenceEndKind.rekEndByDate)
            {
                rdoRecurrencePattern.PatternEndDate = entity.PatternEndDate;
            }
            if (entity.PatternEndKind == OutlookRecurrenceEndKind.rekEndAfterOccurrences)
            {
                rdoRecurrencePattern.Occurrences = entity.Occurrences;
            }

            rdoRecurrencePattern.Interval = entity.Interval;

            // Existing exceptions are dropped first, and each model exception is then reapplied to
            // its occurrence.
            rdoRecurrencePattern.Exceptions.Clear();
            foreach (var outlookException in entity.Exceptions)
            {
                try
                {
                    // The model index is shifted by one before GetOccurence, so an OccurenceIndex
                    // of 0 asks for occurrence 1.
                    int occurenceIndex = outlookException.OccurenceIndex + 1;
                    var objOccurence = (IRDOAppointmentItem)rdoRecurrencePattern.GetOccurence(occurenceIndex);
                    // An occurrence that cannot be found is skipped without logging.
                    if (objOccurence == null)
                    {
                        continue;
                    }

                    // Deleted exceptions remove the occurrence. The others get subject, location,
                    // times and body copied from the exception's item, and are then saved on their
                    // own.
                    if (outlookException.Deleted)
                    {
                        // 削除除外対象
                        objOccurence.Delete(OccurrenceDeleteFlags);
                    }
                    else
                    {
                        // 例外
                        objOccurence.AllDayEvent = outlookException.Item.AllDayEvent;

                        objOccurence.Subject = outlookException.Item.Subject;
                        objOccurence.Location = outlookException.Item.Location;

                        // Uses the same all-day and UTC split as the item-level SetEntity. The
                        // zone is kept from the occurrence's own start zone, not from the pattern.
                        if (objOccurence.AllDayEvent)
                        {
                            objOccurence.Start = outlookException.Item.Start;
                            objOccurence.End = outlookException.Item.End;
                        }
                        else
                        {
                            string timeZoneId = objOccurence.StartTimeZone.ID;
                            objOccurence.StartUTC = outlookException.Item.Start;
                            objOccurence.EndUTC = outlookException.Item.End;
                            objOccurence.StartTimeZone = objOccurence.Session.TimeZones[timeZoneId];
                            objOccurence.EndTimeZone = objOccurence.Session.TimeZones[timeZoneId];
                        }

                        // Only a null BodyFileId clears the occurrence body. Any other value is
                        // resolved to a file and unpacked as in the item-level SetEntity.
                        if (outlookException.Item.BodyFileId != null)
                        {
                            string tempUploadFileName = _redemptionFileService.GetFileNameFromFileId(outlookException.Item.BodyFileId);
                            string tempDir = _redemptionFileService.GetRandomDirectory();

                            var bodyHtml = MhtUtils.GetHtmlAndSaveRelatedFilesForLocal(tempUploadFileName, tempDir);

                            objOccurence.HTMLBody = bodyHtml;
                        }
                        else
                        {
                            objOccurence.HTMLBody = "";
                        }

                        // Each modified occurrence is saved here, separately from the Save the
                        // caller later calls on the parent item.
                        objOccurence.Save();
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one exception is logged and the loop moves to the next, so the
                    // remaining exceptions are still applied.
                    _logger.LogError(ex, "Occurence の例外処理に失敗、次の処理を継続");
                }
            }
        }

        #endregion Entityを元にOutlook APIを呼ぶ
    }
}
