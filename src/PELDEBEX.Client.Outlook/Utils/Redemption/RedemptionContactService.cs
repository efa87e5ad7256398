/*
 * Reads, creates, updates and deletes Outlook contacts through Redemption's RDO objects, and maps
 * them to and from OutlookContact. Each public method borrows an RDOSession for its profile from
 * the session cache and hands it back in a finally block, and it releases the COM objects it opens
 * the same way. Header sync runs one SQL query over the folder's MAPI table, filtered and ordered
 * by last modification time. It returns a capped batch, a completion flag and the newest timestamp
 * taken. Full reads go through ConvertToOutlookContact. Writes go through AssignValues, whose
 * helpers clear each group of contact fields and then refill it by label, with a fallback pass for
 * unlabeled or surplus entries. Create and update both save the item and then read it back.
 */
namespace PELDEBEX.Utils.Redemption
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using Microsoft.Extensions.Logging;

    using ADODB;

    using global::Redemption;

    using PELDEBEX.Client.Outlook;
    using PELDEBEX.Client.Outlook.Model;
    using PELDEBEX.Utils.Common;
    using PELDEBEX.Utils.Mail;

    using _Recordset = ADODB._Recordset;
    using Field = ADODB.Field;

    /// <summary>
    /// Holds no per-call state besides the two injected services, so one instance can serve any
    /// profile. The profile string passed to every public method picks the session.
    /// </summary>
    public class RedemptionContactService : IRedemptionContactService, IEntityService<OutlookContact, OutlookContactHeader>
    {
        /// <summary>
        /// Passed unchanged to every message and address-entry lookup in this class: Get, Update,
        /// Delete and CreateEmailAddress.
        /// </summary>
        private const ulong MessageOpenFlags = 17;

        /// <summary>
        /// The logger category comes from the declaring type found through reflection, so it names
        /// this class without a string literal.
        /// </summary>
        private readonly ILogger _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Sessions are borrowed per call with GetRDOSession and must be handed back with
        /// ReturnRDOSession for the same profile. Every public method does this in a finally block.
        /// </summary>
        private readonly ISessionCache _sessionCache;
        /// <summary>
        /// Used only to get a temporary file path when a contact picture has to be written.
        /// </summary>
        private readonly IFileInfoService _fileInfoService;

        /// <summary>
        /// Both dependencies are stored as given, with no null checks.
        /// </summary>
        public RedemptionContactService(ISessionCache sessionCache, IFileInfoService fileInfoService)
        {
            this._sessionCache = sessionCache;
            this._fileInfoService = fileInfoService;
        }

        #region IRedemptionContactService
        /// <summary>
        /// Returns (headers, complete, latestModified). complete is false only when the batch cap
        /// stopped the scan early. latestModified is the timestamp of the last row counted under
        /// the cap, or the clamped modifiedAfter when no row was added. The two path caches live
        /// only for this call and map a raw store or folder id from a row to the EntryID that the
        /// lookup resolved.
        /// </summary>
        internal (IList<OutlookContactHeader>, bool, DateTime) LoadAllHeader(RDOSession session, RDOStore store, RDOFolder folder, DateTime modifiedAfter)
        {
            var folderPathCache = new Dictionary<string, string>();
            var storePathCache = new Dictionary<string, string>();

            // Dates earlier than the Outlook minimum are raised to it before they are formatted
            // into the query. For example, DateTime.MinValue becomes
            // OutlookConstants.OutlookMinDateTime, and that value is also what the method returns
            // as latestModified when nothing matches.
            if (modifiedAfter < OutlookConstants.OutlookMinDateTime)
            {
                modifiedAfter = OutlookConstants.OutlookMinDateTime;
            }
            var items = folder.Items;
            // Many more columns are selected than the loop reads. Rows only use EntryID, StoreID,
            // FolderID, LastModificationTime, the three name parts and the three email addresses.
            var sql = @"SELECT ""EntryID"", ""LastModificationTime"", ""SubFolder"" ";

            // # region "Columns"
            sql += @",""FolderID"",""StoreID""";
            sql += @",""Birthday"",""Anniversary"",""AssistantName"",""AssistantTelephoneNumber""";
            sql += @",""Business2TelephoneNumber"",""BusinessFaxNumber"",""BusinessTelephoneNumber""";
            sql += @",""Callback"",""CarTelephoneNumber"",""Categories""";
            sql += @",""CompanyName"",""Department"",""Email1Address"",""Email1DisplayName"",""Email1AddressType"",""Email1EntryID""";
            sql += @",""Email2Address"",""Email2DisplayName"",""Email2AddressType"",""Email2EntryID""";
            sql += @",""Email3Address"",""Email3DisplayName"",""Email3AddressType"",""Email3EntryID""";

            sql += @",""FirstName"",""MiddleName"",""LastName"",""Suffix""";
            sql += @",""FullName"",""GetInspector"",""Headers"",""HTMLBody"",""Links"",""LinkSite""";
            sql += @",""HomeAddress"",""HomeAddressStreet"",""HomeAddressCity"",""HomeAddressState""";
            sql += @",""HomeAddressPostalCode"",""HomeAddressCountry""";
            sql += @",""Manager"",""ManagerName"",""MobileTelephoneNumber"",""NickName"",""OfficeLocation""";
            sql += @",""OtherAddress"",""OtherAddressStreet"",""OtherAddressCity"",""OtherAddressState""";
            sql += @",""OtherAddressPostalCode"",""OtherAddressCountry""";
            sql += @",""Creator"",""CreationTime""";
            sql += @",""BillingInformation"",""Body"",""Categories"",""DLName""";
            sql += @",""FTPSite"",""Importance"",""IsConflict"",""ISDNNumber"",""MessageClass""";

            sql += @" FROM ""Contacts""";

            // modifiedAfter is formatted into the filter with its default string form, and the
            // comparison is strictly greater than, so a row stamped exactly at modifiedAfter is
            // not returned.
            var where = $" WHERE \"LastModificationTime\" > '{modifiedAfter}'";
            // Ascending order means each row added under the cap carries a timestamp at least as
            // new as the previous one. That makes latestModified the newest stamp among the
            // collected rows.
            var query = sql + ((where == "") ? "" : where) + " ORDER BY \"LastModificationTime\"";

            _Recordset result = null;
            try
            {
                // The recordset is assigned before anything else can throw, so the outer finally
                // can close it whenever the query itself succeeded.
                result = (_Recordset)items.MAPITable.ExecSQL(query);
                this._logger.LogDebug("Column [{ColumnNames}] loaded from folder [{FolderName}].", query, folder.Name);

                var lst = new List<OutlookContactHeader>();
                var latestModified = modifiedAfter;
                var isTruncated = false;
                // Each row is handled in its own try. A failure is logged and the row is skipped,
                // while the finally still advances the cursor, so one bad row does not end the
                // scan.
                while (!result.EOF)
                {
                    try
                    {
                        // A row with no entry id is dropped. The continue still runs the finally,
                        // which calls MoveNext, so the loop does not stall on that row.
                        var entryId = result.GetEntryId();
                        if (string.IsNullOrEmpty(entryId))
                        {
                            continue;
                        }

                        // Rows without a StoreID column value fall back to the folder's own store
                        // id.
                        var storeId = result.GetStoreId() ?? folder.StoreID;
                        // The cache key is the raw id from the row, and the value is the EntryID
                        // of the store the lookup returned. Later rows with the same raw id reuse
                        // it without another lookup. The logged mismatch only records that the two
                        // ids differ, and the resolved id is used regardless.
                        if (storePathCache.TryGetValue(storeId, out var cachedStorePath))
                        {
                            storeId = cachedStorePath;
                        }
                        else
                        {
                            this._logger.LogInformation("Store path cache miss.");

                            var s = RDOStoreUtils.GetStoreFromId(session, storeId);
                            storePathCache[storeId] = s.EntryID;
                            if (storeId != s.EntryID)
                            {
                                this._logger.LogError("Store ids did not match from lookup. In cache [{StoreIdIncache}], Lookup [{StoreIdLookup}]", storeId, s.EntryID);
                            }
                            storeId = s.EntryID;
                        }

                        // Same scheme as the store cache, but the folder lookup always uses the
                        // store passed into this method, not the store resolved for the row.
                        var folderId = result.GetFolderId() ?? folder.EntryID;
                        if (folderPathCache.TryGetValue(folderId, out var cachedFolderPath))
                        {
                            folderId = cachedFolderPath;
                        }
                        else
                        {
                            this._logger.LogInformation("Folder path cache miss.");

                            var f = RDOFolderUtils.GetFolderFromId(store, folderId);
                            folderPathCache[folderId] = f.EntryID;
                            if (folderId != f.EntryID)
                            {
                                this._logger.LogError("Folder ids did not match from lookup. In cache [{FolderIdIncache}], Lookup [{FolderIdLookup}]", folderId, f.EntryID);
                            }
                            folderId = f.EntryID;
                        }

                        // LastModificationTime is cast to DateTime directly, so a null value there
                        // throws. The catch below logs that and the row is skipped. The stored
                        // time is converted to UTC.
                        var header = new OutlookContactHeader()
                                     {
                                         Id = new OutlookEntryId(storeId, entryId),
                                         FolderId = folderId,
                                         LastModified = ((DateTime)result.Fields["LastModificationTime"].Value).ToUniversalTime(),
                                         IsDeleted = false
                                     };

                        // Each optional column is copied only when it is not DBNull. A missing
                        // name stays at the header's default, and a missing email adds nothing, so
                        // EmailAddresses can hold zero to three entries in slot order.
                        if (result.Fields["FirstName"].Value != DBNull.Value)
                        {
                            header.FirstName = (string)result.Fields["FirstName"].Value;
                        }
                        if (result.Fields["LastName"].Value != DBNull.Value)
                        {
                            header.LastName = (string)result.Fields["LastName"].Value;
                        }
                        if (result.Fields["MiddleName"].Value != DBNull.Value)
                        {
                            header.MiddleName = (string)result.Fields["MiddleName"].Value;
                        }
                        if (result.Fields["Email1Address"].Value != DBNull.Value)
                        {
                            header.EmailAddresses.Add((string)result.Fields["Email1Address"].Value);
                        }
                        if (result.Fields["Email2Address"].Value != DBNull.Value)
                        {
                            header.EmailAddresses.Add((string)result.Fields["Email2Address"].Value);
                        }
                        if (result.Fields["Email3Address"].Value != DBNull.Value)
                        {
                            header.EmailAddresses.Add((string)result.Fields["Email3Address"].Value);
                        }

                        // Batch cap. Up to 10000 headers are collected, and latestModified follows
                        // the last one added. After that, a row whose LastModified equals
                        // latestModified is still added. Any other row ends the batch without being
                        // added: latestModified keeps the last added row's timestamp and the result
                        // is flagged as not complete. Example: with 10000 rows collected, a row
                        // stamped later than latestModified stops the loop and that row is not
                        // added.
                        if (lst.Count < 10000)
                        {
                            lst.Add(header);
                            // Only rows added under the cap move latestModified. Rows added
                            // afterwards share its value anyway.
                            latestModified = header.LastModified;
                        }
                        else if (header.LastModified == latestModified)
                        {
                            // If latestModified is passed back as the next modifiedAfter, the
                            // strict greater-than filter would skip rows that share it. Taking
                            // every such row here keeps them from being missed.
                            lst.Add(header);
                        }
                        else
                        {
                            // break leaves the while loop. The finally still calls MoveNext once
                            // before the loop ends, which has no effect on the result.
                            isTruncated = true;
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        this._logger.LogError(ex, "Error while retrieving contact.");
                    }
                    finally
                    {
                        result.MoveNext();
                    }
                }

                // Example: 10003 matching rows where rows 10000 to 10002 share one timestamp T,
                // and row 10003 is later. The first three rows past the cap are added, the last
                // one truncates the batch, and the method returns 10002 headers, false and T.
                return (lst, !isTruncated, latestModified);
            }
            finally
            {
                // Closing is attempted even when the query or the loop threw. A close failure is
                // only logged, so it cannot replace the original exception.
                try
                {
                    if (result != null)
                    {
                        result.Close();
                    }
                }
                catch (Exception e)
                {
                    this._logger.LogError(e, "Error while closing record set.");
                }
            }
        }

        /// <summary>
        /// Resolves the store and folder from their ids, then delegates to the internal overload
        /// with the same session.
        /// </summary>
        public (IList<OutlookContactHeader>, bool, DateTime) LoadAllHeader(string profile, string storeId, string folderId, DateTime modifiedAfter)
        {
            var session = this._sessionCache.GetRDOSession(profile);
            RDOStore store = null;
            RDOFolder folder = null;
            try
            {
                store = RDOStoreUtils.GetStoreFromId(session, storeId);
                folder = RDOFolderUtils.GetFolderFromId(store, folderId);
                return this.LoadAllHeader(session, store, folder, modifiedAfter);
            }
            finally
            {
                // Folder and store are released in separate try blocks, so a failure releasing one
                // still lets the other be released and the session be returned. Either may still
                // be null if its lookup threw.
                try
                {
                    if (folder != null)
                    {
                        folder.ReleaseComObject();
                    }
                }
                catch (Exception e)
                {
                    this._logger.LogError(e, "Error while releasing COM object.");
                }

                try
                {
                    if (store != null)
                    {
                        store.ReleaseComObject();
                    }
                }
                catch (Exception e)
                {
                    this._logger.LogError(e, "Error while releasing COM object.");
                }

                this._sessionCache.ReturnRDOSession(profile, session);
            }
        }

        /// <summary>
        /// The `as` cast makes a missing result, or one that is not a contact item, come out as
        /// null, and that raises ArgumentException. The message is released after conversion
        /// whether or not conversion throws.
        /// </summary>
        internal OutlookContact Get(RDOSession session, string storeId, string entryId)
        {
            var message = session.GetMessageFromID(entryId, storeId, MessageOpenFlags) as RDOContactItem;
            if (message == null)
            {
                throw new ArgumentException("No calendar item wth entry id [" + entryId);
            }

            try
            {
                return ConvertToOutlookContact(session, message);
            }
            finally
            {
                message.ReleaseComObject();   
            }
        }

        /// <summary>
        /// Thin wrapper that borrows a session for the profile around the internal Get.
        /// </summary>
        public OutlookContact Get(string profile, string storeId, string entryId)
        {
            var session = this._sessionCache.GetRDOSession(profile);
            try
            {
                return this.Get(session, storeId, entryId);
            }
            finally
            {
                this._sessionCache.ReturnRDOSession(profile, session);
            }
        }

        /// <summary>
        /// Creates a new contact in the given folder, copies the entity onto it and saves it. It
        /// then returns a fresh read of the stored item, so the result carries the new item's ids
        /// and the values as the store holds them.
        /// </summary>
        public OutlookContact Save(string profile, string storeId, string folderId, OutlookContact entity)
        {
            var session = this._sessionCache.GetRDOSession(profile);
            RDOStore store = null;
            RDOFolder folder = null;

            try
            {
                store = RDOStoreUtils.GetStoreFromId(session, storeId);
                folder = RDOFolderUtils.GetFolderFromId(store, folderId);

                // The new item must exist before AssignValues runs, because every helper writes
                // straight onto this RDO object.
                var newMessage = (RDOContactItem)folder.Items.Add(rdoItemType.olContactItem);
                try
                {
                    newMessage = AssignValues(entity, newMessage);
                    newMessage.Save();
                    // The ids are read from the item after Save, and the re-read uses the same
                    // borrowed session before it is returned.
                    return this.Get(session, newMessage.Store.EntryID, newMessage.EntryID);
                }
                finally
                {
                    newMessage.ReleaseComObject();
                }
            }
            finally
            {
                // The extension ignores null and swallows release errors.
                folder.ReleaseComObject();
                store.ReleaseComObject();
                this._sessionCache.ReturnRDOSession(profile, session);
            }
        }

        /// <summary>
        /// Opens the existing item named by entity.Id, overwrites its fields with AssignValues,
        /// saves it and returns a fresh read. If the item is not found or is not a contact,
        /// ArgumentException is thrown.
        /// </summary>
        public OutlookContact Update(string profile, OutlookContact entity)
        {
            var session = this._sessionCache.GetRDOSession(profile);

            try
            {
                var message = session.GetMessageFromID(entity.Id.EntryId, entity.Id.StoreId, MessageOpenFlags) as RDOContactItem;

                if (message == null)
                {
                    throw new ArgumentException($"Cannot load appointment with id '{entity.Id}'");
                }

                try
                {
                    message = AssignValues(entity, message);
                    message.Save();

                    return this.Get(session, message.Store.EntryID, message.EntryID);
                }
                finally
                {
                    message.ReleaseComObject();
                }
            }
            finally
            {
                this._sessionCache.ReturnRDOSession(profile, session);
            }
        }

        /// <summary>
        /// A missing or non-contact item is not an error here: it is logged and the method returns
        /// without doing anything.
        /// </summary>
        public void Delete(string profile, string storeId, string entryId)
        {
            var session = this._sessionCache.GetRDOSession(profile);

            try
            {
                var message = session.GetMessageFromID(entryId, storeId, MessageOpenFlags) as RDOContactItem;

                if (message == null)
                {
                    this._logger.LogInformation("No item with Id was found to delete.");
                    return;
                }

                try
                {
                    message.Delete();
                }
                finally
                {
                    message.ReleaseComObject();
                }
            }
            finally
            {
                this._sessionCache.ReturnRDOSession(profile, session);
            }
        }
        #endregion

        #region Mapping
        /// <summary>
        /// Builds a full OutlookContact from an open contact item. A null item gives null. Store
        /// and folder are looked up again through the utility methods, and the ids taken from those
        /// lookups go into the result. LastModified is converted to UTC, matching the header query.
        /// </summary>
        private OutlookContact ConvertToOutlookContact(RDOSession session, RDOContactItem message)
        {
            if (message == null)
            {
                return null;
            }

            var entity = new OutlookContact();

            var store = RDOStoreUtils.GetStoreFromId(session, message.Store.EntryID);
            var folder = RDOFolderUtils.GetFolderFromId(store, ((RDOFolder)message.Parent).EntryID);

            entity.Id = new OutlookEntryId(store.EntryID, message.EntryID);
            entity.FolderId = folder?.EntryID;
            entity.IsDeleted = false;
            entity.LastModified = message.LastModificationTime.ToUniversalTime();

            entity.FirstName = message.FirstName;
            entity.LastName = message.LastName;
            entity.MiddleName = message.MiddleName;
            entity.EmailAddresses = GetEmailAddresses(session, message);
            entity.CompanyName = message.CompanyName;
            entity.Birthday = message.Birthday;
            entity.Anniversary = message.Anniversary;
            entity.Spouse = message.Spouse;
            entity.Department = message.Department;
            entity.ManagerName = message.ManagerName;
            entity.OfficeLocation = message.OfficeLocation;
            entity.AssistantName = message.AssistantName;
            entity.Profession = message.Profession;
            entity.NickName = message.NickName;
            entity.Suffix = message.Suffix;
            // Categories are split on commas with empty pieces removed and no trimming. For
            // example, "A,,B, C" gives "A", "B" and " C". A null Categories value gives an empty
            // list rather than null.
            entity.CategoryNames = message.Categories?.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList() ?? new List<string>();
            entity.JobTitle = message.JobTitle;
            entity.Title = message.Title;
            entity.Body = message.Body;
            entity.Webpage = message.WebPage;
            // Phones, addresses and photos are each rebuilt as new lists from the item's
            // individual fields, so the entity never shares a collection with the message.
            entity.PhoneNumbers = GetPhoneNumbers(message);
            entity.Addresses = GetAddresses(message);
            entity.Photos = GetPhotoData(message);

            return entity;
        }

        /// <summary>
        /// A null entity leaves the item untouched. Otherwise scalar fields are copied as they are,
        /// and the grouped fields (emails, phones, addresses, categories, picture) go through
        /// helpers that first clear their group, so values absent from the entity do not survive on
        /// the item. The same message instance is returned.
        /// </summary>
        private RDOContactItem AssignValues(OutlookContact entity, RDOContactItem message)
        {
            if (entity == null)
            {
                return message;
            }

            message.FirstName = entity.FirstName;
            message.LastName = entity.LastName;
            message.MiddleName = entity.MiddleName;
            this.AssignEmailAddresses(entity, message);
            message.Birthday = entity.Birthday;
            message.Anniversary = entity.Anniversary;
            message.Spouse = entity.Spouse;
            message.Department = entity.Department;
            message.ManagerName = entity.ManagerName;
            message.OfficeLocation = entity.OfficeLocation;
            message.AssistantName = entity.AssistantName;
            message.Profession = entity.Profession;
            message.NickName = entity.NickName;
            message.Suffix = entity.Suffix;

            message.CompanyName = entity.CompanyName;
            message.JobTitle = entity.JobTitle;
            message.Title = entity.Title;

            message.WebPage = entity.Webpage;
            message.Body = entity.Body;
            this.AssignPhoneNumbers(entity, message);
            this.AssignAddresses(entity, message);
            // AssignCategories reads entity.CategoryNames.Count directly, so the entity's category
            // list has to be set.
            this.AssignCategories(entity, message);
            this.AssignPhotoData(entity, message);

            return message;
        }

        /// <summary>
        /// Only the first photo in the entity is used. With no photos, any existing picture is
        /// removed. Otherwise the first attachment is compared byte for byte with that photo, and
        /// an equal picture is kept as it is. A different picture is removed and the new one is
        /// added.
        /// </summary>
        private void AssignPhotoData(OutlookContact entity, RDOContactItem message)
        {
            if (entity.Photos == null || entity.Photos.Count == 0)
            {
                if (message.HasPicture)
                {
                    message.RemovePicture();
                }
            }
            else
            {
                var shouldAddPicture = true;
                var data = entity.Photos[0];

                if (message.HasPicture)
                {
                    // The first attachment is taken to be the picture whenever HasPicture is true.
                    // GetPhotoData relies on the same assumption.
                    var pic = message.Attachments.GetFirst();
                    if (data.IsListEqual((pic.AsArray as byte[])))
                    {
                        shouldAddPicture = false;
                    }
                    else
                    {
                        message.RemovePicture();    
                    }
                }

                if (shouldAddPicture)
                {
                    // AddPicture is given a file path, so the bytes are written to a temporary
                    // file first. The finally deletes that file even if adding the picture throws.
                    var tempPictureFile = this._fileInfoService.GetRandomFileName();
                    File.WriteAllBytes(tempPictureFile, entity.Photos[0]);
                    try
                    {
                        if (File.Exists(tempPictureFile))
                        {
                            message.AddPicture(tempPictureFile);
                        }
                    }
                    finally
                    {
                        File.Delete(tempPictureFile);
                    }
                }
            }
        }

        /// <summary>
        /// Returns zero or one photo. When HasPicture is true, the first attachment's bytes are the
        /// single entry.
        /// </summary>
        private IList<byte[]> GetPhotoData(RDOContactItem message)
        {
            IList<byte[]> photos = new List<byte[]>();

            if (message.HasPicture)
            {
                var pictureAttachment = message.Attachments.GetFirst();
                photos.Add(pictureAttachment.AsArray as byte[]);
            }

            return photos;
        }

        private static IList<EmailAddress> GetEmailAddresses(RDOSession session, RDOContactItem message)
        {
            var addr1 = string.IsNullOrEmpty(message.Email1Address) ? null : CreateEmailAddress(session, message.Email1Address, message.Email1AddressType, message.Email1EntryID, "Email1");
            var addr2 = string.IsNullOrEmpty(message.Email2Address) ? null : CreateEmailAddress(session, message.Email2Address, message.Email2AddressType, message.Email2EntryID, "Email2");
            var addr3 = string.IsNullOrEmpty(message.Email3Address) ? null : CreateEmailAddress(session, message.Email3Address, message.Email3AddressType, message.Email3EntryID, "Email3");
            var addrs = new List<EmailAddress>();
            // Dedup runs on the resolved address, so an Exchange entry whose SMTP address equals a
            // plain address in another slot is also dropped.
            var addrSet = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
            if (addr1 != null && !addrSet.Contains(addr1.EmailAddr))
            {
                addrSet.Add(addr1.EmailAddr);
                addrs.Add(addr1);
            }

            if (addr2 != null && !addrSet.Contains(addr2.EmailAddr))
            {
                addrSet.Add(addr2.EmailAddr);
                addrs.Add(addr2);
            }

            if (addr3 != null && !addrSet.Contains(addr3.EmailAddr))
            {
                addrSet.Add(addr3.EmailAddr);
                addrs.Add(addr3);
            }

            return addrs;
        }

        /// <summary>
        /// For address type "EX" the stored address is not used. Instead the address entry is
        /// fetched by its entry id, and its SMTPAddress becomes the result. Any other type keeps
        /// the stored address text. The label is passed in by the caller.
        /// </summary>
        private static EmailAddress CreateEmailAddress(RDOSession session, string address, string addressType, string entryId, string recipientName)
        {
            if (addressType == "EX")
            {
                var entry = session.GetAddressEntryFromID(entryId, MessageOpenFlags);
                return new EmailAddress { EmailAddr = entry.SMTPAddress, Label = recipientName };
            }

            return new EmailAddress { EmailAddr = address, Label = recipientName };
        }

        /// <summary>
        /// Checks 18 phone fields in a fixed order and adds one labelled entry for each non-empty
        /// field. The labels match the names AssignPhoneNumbers looks for, except "Callback", which
        /// has no labelled slot there and so goes to its fallback pass.
        /// </summary>
        private static IList<OutlookPhone> GetPhoneNumbers(RDOContactItem message)
        {
            var phoneNumber = new List<OutlookPhone>();
            if (!string.IsNullOrEmpty(message.AssistantTelephoneNumber))
            {
                phoneNumber.Add(CreatePhoneNumber(message.AssistantTelephoneNumber, "Assistant"));
            }

            if (!string.IsNullOrEmpty(message.BusinessTelephoneNumber))
            {
                phoneNumber.Add(CreatePhoneNumber(message.BusinessTelephoneNumber, "Business"));
            }

            if (!string.IsNullOrEmpty(message.Business2TelephoneNumber))
            {
                phoneNumber.Add(CreatePhoneNumber(message.Business2TelephoneNumber, "Business2"));
            }

            if (!string.IsNullOrEmpty(message.BusinessFaxNumber))
            {
                phoneNumber.Add(CreatePhoneNumber(message.BusinessFaxNumber, "BusinessFax"));
            }

            if (!string.IsNullOrEmpty(message.CallbackTelephoneNumber))
            {
                phoneNumber.Add(CreatePhoneNumber(message.CallbackTelephoneNumber, "Callback"));
            }

            if (!string.IsNullOrEmpty(message.CarTelephoneNumber))
            {
                phoneNumber.Add(CreatePhoneNumber(message.CarTelephoneNumber, "Car"));
            }

            if (!string.IsNullOrEmpty(message.HomeTelephoneNumber))
            {
                phoneNumber.Add(CreatePhoneNumber(message.HomeTelephoneNumber, "Home"));
            }

            if (!string.IsNullOrEmpty(message.Home2TelephoneNumber))
            {
                phoneNumber.Add(CreatePhoneNumber(message.Home2TelephoneNumber, "Home2"));
            }

            if (!string.IsNullOrEmpty(message.HomeFaxNumber))
            {
                phoneNumber.Add(CreatePhoneNumber(message.HomeFaxNumber, "HomeFax"));
            }

            if (!string.IsNullOrEmpty(message.ISDNNumber))
            {
                phoneNumber.Add(CreatePhoneNumber(message.ISDNNumber, "ISDN"));
            }

            if (!string.IsNullOrEmpty(message.MobileTelephoneNumber))
            {
                phoneNumber.Add(CreatePhoneNumber(message.MobileTelephoneNumber, "Mobile"));
            }

            if (!string.IsNullOrEmpty(message.OtherTelephoneNumber))
            {
                phoneNumber.Add(CreatePhoneNumber(message.OtherTelephoneNumber, "Other"));
            }

            if (!string.IsNullOrEmpty(message.OtherFaxNumber))
            {
                phoneNumber.Add(CreatePhoneNumber(message.OtherFaxNumber, "OtherFax"));
            }

            if (!string.IsNullOrEmpty(message.PagerNumber))
            {
                phoneNumber.Add(CreatePhoneNumber(message.PagerNumber, "Pager"));
            }

            if (!string.IsNullOrEmpty(message.PrimaryTelephoneNumber))
            {
                phoneNumber.Add(CreatePhoneNumber(message.PrimaryTelephoneNumber, "Primary"));
            }

            if (!string.IsNullOrEmpty(message.RadioTelephoneNumber))
            {
                phoneNumber.Add(CreatePhoneNumber(message.RadioTelephoneNumber, "Radio"));
            }

            if (!string.IsNullOrEmpty(message.TelexNumber))
            {
                phoneNumber.Add(CreatePhoneNumber(message.TelexNumber, "Telex"));
            }
            if (!string.IsNullOrEmpty(message.TTYTDDTelephoneNumber))
            {
                phoneNumber.Add(CreatePhoneNumber(message.TTYTDDTelephoneNumber, "TTYTDD"));
            }


            return phoneNumber;
        }

        /// <summary>
        /// The label is stored first and the raw number string as given, with no formatting.
        /// </summary>
        private static OutlookPhone CreatePhoneNumber(string numberStr, string label)
        {
            return new OutlookPhone { Label = label, PhoneNumber = numberStr };
        }

        /// <summary>
        /// Emits up to four addresses in the order Home, Business, Other, Mailing. An address is
        /// included only when its street is non-empty, so one with only a city is left out. Home
        /// fills only Street1, while the other three also map their post office box into Street2.
        /// IsDefault is always false.
        /// </summary>
        private static IList<OutlookAddress> GetAddresses(RDOContactItem message)
        {
            var addresses = new List<OutlookAddress>();

            if (!string.IsNullOrEmpty(message.HomeAddressStreet))
            {
                var homeAddress = new OutlookAddress()
                                  {
                                      City = message.HomeAddressCity,
                                      Country = message.HomeAddressCountry,
                                      Label = "Home",
                                      Zip = message.HomeAddressPostalCode,
                                      Region = message.HomeAddressState,
                                      Street1 = message.HomeAddressStreet,
                                      IsDefault = false
                                  };
                addresses.Add(homeAddress);
            }

            if (!string.IsNullOrEmpty(message.BusinessAddressStreet))
            {
                var homeAddress = new OutlookAddress()
                                  {
                                      City = message.BusinessAddressCity,
                                      Country = message.BusinessAddressCountry,
                                      Label = "Business",
                                      Zip = message.BusinessAddressPostalCode,
                                      Region = message.BusinessAddressState,
                                      Street1 = message.BusinessAddressStreet,
                                      Street2 = message.BusinessAddressPostOfficeBox,
                                      IsDefault = false
                                  };
                addresses.Add(homeAddress);
            }

            if (!string.IsNullOrEmpty(message.OtherAddressStreet))
            {
                var homeAddress = new OutlookAddress()
                                  {
                                      City = message.OtherAddressCity,
                                      Country = message.OtherAddressCountry,
                                      Label = "Other",
                                      Zip = message.OtherAddressPostalCode,
                                      Region = message.OtherAddressState,
                                      Street1 = message.OtherAddressStreet,
                                      Street2 = message.OtherAddressPostOfficeBox,
                                      IsDefault = false
                                  };
                addresses.Add(homeAddress);
            }

            if (!string.IsNullOrEmpty(message.MailingAddressStreet))
            {
                var homeAddress = new OutlookAddress()
                                  {
                                      City = message.MailingAddressCity,
                                      Country = message.MailingAddressCountry,
                                      Label = "Mailing",
                                      Zip = message.MailingAddressPostalCode,
                                      Region = message.MailingAddressState,
                                      Street1 = message.MailingAddressStreet,
                                      Street2 = message.MailingAddressPostOfficeBox,
                                      IsDefault = false
                                  };
                addresses.Add(homeAddress);
            }
            return addresses;
        }
        /// <summary>
        /// Clears the four composite address fields, then works in two passes. In the first pass,
        /// each label (trailing colons trimmed, case-insensitive) fills its slot once, and
        /// "Company" also counts as Business. In the second pass, unlabeled, repeated or unknown
        /// addresses fill the slots still free, in the order Business, Home, Mailing, Other.
        /// Anything beyond that is dropped.
        /// </summary>
        private void AssignAddresses(OutlookContact entity, RDOContactItem message)
        {
            message.OtherAddress = message.HomeAddress = message.BusinessAddress = message.MailingAddress = string.Empty;

            var unprocessedAddress = new List<OutlookAddress>();
            var homeAddressSet = false;
            var businessAddressSet = false;
            var otherAddressSet = false;
            var mailingAddressSet = false;

            // Example: labels "Home", "home:" and "Work". The first fills Home. The second finds
            // Home already set, and "Work" matches nothing, so both are deferred. In the fallback
            // pass, "home:" takes Business and "Work" takes Mailing.
            foreach (var address in entity.Addresses)
            {
                if (string.IsNullOrEmpty(address.Label))
                {
                    unprocessedAddress.Add(address);
                }
                else if (address.Label.TrimEnd(':').Equals("Home", StringComparison.CurrentCultureIgnoreCase) && !homeAddressSet)
                {
                    message.HomeAddressCity = address.City;
                    message.HomeAddressState = address.Region;
                    message.HomeAddressCountry = address.Country;
                    message.HomeAddressPostalCode = address.Zip;
                    message.HomeAddressStreet = address.Street1;
                    message.HomeAddressPostOfficeBox = address.Street2;
                    homeAddressSet = true;
                }
                else if ((address.Label.TrimEnd(':').Equals("Business", StringComparison.CurrentCultureIgnoreCase) || address.Label.TrimEnd(':').Equals("Company", StringComparison.CurrentCultureIgnoreCase)) && !businessAddressSet)
                {
                    message.BusinessAddressCity = address.City;
                    message.BusinessAddressState = address.Region;
                    message.BusinessAddressCountry = address.Country;
                    message.BusinessAddressPostalCode = address.Zip;
                    message.BusinessAddressStreet = address.Street1;
                    message.BusinessAddressPostOfficeBox = address.Street2;
                    businessAddressSet = true;
                }
                else if (address.Label.TrimEnd(':').Equals("Other", StringComparison.CurrentCultureIgnoreCase) && !otherAddressSet)
                {
                    message.OtherAddressCity = address.City;
                    message.OtherAddressState = address.Region;
                    message.OtherAddressCountry = address.Country;
                    message.OtherAddressPostalCode = address.Zip;
                    message.OtherAddressStreet = address.Street1;
                    message.OtherAddressPostOfficeBox = address.Street2;
                    otherAddressSet = true;
                }
                else if (address.Label.TrimEnd(':').Equals("Mailing", StringComparison.CurrentCultureIgnoreCase) && !mailingAddressSet)
                {
                    message.MailingAddressCity = address.City;
                    message.MailingAddressState = address.Region;
                    message.MailingAddressCountry = address.Country;
                    message.MailingAddressPostalCode = address.Zip;
                    message.MailingAddressStreet = address.Street1;
                    message.MailingAddressPostOfficeBox = address.Street2;
                    mailingAddressSet = true;

                }
                else
                {
                    unprocessedAddress.Add(address);
                }
            }

            // This pass tracks free slots with the flags set in the first pass, not by checking
            // the item's fields. So a slot taken by an address with empty parts still counts as
            // used.
            foreach (var address in unprocessedAddress)
            {
                if (!businessAddressSet)
                {
                    message.BusinessAddressCity = address.City;
                    message.BusinessAddressState = address.Region;
                    message.BusinessAddressCountry = address.Country;
                    message.BusinessAddressPostalCode = address.Zip;
                    message.BusinessAddressStreet = address.Street1;
                    message.BusinessAddressPostOfficeBox = address.Street2;
                    businessAddressSet = true;
                }
                else if (!homeAddressSet)
                {
                    message.HomeAddressCity = address.City;
                    message.HomeAddressState = address.Region;
                    message.HomeAddressCountry = address.Country;
                    message.HomeAddressPostalCode = address.Zip;
                    message.HomeAddressStreet = address.Street1;
                    message.HomeAddressPostOfficeBox = address.Street2;
                    homeAddressSet = true;
                }
                else if (!mailingAddressSet)
                {
                    message.MailingAddressCity = address.City;
                    message.MailingAddressState = address.Region;
                    message.MailingAddressCountry = address.Country;
                    message.MailingAddressPostalCode = address.Zip;
                    message.MailingAddressStreet = address.Street1;
                    message.MailingAddressPostOfficeBox = address.Street2;
                    mailingAddressSet = true;
                }
                else if (!otherAddressSet)
                {
                    message.OtherAddressCity = address.City;
                    message.OtherAddressState = address.Region;
                    message.OtherAddressCountry = address.Country;
                    message.OtherAddressPostalCode = address.Zip;
                    message.OtherAddressStreet = address.Street1;
                    message.OtherAddressPostOfficeBox = address.Street2;
                    otherAddressSet = true;

                }

            }
        }

        /// <summary>
        /// Clears Categories and then writes the names joined by a bare comma, for example
        /// ["A","B"] becomes "A,B". ConvertToOutlookContact splits that string back into the same
        /// two names.
        /// </summary>
        private void AssignCategories(OutlookContact entity, RDOContactItem message)
        {
            message.Categories = string.Empty;
            var categoryNames = entity.CategoryNames;
            if (categoryNames.Count > 0)
            {
                message.Categories = string.Join(",", categoryNames.ToArray());
            }
        }

        private void AssignPhoneNumbers(OutlookContact entity, RDOContactItem message)
        {
            // All 17 numbers that the labelled pass can fill are cleared first, so a number
            // missing from the entity is removed from the item.
            message.TelexNumber = message.TTYTDDTelephoneNumber = message.RadioTelephoneNumber = message.PrimaryTelephoneNumber = message.PagerNumber = message.OtherFaxNumber = message.OtherTelephoneNumber = message.MobileTelephoneNumber = message.ISDNNumber = message.HomeFaxNumber
                = message.Home2TelephoneNumber = message.HomeTelephoneNumber = message.CarTelephoneNumber = message.BusinessFaxNumber = message.Business2TelephoneNumber = message.BusinessTelephoneNumber = message.AssistantTelephoneNumber = string.Empty;

            // Each flag records that its field has already taken a labelled number, so the first
            // number with a given label wins and later ones with the same label go to the fallback
            // list.
            var unprocessedPhone = new List<OutlookPhone>();

            var assistant = false;
            var business = false;
            var business2 = false;
            var businessFax = false;
            var car = false;
            var home = false;
            var home2 = false;
            var homeFax = false;
            var isdn = false;
            var mobile = false;
            var other = false;
            var otherFax = false;
            var pager = false;
            var primary = false;
            var radio = false;
            var telex = false;
            var ttyTdd = false;
            // Labels are matched with trailing colons trimmed and case ignored under the current
            // culture, and "Secondary" counts as Business2. The text written is whatever
            // OutlookPhone.ToString returns, not the PhoneNumber property on its own.
            foreach (var phoneNumber in entity.PhoneNumbers)
            {
                if (string.IsNullOrEmpty(phoneNumber.Label))
                {
                    unprocessedPhone.Add(phoneNumber);
                }
                else if (phoneNumber.Label.TrimEnd(':').Equals("Assistant", StringComparison.CurrentCultureIgnoreCase) && !assistant)
                {
                    message.AssistantTelephoneNumber = phoneNumber.ToString();
                    assistant = true;
                }
                else if (phoneNumber.Label.TrimEnd(':').Equals("Business", StringComparison.CurrentCultureIgnoreCase) && !business)
                {
                    message.BusinessTelephoneNumber = phoneNumber.ToString();
                    business = true;
                }
                else if ((phoneNumber.Label.TrimEnd(':').Equals("Business2", StringComparison.CurrentCultureIgnoreCase) || phoneNumber.Label.TrimEnd(':').Equals("Secondary", StringComparison.CurrentCultureIgnoreCase)) && !business2)
                {
                    message.Business2TelephoneNumber = phoneNumber.ToString();
                    business2 = true;
                }
                else if (phoneNumber.Label.TrimEnd(':').Equals("BusinessFax", StringComparison.CurrentCultureIgnoreCase) && !businessFax)
                {
                    message.BusinessFaxNumber = phoneNumber.ToString();
                    businessFax = true;
                }
                else if (phoneNumber.Label.TrimEnd(':').Equals("Car", StringComparison.CurrentCultureIgnoreCase) && !car)
                {
                    message.CarTelephoneNumber = phoneNumber.ToString();
                    car = true;
                }
                else if (phoneNumber.Label.TrimEnd(':').Equals("Home", StringComparison.CurrentCultureIgnoreCase) && !home)
                {
                    message.HomeTelephoneNumber = phoneNumber.ToString();
                    home = true;
                }
                else if (phoneNumber.Label.TrimEnd(':').Equals("Home2", StringComparison.CurrentCultureIgnoreCase) && !home2)
                {
                    message.Home2TelephoneNumber = phoneNumber.ToString();
                    home2 = true;
                }
                else if (phoneNumber.Label.TrimEnd(':').Equals("HomeFax", StringComparison.CurrentCultureIgnoreCase) && !homeFax)
                {
                    message.HomeFaxNumber = phoneNumber.ToString();
                    homeFax = true;
                }
                else if (phoneNumber.Label.TrimEnd(':').Equals("ISDN", StringComparison.CurrentCultureIgnoreCase) && !isdn)
                {
                    message.ISDNNumber = phoneNumber.ToString();
                    isdn = true;
                }
                else if (phoneNumber.Label.TrimEnd(':').Equals("Mobile", StringComparison.CurrentCultureIgnoreCase) && !mobile)
                {
                    message.MobileTelephoneNumber = phoneNumber.ToString();
                    mobile = true;
                }
                else if (phoneNumber.Label.TrimEnd(':').Equals("Other", StringComparison.CurrentCultureIgnoreCase) && !other)
                {
                    message.OtherTelephoneNumber = phoneNumber.ToString();
                    other = true;
                }
                else if (phoneNumber.Label.TrimEnd(':').Equals("OtherFax", StringComparison.CurrentCultureIgnoreCase) && !otherFax)
                {
                    message.OtherFaxNumber = phoneNumber.ToString();
                    otherFax = true;
                }
                else if (phoneNumber.Label.TrimEnd(':').Equals("Pager", StringComparison.CurrentCultureIgnoreCase) && !pager)
                {
                    message.PagerNumber = phoneNumber.ToString();
                    pager = true;
                }
                else if (phoneNumber.Label.TrimEnd(':').Equals("Primary", StringComparison.CurrentCultureIgnoreCase) && !primary)
                {
                    message.PrimaryTelephoneNumber = phoneNumber.ToString();
                    primary = true;
                }
                else if (phoneNumber.Label.TrimEnd(':').Equals("Radio", StringComparison.CurrentCultureIgnoreCase) && !radio)
                {
                    message.RadioTelephoneNumber = phoneNumber.ToString();
                    radio = true;
                }
                else if (phoneNumber.Label.TrimEnd(':').Equals("Telex", StringComparison.CurrentCultureIgnoreCase) && !telex)
                {
                    message.TelexNumber = phoneNumber.ToString();
                    telex = true;
                }
                else if (phoneNumber.Label.TrimEnd(':').Equals("TTYTDD", StringComparison.CurrentCultureIgnoreCase) && !ttyTdd)
                {
                    message.TTYTDDTelephoneNumber = phoneNumber.ToString();
                    ttyTdd = true;
                }
                else
                {
                    unprocessedPhone.Add(phoneNumber);
                }
            }

            // Unmatched numbers fill the first empty field among Business, Business2, Home and
            // Home2, checked on the item itself. A labelled number whose text was empty therefore
            // leaves its field open for this pass. Numbers beyond those four fields are dropped.
            foreach (var phoneNumber in unprocessedPhone)
            {
                if (string.IsNullOrEmpty(message.BusinessTelephoneNumber))
                {
                    message.BusinessTelephoneNumber = phoneNumber.ToString();
                }
                else if (string.IsNullOrEmpty(message.Business2TelephoneNumber))
                {
                    message.Business2TelephoneNumber = phoneNumber.ToString();
                }
                else if (string.IsNullOrEmpty(message.HomeTelephoneNumber))
                {
                    message.HomeTelephoneNumber = phoneNumber.ToString();
                }
                else if (string.IsNullOrEmpty(message.Home2TelephoneNumber))
                {
                    message.Home2TelephoneNumber = phoneNumber.ToString();
                }
            }
        }

        /// <summary>
        /// Clears the three email addresses and fills them by label: "Email" goes to slot 1,
        /// "Email2" to slot 2 and "Email3" to slot 3, with trailing colons trimmed and case
        /// ignored. Leftovers then fill the first empty slot in order. Only the address text is
        /// written here, not the type or entry id.
        /// </summary>
        private void AssignEmailAddresses(OutlookContact entity, RDOContactItem message)
        {
            message.Email3Address = message.Email2Address = message.Email1Address = string.Empty;
            var unprocessedAddress = new List<EmailAddress>();

            var email1Set = false;
            var email2Set = false;
            var email3Set = false;
            // Example: entries labelled "Email1" and "Email2", as GetEmailAddresses produces.
            // "Email1" matches no label and is deferred, and "Email2" fills slot 2. The fallback
            // then puts the "Email1" address into slot 1.
            foreach (var address in entity.EmailAddresses)
            {
                if (string.IsNullOrEmpty(address.Label))
                {
                    unprocessedAddress.Add(address);
                }
                else if (address.Label.TrimEnd(':').Equals("Email", StringComparison.CurrentCultureIgnoreCase) && !email1Set)
                {
                    message.Email1Address = address.EmailAddr;
                    email1Set = true;
                }
                else if (address.Label.TrimEnd(':').Equals("Email2", StringComparison.CurrentCultureIgnoreCase) && !email2Set)
                {
                    message.Email2Address = address.EmailAddr;
                    email2Set = true;
                }
                else if (address.Label.TrimEnd(':').Equals("Email3", StringComparison.CurrentCultureIgnoreCase) && !email3Set)
                {
                    message.Email3Address = address.EmailAddr;
                    email3Set = true;
                }
                else
                {
                    unprocessedAddress.Add(address);
                }
            }

            // Free slots are checked on the item's fields, so extra addresses beyond three, or
            // duplicates once all slots are full, are dropped.
            foreach (var address in unprocessedAddress)
            {
                if (string.IsNullOrEmpty(message.Email1Address))
                {
                    message.Email1Address = address.EmailAddr;
                }
                else if (string.IsNullOrEmpty(message.Email2Address))
                {
                    message.Email2Address = address.EmailAddr;
                }
                else if (string.IsNullOrEmpty(message.Email3Address))
                {
                    message.Email3Address = address.EmailAddr;
                }
            }
        }
        #endregion
    }
}
