/*
 * Reads, exports, imports and deletes Outlook mail through Redemption RDO objects, borrowing an
 * RDOSession from the session cache for each call and returning it in a finally block.
 * LoadAllHeader pages through a folder's message table by modification time, so a caller can
 * resume from the returned timestamp. DeleteDuplicate uses it to load a whole folder and delete
 * all but the earliest-modified message of each message-id group. Get turns a message into an
 * OutlookEmail whose body is exported as an XML/HTML file in the file service's folder and named
 * by FileId. Save imports such a file back into a folder and re-reads the saved item through Get.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ADODB;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Outlook;
using Redemption;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Redemption
{
    public class RedemptionEmailService : IRedemptionEmailService, IEntityService<OutlookEmail, OutlookEmailHeader>
    {
        /// <summary>
        /// MAPI open flags: Get asks only for best access, while Delete combines both (0x11) so the
        /// message is opened writable before Delete is called on it.
        /// </summary>
        private const ulong MapiModify = 0x1;
        private const ulong MapiBestAccess = 0x10;

        private readonly ILogger logger;
        private readonly ISessionCache mySessionCache;
        private readonly IFileInfoService myFileInfoService;

        public RedemptionEmailService(ISessionCache sessionCache, IFileInfoService fileInfoService)
        {
            logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
            mySessionCache = sessionCache;
            myFileInfoService = fileInfoService;
        }

        /// <summary>
        /// Returns one page of note headers newer than modifiedAfter, in ascending modification
        /// order. done is true when the recordset was read to its end, and maxLastModified is the
        /// time to pass back as modifiedAfter for the next page.
        /// </summary>
        public (IList<OutlookEmailHeader> headers, bool done, DateTime maxLastModified) LoadAllHeader(string profile, string storeId, string folderId, DateTime modifiedAfter, int pageSize)
        {
            logger.LogInformation($"Entering LoadAll Header Method");
            // Dates earlier than OutlookMinDateTime are raised to it, so the SQL filter never
            // compares against a smaller value.
            if (modifiedAfter < OutlookConstants.OutlookMinDateTime)
            {
                modifiedAfter = OutlookConstants.OutlookMinDateTime;
            }
            var session = mySessionCache.GetRDOSession(profile);
            RDOStore rdoStore = null;
            RDOFolder rdoFolder = null;
            Recordset rdoRecordset = null;
            // These map an id read from a row to the EntryID reported by the opened store or
            // folder, so each distinct id is resolved at most once per call.
            var localFolderIdDictionary = new Dictionary<string, string>();
            var localStoreIdDictionary = new Dictionary<string, string>();
            try
            {
                rdoStore = RDOStoreUtils.GetStoreFromId(session, storeId);
                rdoFolder = RDOFolderUtils.GetFolderFromId(rdoStore, folderId);
                // Only Exchange stores get the extra Constant.QueryNonVotingMessagesCondition
                // filter, filled with the message-flags and icon-index column names.
                var isExchange = rdoStore.StoreAccount != null && rdoStore.StoreAccount.AccountType == rdoAccountType.atExchange;
                if (rdoFolder == null)
                {
                    logger.LogError("Folder {FolderId} could not be found. ", folderId);
                    throw new ApplicationException($"Folder {folderId} could not be found. ");
                }
                
                var rdoItems = rdoFolder.Items;
                logger.LogInformation("Found a total of {Count} entries for folder", rdoItems.Count);

                // Both queries keep IPM.Note messages modified strictly after modifiedAfter
                // (inserted in DateTime's default string form), ordered ascending so the page can
                // be cut by time.
                string sql;
                if (isExchange)
                {
                    sql = $"select PR_ENTRYID,PR_STORE_ENTRYID,PR_PARENT_ENTRYID,PR_LAST_MODIFICATION_TIME,PR_MESSAGE_ID,PR_SUBJECT from Table where (PR_MESSAGE_CLASS LIKE 'IPM.Note%') AND (PR_LAST_MODIFICATION_TIME IS NOT NULL) AND {string.Format(Constant.QueryNonVotingMessagesCondition, "PR_MESSAGE_FLAGS", "PR_ICON_INDEX")} AND (PR_LAST_MODIFICATION_TIME > '{modifiedAfter}') Order By PR_LAST_MODIFICATION_TIME ";
                } else
                {
                    sql = $"select PR_ENTRYID,PR_STORE_ENTRYID,PR_PARENT_ENTRYID,PR_LAST_MODIFICATION_TIME,PR_MESSAGE_ID,PR_SUBJECT from Table where (PR_MESSAGE_CLASS LIKE 'IPM.Note%') AND (PR_LAST_MODIFICATION_TIME IS NOT NULL) AND (PR_LAST_MODIFICATION_TIME > '{modifiedAfter}') Order By PR_LAST_MODIFICATION_TIME ";
                }
                
                rdoRecordset = (Recordset)rdoItems.MAPITable.ExecSQL(sql);
                logger.LogDebug("SQL Select Query is: {Query} for folder {FolderName} ", sql, rdoFolder.Name);
                IList<OutlookEmailHeader> headers = new List<OutlookEmailHeader>();

                var maxLastModified = modifiedAfter;
                var isDone = false;
                while (!rdoRecordset.EOF)
                {
                    try
                    {
                        var entryId = rdoRecordset.GetEntryId();
                        // continue still runs the finally block, so MoveNext advances past rows
                        // without an entry id and the loop does not spin.
                        if (string.IsNullOrEmpty(entryId))
                        {
                            continue;
                        }
                        // A row without a store id falls back to the requested store, and the
                        // header gets the EntryID the opened store reports, which may differ in
                        // form from the row's value.
                        var localStoreId = rdoRecordset.GetStoreId() ?? storeId;
                        if (localStoreIdDictionary.ContainsKey(localStoreId))
                        {
                            localStoreId = localStoreIdDictionary[localStoreId];
                        }
                        else
                        {
                            logger.LogInformation("Actually Calling GetStoreFromId. This should be rare");
                            var helperStore = RDOStoreUtils.GetStoreFromId(session, localStoreId);
                            localStoreIdDictionary[localStoreId] = helperStore.EntryID;
                            if (localStoreId != helperStore.EntryID)
                            {
                                logger.LogError("IMPORTANT IMPORTANT LOG: Stores different {storeId} {helperId}", localStoreId, helperStore.EntryID);
                            }
                            
                            localStoreId = helperStore.EntryID;
                        }

                        // Folder ids are resolved through the requested store rdoStore, not
                        // through the store just resolved for this row.
                        var localFolderId = rdoRecordset.GetFolderId() ?? folderId;
                        if (localFolderIdDictionary.ContainsKey(localFolderId))
                        {
                            localFolderId = localFolderIdDictionary[localFolderId];
                        }
                        else
                        {
                            logger.LogInformation("Actually Calling GetFolderFromId. This should be rare");
                            var helperFolder = RDOFolderUtils.GetFolderFromId(rdoStore, localFolderId);
                            localFolderIdDictionary[localFolderId] = helperFolder.EntryID;
                            if (localFolderId != helperFolder.EntryID)
                            {
                                logger.LogError("IMPORTANT IMPORTANT LOG: Folders different {localFolderId} {helperId}", localFolderId, helperFolder.EntryID);
                            }
                            localFolderId = helperFolder.EntryID;
                        }
                        
                        var outlookHeader = new OutlookEmailHeader()
                        {
                            Id = new Client.Outlook.Model.OutlookEntryId(localStoreId, entryId),
                            FolderId = localFolderId,
                            IsDeleted = false
                        };
                        
                        if (rdoRecordset.Fields["PR_LAST_MODIFICATION_TIME"].Value != DBNull.Value)
                        {
                            outlookHeader.LastModified = ((DateTime)rdoRecordset.Fields["PR_LAST_MODIFICATION_TIME"].Value).ToUniversalTime();
                        }
                        
                        if (rdoRecordset.Fields["PR_MESSAGE_ID"].Value != DBNull.Value)
                        {
                            outlookHeader.MessageId = (string)rdoRecordset.Fields["PR_MESSAGE_ID"].Value;
                        } else
                        {
                            // Without PR_MESSAGE_ID, the message is keyed by its entry id, so
                            // DeleteDuplicate puts it in a group by itself.
                            outlookHeader.MessageId = outlookHeader.Id.EntryId;
                        }
                        
                        if (rdoRecordset.Fields["PR_SUBJECT"].Value != DBNull.Value)
                        {
                            outlookHeader.Subject = (string)rdoRecordset.Fields["PR_SUBJECT"].Value;
                        }
                        
                        // This read is unguarded, but the query's IS NOT NULL condition keeps the
                        // field from being DBNull.
                        var lastModified = ((DateTime)rdoRecordset.Fields["PR_LAST_MODIFICATION_TIME"].Value).ToUniversalTime();
                        // Rows are taken until pageSize is reached. After that, rows with the same
                        // time as the last one taken are still added, and the first later row ends
                        // the page. Ties must stay together because the next query uses a strict
                        // greater-than on maxLastModified and would skip leftover rows at that
                        // time. Example with pageSize 2 and times t1, t2, t2, t3: t1 and t2 fill
                        // the page, the second t2 joins as a tie, and t3 sets isDone. The call
                        // then returns done false with maxLastModified t2.
                        if (headers.Count < pageSize)
                        {
                            headers.Add(outlookHeader);
                            maxLastModified = lastModified;
                        }
                        else if(lastModified == maxLastModified)
                        {
                            headers.Add(outlookHeader);
                        }
                        else
                        {
                            // maxLastModified holds the time of the last row taken into the page.
                            // It stays at modifiedAfter if no row was taken.
                            isDone = true;
                            break;
                        }
                    }
                    catch (Exception e)
                    {
                        // A row that fails to read is logged and skipped, and the page continues
                        // with the next row.
                        logger.LogError(e, "Error while reading Header"); 
                    }
                    finally
                    {
                        rdoRecordset.MoveNext();
                    }
                }

                // done is the inverse of isDone: true means the recordset ran out, and false means
                // rows remain after maxLastModified.
                return (headers, !isDone, maxLastModified);
            }
            finally
            {
                // Each cleanup step has its own try, so a failure closing the recordset or
                // releasing one COM object does not stop the others or the session return.
                try
                {
                    if (rdoRecordset != null)
                    { 
                        rdoRecordset.Close();
                    }
                }
                catch (Exception e)
                {
                    logger.LogError(e, "Error while closing recordset"); 
                }
                
                try
                {
                    if (rdoFolder != null)
                    {
                        rdoFolder.ReleaseComObject();
                    }
                }
                catch (Exception e)
                {
                    logger.LogError(e, "Error while releasing Com Object"); 
                }
                
                try
                {
                    if (rdoStore != null)
                    {
                        rdoStore.ReleaseComObject();
                    }
                }
                catch (Exception e)
                {
                    logger.LogError(e, "Error while releasing Com Object"); 
                }
                mySessionCache.ReturnRDOSession(profile, session);
            }
        }

        /// <summary>
        /// Uses a page size of 10000.
        /// </summary>
        public (IList<OutlookEmailHeader>, bool, DateTime) LoadAllHeader(string profile, string storeId, string folderId, DateTime modifiedAfter)
        {
            return LoadAllHeader(profile, storeId, folderId, modifiedAfter, 10000);
        }

        public OutlookEmail Get(string profile, string storeId, string entryId)
        {
            var session = mySessionCache.GetRDOSession(profile);
            try
            {
                // The message is opened for reading, and a null result becomes an
                // ArgumentException naming the entry id.
                var email = session.GetMessageFromID(entryId, storeId, MapiBestAccess);
                if (email == null)
                {
                    throw new ArgumentException("Email could not be retrieved for entryId: " + entryId);
                }

                try
                {
                    // ToEmail runs before the finally below releases the message, because it reads
                    // the live message and saves it to a file.
                    return ToEmail(session, email);
                }
                finally
                {
                    email.ReleaseComObject();
                }

            }
            finally
            {
                mySessionCache.ReturnRDOSession(profile, session);
            }
        }

        /// <summary>
        /// Imports the XML/HTML file named by entity.FileId into a new post item in the target
        /// folder. It returns a fresh OutlookEmail read back through Get, which carries the saved
        /// item's own ids and a newly exported FileId.
        /// </summary>
        public OutlookEmail Save(string profile, string storeId, string folderId, OutlookEmail entity)
        {
            var session = mySessionCache.GetRDOSession(profile);
            try
            {
                var store = RDOStoreUtils.GetStoreFromId(session, storeId);
                var folder = RDOFolderUtils.GetFolderFromId(store, folderId);
                RDOMail newMail = null;
                try
                {
                    // FileId is a bare file name and is resolved under the file service's base
                    // folder.
                    var filePath = myFileInfoService.GetFileNameFromFileId(entity.FileId);
                    newMail = folder.Items.Add(rdoItemType.olPostItem);
                    newMail.Import(filePath, rdoSaveAsType.olXMLHTMLOverwriteCurrentFormat);
                    newMail.Sent = true;  // Needed to add emails into Outbox; https://www.add-in-express.com/creating-addins-blog/2015/06/03/put-messages-to-outbox/
                    newMail.Save();
                    // Get borrows its own session from the cache, and it runs while newMail is
                    // still held, so both ids are read before the finally releases it.
                    return Get(profile, newMail.Store.EntryID, newMail.EntryID);

                }
                finally
                {
                    if (newMail != null)
                    {
                        newMail.ReleaseComObject();
                    }
                    if (folder != null)
                    {
                        folder.ReleaseComObject();
                    }
                    if (store != null)
                    {
                        store.ReleaseComObject();
                    }
                }
            }
            finally
            {
                mySessionCache.ReturnRDOSession(profile, session);
            }
        }

        public OutlookEmail Update(string profile, OutlookEmail entity)
        {
            throw new NotSupportedException();
        }

        public void Delete(string profile, string storeId, string entryId)
        {
            var session = mySessionCache.GetRDOSession(profile);
            try
            {
                RDOMail mail = null;
                try
                {
                    mail = session.GetMessageFromID(entryId, storeId, MapiBestAccess | MapiModify);
                    mail.Delete();
                }
                finally
                {
                    mail.ReleaseComObject();
                }
            }
            finally
            {
                mySessionCache.ReturnRDOSession(profile, session);
            }
        }

        /// <summary>
        /// Removes messages sharing a MessageId within one folder, keeping the one with the
        /// earliest LastModified. A failed delete is logged and the remaining deletions continue.
        /// </summary>
        public void DeleteDuplicate(string profile, string storeId, string folderId)
        {
            logger.LogInformation("Going to delete duplicate emails");
            // With int.MaxValue as page size, headers.Count < pageSize always holds, so the whole
            // folder is loaded in one call.
            var allEmails = LoadAllHeader(profile, storeId, folderId, OutlookConstants.OutlookMinDateTime, int.MaxValue);
            var outlookEmailHeaders = allEmails.headers;
            IDictionary<string, IList<OutlookEmailHeader>> allEmailsDict = new Dictionary<string, IList<OutlookEmailHeader>>();
            IList<OutlookEmailHeader> blankMessageIds = new List<OutlookEmailHeader>();
            foreach (var header in outlookEmailHeaders)
            {
                var messageId = header.MessageId;
                // Headers whose message id is empty or whitespace are only logged, never deleted.
                if (string.IsNullOrWhiteSpace(messageId))
                {
                    blankMessageIds.Add(header);
                }
                else
                {
                    // Grouping uses the dictionary's default comparer, so message ids must match
                    // exactly, including case.
                    allEmailsDict.TryGetValue(messageId, out var allEmailsForId);
                    if (allEmailsForId == null)
                    {
                        allEmailsForId = new List<OutlookEmailHeader>();
                        allEmailsDict[messageId] = allEmailsForId;
                    }

                    allEmailsForId.Add(header);
                }
            }

            logger.LogInformation("Total number of blank messageId {Count}", blankMessageIds.Count);
            foreach (var blankMessageId in blankMessageIds)
            {
                logger.LogInformation("Email with blank message id {Subject} {Date}", blankMessageId.Subject, blankMessageId.LastModified);
            }

            // Every member beyond the first in each group counts as a duplicate: groups of 3 and 1
            // give (3 + 1) - 2 = 2.
            var totalDuplicates = allEmailsDict.Values.Select(m => m.Count).Sum() - allEmailsDict.Count;
            logger.LogInformation("Calculated Total Duplicates {Count}", totalDuplicates);
            foreach (var list in allEmailsDict.Values)
            {
                if (list.Count > 1)
                {
                    // Sorting ascending and starting at index 1 keeps the earliest copy, and
                    // because OrderBy is stable, ties keep the first one met.
                    var sortedList = list.OrderBy(m => m.LastModified).ToList();
                    for (var i = 1; i < sortedList.Count; i++)
                    {
                        var header = sortedList[i];
                        logger.LogInformation("Going to Delete {Subject} {Date}", header.Subject, header.LastModified);
                        try
                        {
                            // Each deletion goes through Delete, which borrows and returns its own
                            // session.
                            Delete(profile, header.Id.StoreId, header.Id.EntryId);
                        }
                        catch (Exception e)
                        {
                            logger.LogError(e, "Error While Deleting. One reason can be that you do not have the email open in outlook. {Subject} {Date}", header.Subject, header.LastModified);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies ids and basic fields from a live message, then exports its body to an XML/HTML
        /// file whose name becomes FileId. A null message gives null.
        /// </summary>
        private OutlookEmail ToEmail(RDOSession session, RDOMail mail)
        {
            if (mail == null)
            {
                return null;
            }
            
            // The .msg file and the .html file share one random base name in the file service's
            // folder, e.g. X.msg and X.html.
            var tempFile = myFileInfoService.GetRandomFileName("msg");
            var tempFileWithHtml = Path.ChangeExtension(tempFile, "html");
            var entity = new OutlookEmail();

            var store = RDOStoreUtils.GetStoreFromId(session, mail.Store.EntryID);
            logger.LogInformation("Store entry id of parent folder is {EntryId}", ((RDOFolder) mail.Parent).EntryID);
            // Re-opening the store and parent folder by id gives the EntryID values they report,
            // as LoadAllHeader does for its headers.
            var parent = RDOFolderUtils.GetFolderFromId(store, ((RDOFolder) mail.Parent).EntryID);
            logger.LogInformation("Parent Entry is {EntryId}", parent?.EntryID);
            
            entity.Id = new Client.Outlook.Model.OutlookEntryId(store.EntryID, mail.EntryID);
            entity.FolderId = parent?.EntryID;
            entity.IsDeleted = false;
            entity.Subject = mail.Subject;
            entity.LastModified = mail.LastModificationTime.ToUniversalTime();
            entity.Body = mail.Body;
            
            // The message is copied to a Unicode .msg file and reopened as a standalone message,
            // so the HTML export and the later Delete act on that copy.
            mail.SaveAs(tempFile, rdoSaveAsType.olMSGUnicode);
            RDOMail tempMail = null;
            
            try
            {
                tempMail = session.GetMessageFromMsgFile(tempFile);
                
                try
                {
                    // A failure here is only logged; the checks below decide whether to retry.
                    tempMail.SaveAs(tempFileWithHtml, rdoSaveAsType.olXMLHTML);
                }
                catch (Exception e)
                {
                    logger.LogError(e, "Error while doing tempMail.SaveAs. Trying SaveAs with overwriteCurrentFormat");
                }
                
                bool requireAttachmentFix = false;
                var parentFolder = (RDOFolder) mail.Parent;
                // The fallback runs when the export is missing or empty, or when the round-trip
                // check returns false. It re-exports with the overwrite-current-format option and
                // flags the email with RequireAttachmentFix.
                if (!File.Exists(tempFileWithHtml) || new FileInfo(tempFileWithHtml).Length == 0 || !CheckXmlHtmlIsWrong((rdoBodyFormat) mail.BodyFormat, mail.Body, parentFolder, tempFileWithHtml))
                {
                    logger.LogError("Error while doing tempMail.SaveAs. Trying SaveAs with overwriteCurrentFormat");
                    try
                    {
                        tempMail?.SaveAs(tempFileWithHtml, rdoSaveAsType.olXMLHTMLOverwriteCurrentFormat);
                    }
                    catch (Exception e)
                    {
                        logger.LogError(e, "Error while doing tempMail.SaveAs with overwriteCurrentFormat");
                    }
                    
                    requireAttachmentFix = true;
                }
                // If neither export produced a non-empty file, the call fails, but the finally
                // below still deletes and releases the temporary message.
                if (!File.Exists(tempFileWithHtml) || new FileInfo(tempFileWithHtml).Length == 0)
                {
                    throw new ApplicationException("Could not save email body as html");
                }

                entity.RequireAttachmentFix = requireAttachmentFix;
                // FolderId is set again from the message's own parent, replacing the value
                // resolved through the store above.
                entity.FolderId = parentFolder.EntryID;
            }
            finally
            {
                if (tempMail != null)
                {
                    tempMail.Delete();
                    tempMail.ReleaseComObject();
                }
            }

            // Only the file name is kept; Save turns it back into the full path through
            // GetFileNameFromFileId.
            entity.FileId = myFileInfoService.GetFileIdFromFileName(tempFileWithHtml);
            return entity;
        }

        /// <summary>
        /// Returns false when a non-plain original body comes back as plain text, or when a
        /// non-blank plain body comes back blank, and true otherwise. The import lands in a new
        /// post item created in the message's own folder.
        /// </summary>
        private bool CheckXmlHtmlIsWrong(rdoBodyFormat originalBodyFormat, string originalBody, RDOFolder parentFolder, string tempFilePath)
        {
            // Create a temp item in the same folder and then import and re-read content
            var newMail = parentFolder.Items.Add(rdoItemType.olPostItem);
            newMail.Import(tempFilePath, rdoSaveAsType.olXMLHTMLOverwriteCurrentFormat);
            var tempMailBodyFormat = (rdoBodyFormat) newMail.BodyFormat;
            if (originalBodyFormat != rdoBodyFormat.olFormatPlain && tempMailBodyFormat == rdoBodyFormat.olFormatPlain)
            {
                return false;
            }
            if (originalBodyFormat == rdoBodyFormat.olFormatPlain && !string.IsNullOrWhiteSpace(originalBody) && string.IsNullOrWhiteSpace(newMail.Body))
            {
                return false;
            }
            return true;
        }
    }
}
