/*
 * Reads Outlook task items through a cached Redemption session. LoadAllHeader pages lightweight
 * headers out of a folder's MAPI table by modification time. Get maps one task item into an
 * OutlookTask. Each call borrows a session from ISessionCache and, in a finally block, first
 * releases the COM objects it acquired and then returns the session. Save, Update and Delete throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ADODB;
using Microsoft.Extensions.Logging;
using Redemption;
using PELDEBEX.Client.Outlook;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Redemption
{
    public class RedemptionTaskService : IRedemptionTaskService, IEntityService<OutlookTask, OutlookTaskHeader>
    {
        private readonly ILogger logger;
        private readonly ISessionCache sessionCache;

        public RedemptionTaskService(ISessionCache sessionCache)
        {
            logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
            this.sessionCache = sessionCache;
        }

        /// <summary>
        /// Returns (headers, complete, nextModifiedAfter). Callers page by calling again with
        /// nextModifiedAfter until complete is true. Because the query uses &gt;=, the row that
        /// stopped a page is read again as the first row of the next page. When the end is reached,
        /// nextModifiedAfter is the clamped input.
        /// </summary>
        public (IList<OutlookTaskHeader>, bool, DateTime) LoadAllHeader(string profile, string storeId, string folderId, DateTime modifiedAfter)
        {
            // Dates earlier than the Outlook minimum are raised to it before they reach the query.
            if (modifiedAfter < OutlookConstants.OutlookMinDateTime)
            {
                modifiedAfter = OutlookConstants.OutlookMinDateTime;
            }

            RDOSession session = sessionCache.GetRDOSession(profile);
            Recordset recordsets = null;
            // COM objects are collected in the order they are acquired, so the finally block can
            // release them in reverse.
            var comObjects = new List<object>();
            try
            {
                var store = RDOStoreUtils.GetStoreFromId(session, storeId);
                comObjects.Add(store);
                var folder = RDOFolderUtils.GetFolderFromId(store, folderId);
                comObjects.Add(folder);

                var items = folder.Items;
                comObjects.Add(items);
                // The filter excludes trash entries and compares against the last modification
                // time as a local-time string. A UTC input is converted to local time first, while
                // Local or Unspecified values are used unchanged. Ordering by modification time is
                // what lets the page cut-off below rely on the last header's timestamp.
                var query = RedemptionConstants.WhereClauseTrashNotEqual
                            + $" AND \"DAV:getlastmodified\" >= '{(modifiedAfter.Kind == DateTimeKind.Utc ? modifiedAfter.ToLocalTime() : modifiedAfter).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)}'"
                            + " ORDER BY \"DAV:getlastmodified\"";

                recordsets = (Recordset)items.MAPITable.ExecSQL(query);
                logger.LogDebug("SQL query: {0}. Folder Name: {1}.", query, folder.Name);

                var headers = new List<OutlookTaskHeader>();
                var nextModifiedAfter = modifiedAfter;
                var isAll = false;

                while (!recordsets.EOF)
                {
                    try
                    {
                        var entryId = RecordSetUtils.GetEntryId(recordsets);
                        if (string.IsNullOrEmpty(entryId))
                        {
                            // The continue still runs the finally block, so the cursor moves past
                            // a row that has no entry ID.
                            continue;
                        }

                        var header = new OutlookTaskHeader
                        {
                            Id = new OutlookEntryId(storeId, entryId),
                            FolderId = folderId,
                            LastModified = ((DateTime)recordsets.Fields[RedemptionConstants.PAC_DavGetLastModified].Value).ToUniversalTime(),
                            IsDeleted = false,
                        };

                        if (recordsets.Fields[RedemptionConstants.PR_SUBJECT].Value != System.DBNull.Value)
                        {
                            header.Subject = (string)recordsets.Fields[RedemptionConstants.PR_SUBJECT].Value;
                        }

                        // A page holds 10000 headers, but rows that share the last header's
                        // timestamp are still added, so one timestamp doesn't split across two
                        // pages. Example: header 10000 is at 12:00:05 and the next row at 12:00:05
                        // is added; the following row at 12:00:07 stops the page with
                        // nextModifiedAfter 12:00:07.
                        if (headers.Count < 10000 || header.LastModified == headers[headers.Count - 1].LastModified)
                        {
                            headers.Add(header);
                        }
                        else
                        {
                            nextModifiedAfter = header.LastModified;
                            isAll = true;
                            break;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // A failing row is logged and skipped, and the finally block still
                        // advances the cursor.
                        logger.LogError(ex, "Error RecordSet MoveNext");
                    }
                    finally
                    {
                        recordsets.MoveNext();
                    }
                }

                // isAll is set only on an early stop, so the second value is true when the whole
                // record set was read.
                return (headers, !isAll, nextModifiedAfter);
            }
            finally
            {
                // The record set is closed and released before the objects it came from.
                if (recordsets != null)
                {
                    recordsets.Close();
                    RDOObjectUtils.ReleaseComObject(recordsets);
                }

                for (var i = comObjects.Count - 1; i >= 0; i--)
                {
                    RDOObjectUtils.ReleaseComObject(comObjects[i]);
                }

                // The session goes back to the cache even on failure. GetRDOSession is called
                // outside the try, so if it throws there is no session to return.
                sessionCache.ReturnRDOSession(profile, session);
            }
        }

        /// <summary>
        /// Loads one item by entry ID and store ID. A null result or a non-task item raises
        /// ArgumentException. The item is released after mapping and before the session goes back
        /// to the cache.
        /// </summary>
        public OutlookTask Get(string profile, string storeId, string entryId)
        {
            RDOSession session = sessionCache.GetRDOSession(profile);
            try
            {
                var item = session.GetMessageFromID(entryId, storeId, 17ul) as RDOTaskItem;
                if (item == null)
                {
                    throw new System.ArgumentException("Item Not found " + entryId);
                }

                try
                {
                    return ToTask(item);
                }
                finally
                {
                    RDOObjectUtils.ReleaseComObject(item);
                }
            }
            finally
            {
                sessionCache.ReturnRDOSession(profile, session);
            }
        }

        public OutlookTask Save(string profile, string storeId, string folderId, OutlookTask entity) => throw new System.NotSupportedException();
        public OutlookTask Update(string profile, OutlookTask entity) => throw new System.NotSupportedException();
        public void Delete(string profile, string storeId, string entryId) => throw new System.NotSupportedException();

        /// <summary>
        /// Dates are converted to UTC to match the headers. Priority is the importance field cast
        /// to int. Status is matched to OutlookTaskStatus through the string form of Redemption's
        /// status value, and when that doesn't parse, Status keeps its default.
        /// </summary>
        private OutlookTask ToTask(RDOTaskItem item)
        {
            if (item == null)
            {
                return null;
            }

            var result = new OutlookTask
            {
                Id = new OutlookEntryId(item.Store.EntryID, item.EntryID),
                FolderId = ((RDOFolder)item.Parent).EntryID,
                IsDeleted = false,
                LastModified = item.LastModificationTime.ToUniversalTime(),
                Subject = item.Subject,
                Priority = (int)item.Fields[RedemptionConstants.PAC_Importance],
            };

            if (System.Enum.TryParse(item.Status.ToString(), out OutlookTaskStatus status))
            {
                result.Status = status;
            }

            result.StartDate = item.StartDate.ToUniversalTime();
            result.DueDate = item.DueDate.ToUniversalTime();
            result.Description = item.Body;
            result.PercentComplete = item.PercentComplete;
            return result;
        }
    }
}
