/*
 * Builds, once at type initialization, the SQL text used to read one user's synced binary-file
 * rows by file type. A base select returns each file's current revision id, its latest synced name
 * and address, its change-tracking flags and its parent id, and most fields append a FileType
 * filter to the end of its WHERE clause. Other templates are filled with string.Format: they
 * select rows whose JSON address holds a given key, add child rows linked to those parents through
 * a JSON value, union parent, child and grandchild sets, and pick relation rows that join such
 * parents to other file types. Fields are computed in declaration order, so each one must come
 * after the fields it builds on. Every query expects the caller to bind one @userId parameter.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.Offline
{
    /// <summary>
    /// Static fields here initialize in textual order. A field that reads another before that one
    /// is assigned sees null. Interpolation turns null into an empty string, and string.Format
    /// throws ArgumentNullException on a null format, which fails type initialization. Keep any new
    /// derived query below its sources.
    /// </summary>
    public static class Queries
    {
        public static string LoadAllBinaryFileByUserId =
            @"
            SELECT 
                TblBinaryFile.Id,
                IfNull(DrvBinaryFileCurrentRevision.BinaryFileRevisionId, TblBinaryFile.LatestBinaryFileRevisionId) as CurrentRevisionId,
                TblBinaryFile.FileType,
                IfNull(TblBinaryFileName.Name, '') as Name,
                IfNull(TblBinaryFileRevision.Address, '') as Address,
                TblBinaryFile.InitialRevisionSetTime,
                TblBinaryFile.Deleted as IsDeleted,
                TblBinaryFile.ChangeTrackingNumber,
                TblBinaryFile.ChangeTrackingTombstone as ChangeTrackingIsDeleted,
                'false' as IsFromClient,
                TblAssignEntityParentId.ParentEntityItemId as AsyncFileStorageServerId,
                TblBinaryFile.MimeType,
                IfNull(TblBinaryFileName.NameModificationTime, '1001-01-01 00:00:00.000') AS NameModificationTime,
                IfNull(TblBinaryFileRevision.AddressModificationTime, '1001-01-01 00:00:00.000') AS AddressModificationTime,
                IfNull(TblBinaryFile.ModificationSyncWatermark, '0') AS ModificationSyncWatermark
               FROM TblBinaryFile
               LEFT OUTER JOIN TblAssignEntityParentId ON TblBinaryFile.Id = TblAssignEntityParentId.EntityItemId 
               LEFT OUTER JOIN TblBinaryFileRevision ON TblBinaryFileRevision.BinaryFileId = TblBinaryFile.Id and TblBinaryFileRevision.LocalChangeTrackingNumber <= TblBinaryFile.LastSyncedLocalChangeTrackingNumber
                   AND TblBinaryFileRevision.Id = TblBinaryFile.LatestBinaryFileRevisionId
               LEFT OUTER JOIN TblBinaryFileName ON TblBinaryFile.Id = TblBinaryFileName.BinaryFileId and TblBinaryFileName.LocalChangeTrackingNumber <= TblBinaryFile.LastSyncedLocalChangeTrackingNumber 
                   AND TblBinaryFileName.Id = TblBinaryFile.LatestBinaryFileNameId
               LEFT OUTER JOIN DrvBinaryFileCurrentRevision ON TblBinaryFile.Id = DrvBinaryFileCurrentRevision.BinaryFileId
           WHERE TblBinaryFile.UserId = @userId";

        public static string LoadAllAccountByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType = {(int)FileType.Account}";

        /// <summary>
        /// Some types appear in more than one list; BulkEmailRecipient, for example, is also in the
        /// sent-mail query. One row can therefore be returned by more than one of these queries.
        /// </summary>
        public static string LoadAllBulkEmailByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.BulkEmail}, {(int)FileType.BulkEmailRecipient})";

        public static string LoadAllBulkEmailSentByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.BulkEmailSent}, {(int)FileType.BulkEmailRecipient})";

        /// <summary>
        /// Business cards come back together with contact-info rows and the contact-info type and
        /// tag rows.
        /// </summary>
        public static string LoadAllBusinessCardByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.Card}, {(int)FileType.ContactInfo}, {(int)FileType.ContactInfoType}, {(int)FileType.ContactInfoTag})";        

        public static string LoadAllRecurrenceByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.CalendarRecurrence}, {(int)FileType.CalendarModification}, {(int)FileType.CalendarReminder}, {(int)FileType.CalendarReminderHistory}, {(int)FileType.CalendarShowNoTime}, {(int)FileType.CalendarResource})";

        public static string LoadAllCalendarByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.Calendar}, {(int)FileType.CalendarEvent}, {(int)FileType.CalendarOnlineMeeting}, {(int)FileType.CalendarOnlineMeetingProvider}, {(int)FileType.CalendarAttendee}, {(int)FileType.CalendarAttendeeType}, {(int)FileType.CalendarAttendeeProposalHistory}, {(int)FileType.CalendarProposal})";

        public static string LoadAllReminderByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.Reminder}, {(int)FileType.ReminderSnoozeTime}, {(int)FileType.ReminderType}, {(int)FileType.ReminderSnoozeType})";

        public static string LoadAllCalendarHeaderByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType = {(int)FileType.CalendarHeader}";

        public static string LoadAllFolderByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.Folder}, {(int)FileType.FolderType}, {(int)FileType.FolderSystemType})";

        public static string LoadAllDocumentByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.Document}, {(int)FileType.DocumentType}, {(int)FileType.DocumentVersion})";

        /// <summary>
        /// Versions share the DocumentType and DocumentVersion types with the document query. The
        /// document-folder and document-version queries that follow combine the same two types with
        /// folder types, or with both Document and Version.
        /// </summary>
        public static string LoadAllVersionByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.Version}, {(int)FileType.DocumentType}, {(int)FileType.DocumentVersion})";

        public static string LoadAllDocumentFolderByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.Document}, {(int)FileType.DocumentType}, {(int)FileType.DocumentVersion}, {(int)FileType.FolderType}, {(int)FileType.FolderSystemType})";

        public static string LoadAllDocumentVersionByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.Document}, {(int)FileType.Version}, {(int)FileType.DocumentType}, {(int)FileType.DocumentVersion})";

        /// <summary>
        /// The email and email-attachment lists differ only in their first type. Both also bring
        /// MLSListing, CloudAccount, EmailSignature and EmailResourceMetadata rows.
        /// </summary>
        public static string LoadAllEmailByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.Email}, {(int)FileType.MLSListing}, {(int)FileType.CloudAccount}, {(int)FileType.EmailSignature}, {(int)FileType.EmailResourceMetadata})";

        public static string LoadAllEmailAddressByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.EmailAddress}, {(int)FileType.IMAccount}, {(int)FileType.SupportedAddressType})";

        public static string LoadAllEmailAttachmentByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.EmailAttachment}, {(int)FileType.MLSListing}, {(int)FileType.CloudAccount}, {(int)FileType.EmailSignature}, {(int)FileType.EmailResourceMetadata})";

        public static string LoadAllEmailCaptureFolderByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.EmailCaptureFolder})";

        /// <summary>
        /// Besides the type test, this drops rows whose TblBinaryFile.Address is null or ''. The
        /// qualified name refers to the table's own column, not to the projected Address alias
        /// taken from the revision join.
        /// </summary>
        public static string LoadAllEmailCaptureByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType = {(int)FileType.EmailCapture} AND TblBinaryFile.Address is not NULL and TblBinaryFile.Address != ''";

        public static string LoadAllEmailHeaderByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType = {(int)FileType.EmailHeader}";

        public static string LoadAllIMAccountByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.IMAccount}, {(int)FileType.IMContactInfo}, {(int)FileType.IMContactList}, {(int)FileType.IMContactListMember}, {(int)FileType.IMManagedContactList})";

        public static string LoadAllNoteByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.MemoFlag}, {(int)FileType.MemoCategory}, {(int)FileType.MemoColor}, {(int)FileType.Note}, {(int)FileType.NoteCategory}, {(int)FileType.NoteColor})";

        public static string LoadAllPhoneByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.Phone}, {(int)FileType.PhoneNumber}, {(int)FileType.PhoneType}, {(int)FileType.CallCenterPhoneDetail}, {(int)FileType.ListCallBriefSummary})";

        public static string LoadAllPhoneNumberByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.PhoneNumber}, {(int)FileType.PhoneType}, {(int)FileType.CallCenterPhoneDetail}, {(int)FileType.ListCallBriefSummary})";

        public static string LoadAllPhotoByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.Photos}, {(int)FileType.PhotoFile})";

        public static string LoadAllPostAddressByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.PostAddress}, {(int)FileType.PostAddressType})";

        public static string LoadAllScanByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.ScanProject}, {(int)FileType.ScanTemplate}, {(int)FileType.ScanProjectSet})";

        public static string LoadAllSharedCalendarByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType = {(int)FileType.SharedCalendar}";

        public static string LoadAllSharedEntityByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType = {(int)FileType.SharedEntity}";

        public static string LoadAllTaskByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.Task}, {(int)FileType.TaskProject}, {(int)FileType.TaskCategory})";

        /// <summary>
        /// The task extension, assignee, attachment and history queries each add the same five task
        /// types (project, category, priority, status, percent-complete type) to their own type.
        /// </summary>
        public static string LoadAllTaskExtensionByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.TaskExtension}, {(int)FileType.TaskProject}, {(int)FileType.TaskCategory}, {(int)FileType.TaskPriority}, {(int)FileType.TaskStatus}, {(int)FileType.TaskPercentCompleteType})";

        public static string LoadAllTaskAssigneeByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.TaskAssignee}, {(int)FileType.TaskProject}, {(int)FileType.TaskCategory}, {(int)FileType.TaskPriority}, {(int)FileType.TaskStatus}, {(int)FileType.TaskPercentCompleteType})";

        public static string LoadAllTaskAttachmentByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.TaskAttachment}, {(int)FileType.TaskProject}, {(int)FileType.TaskCategory}, {(int)FileType.TaskPriority}, {(int)FileType.TaskStatus}, {(int)FileType.TaskPercentCompleteType})";

        public static string LoadAllTaskHistoryByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.TaskHistory}, {(int)FileType.TaskProject}, {(int)FileType.TaskCategory}, {(int)FileType.TaskPriority}, {(int)FileType.TaskStatus}, {(int)FileType.TaskPercentCompleteType})";

        public static string LoadAllOpportunityByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType = {(int)FileType.Opportunity}";

        public static string LoadAllOpportunityExtensionByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.OpportunityExtension}, {(int)FileType.OpportunityStage})";

        public static string LoadAllOpportunityAssigneeByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.OpportunityAssignee}, {(int)FileType.OpportunityStage})";

        public static string LoadAllQuoteByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.Quote}, {(int)FileType.QuoteItem}, {(int)FileType.QuoteItemExtension}, {(int)FileType.QuoteStatus}, {(int)FileType.QuoteType}, {(int)FileType.QuoteProduct})";

        public static string LoadAllUserByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.UserInfo}, {(int)FileType.SharePublicFolderToIndividual})";

        public static string LoadAllCategoryByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType = {(int)FileType.Category}";

        public static string LoadAllCategoryHeaderByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType = {(int)FileType.CategoryHeader}";

        public static string LoadAllUserExtensionByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType = {(int)FileType.UserInfoExtension}";

        public static string LoadAllContactByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.Contact}, {(int)FileType.ContactEmailDetail}, {(int)FileType.ExchangeContactDistributionLists}, {(int)FileType.ContactMapItemIdMapping})";

        public static string LoadAllContactExtensionByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.ContactExtension}, {(int)FileType.ContactStage}, {(int)FileType.ContactStageHistory})";

        public static string LoadAllContactHeaderByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType = {(int)FileType.ContactHeader}";

        public static string LoadAllCompanyByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.Company}, {(int)FileType.CompanyUsers})";

        public static string LoadAllCompanyExtensionByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.CompanyExtension}, {(int)FileType.CompanyStage}, {(int)FileType.CompanyStageHistory})";

        public static string LoadAllProjectByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType = {(int)FileType.Project}";

        public static string LoadAllProjectExtensionByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.ProjectExtension}, {(int)FileType.ProjectStage}, {(int)FileType.ProjectStageHistory})";

        public static string LoadAllUserLicenseByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType = {(int)FileType.UserLicense}";

        public static string LoadAllUserSettingByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType = {(int)FileType.UserSetting}";

        public static string LoadAllEntityRelationByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.EntityRelation}, {(int)FileType.CompanyUsers})";

        public static string LoadAllPropertyRelationByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.PropertyRelation}, {(int)FileType.ContactMapItemIdMapping})";

        public static string LoadAllItemNewByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.ItemNew}, {(int)FileType.ChannelRelationType})";

        /// <summary>
        /// Item relations come with the opportunity, contact and company stage types, the stage
        /// history types and CompanyUsers, and each of these also appears in another query here.
        /// </summary>
        public static string LoadAllItemRelationByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType IN ({(int)FileType.ItemRelation}, {(int)FileType.OpportunityStage}, {(int)FileType.ContactStage}, {(int)FileType.ContactStageHistory}, {(int)FileType.CompanyStage}, {(int)FileType.CompanyStageHistory}, {(int)FileType.CompanyUsers})";

        /// <summary>
        /// From here the conjunction is written in upper case. SQL keywords ignore case, so it acts
        /// exactly like the lower-case 'and' above.
        /// </summary>
        public static string LoadAllInvoicePaymentMethodByUserId = $@"{LoadAllBinaryFileByUserId} AND TblBinaryFile.FileType = {(int)FileType.InvoicePaymentMethod}";

        public static string LoadAllInvoiceDiscountByUserId = $@"{LoadAllBinaryFileByUserId} AND TblBinaryFile.FileType = {(int)FileType.InvoiceDiscount}";

        public static string LoadAllCurrencyByUserId = $@"{LoadAllBinaryFileByUserId} AND TblBinaryFile.FileType = {(int)FileType.Currency}";

        public static string LoadAllInvoiceStatusByUserId = $@"{LoadAllBinaryFileByUserId} AND TblBinaryFile.FileType = {(int)FileType.InvoiceStatus}";

        public static string LoadAllInvoiceTermByUserId = $@"{LoadAllBinaryFileByUserId} AND TblBinaryFile.FileType = {(int)FileType.InvoiceTerm}";

        public static string LoadAllTaxByUserId = $@"{LoadAllBinaryFileByUserId} AND TblBinaryFile.FileType = {(int)FileType.Tax}";

        public static string LoadAllInvoiceTemplateByUserId = $@"{LoadAllBinaryFileByUserId} AND TblBinaryFile.FileType = {(int)FileType.InvoiceTemplate}";

        public static string LoadAllInvoiceProductByUserId = $@"{LoadAllBinaryFileByUserId} AND TblBinaryFile.FileType = {(int)FileType.InvoiceProduct}";

        /// <summary>
        /// string.Format template where {0} is a file type and {1} is a JSON key. The select is
        /// wrapped in a subquery aliased TblBinaryFile so the outer WHERE reads the projected
        /// columns. json_extract therefore works on the synced revision Address, or on '' when that
        /// join found nothing. Only rows of type {0} with a non-null value at '$.{1}' are kept.
        /// Name is the constant '' and NameModificationTime is left out, which gives 14 columns.
        /// Any literal brace added to this text must be doubled, or string.Format will throw.
        /// </summary>
        private static readonly string LoadAllItemByUserIdTemplate =
        @"SELECT * FROM (SELECT 
                TblBinaryFile.Id,
                IfNull(DrvBinaryFileCurrentRevision.BinaryFileRevisionId, TblBinaryFile.LatestBinaryFileRevisionId) as CurrentRevisionId,
                TblBinaryFile.FileType,
                '' as Name,
                IfNull(TblBinaryFileRevision.Address, '') as Address,
                TblBinaryFile.InitialRevisionSetTime,
                TblBinaryFile.Deleted as IsDeleted,
                TblBinaryFile.ChangeTrackingNumber,
                TblBinaryFile.ChangeTrackingTombstone as ChangeTrackingIsDeleted,
                'false' as IsFromClient,
                TblAssignEntityParentId.ParentEntityItemId as AsyncFileStorageServerId,
                TblBinaryFile.MimeType,
                IfNull(TblBinaryFileRevision.AddressModificationTime, '1001-01-01 00:00:00.000') AS AddressModificationTime,
                IfNull(TblBinaryFile.ModificationSyncWatermark, '0') AS ModificationSyncWatermark
               FROM TblBinaryFile 
               LEFT OUTER JOIN TblAssignEntityParentId ON TblBinaryFile.Id = TblAssignEntityParentId.EntityItemId 
               LEFT OUTER JOIN TblBinaryFileRevision ON TblBinaryFileRevision.BinaryFileId = TblBinaryFile.Id and TblBinaryFileRevision.LocalChangeTrackingNumber <= TblBinaryFile.LastSyncedLocalChangeTrackingNumber 
                   AND TblBinaryFileRevision.Id = TblBinaryFile.LatestBinaryFileRevisionId
               LEFT OUTER JOIN DrvBinaryFileCurrentRevision ON TblBinaryFile.Id = DrvBinaryFileCurrentRevision.BinaryFileId
           WHERE TblBinaryFile.UserId = @userId ) as TblBinaryFile WHERE TblBinaryFile.FileType = {0} AND json_extract(TblBinaryFile.Address,'$.{1}') IS NOT NULL";

        /// <summary>
        /// Same 14-column select as the item template, but the outer condition sits in parentheses.
        /// This lets LoadAllChildItemByUserIdTemplate append an OR branch after it.
        /// </summary>
        private static readonly string LoadAllFilteredItemTemplate =
        @"SELECT * FROM (SELECT 
                TblBinaryFile.Id,
                IfNull(DrvBinaryFileCurrentRevision.BinaryFileRevisionId, TblBinaryFile.LatestBinaryFileRevisionId) as CurrentRevisionId,
                TblBinaryFile.FileType,
                '' as Name,
                IfNull(TblBinaryFileRevision.Address, '') as Address,
                TblBinaryFile.InitialRevisionSetTime,
                TblBinaryFile.Deleted as IsDeleted,
                TblBinaryFile.ChangeTrackingNumber,
                TblBinaryFile.ChangeTrackingTombstone as ChangeTrackingIsDeleted,
                'false' as IsFromClient,
                TblAssignEntityParentId.ParentEntityItemId as AsyncFileStorageServerId,
                TblBinaryFile.MimeType,
                IfNull(TblBinaryFileRevision.AddressModificationTime, '1001-01-01 00:00:00.000') AS AddressModificationTime,
                IfNull(TblBinaryFile.ModificationSyncWatermark, '0') AS ModificationSyncWatermark
               FROM TblBinaryFile 
               LEFT OUTER JOIN TblAssignEntityParentId ON TblBinaryFile.Id = TblAssignEntityParentId.EntityItemId 
               LEFT OUTER JOIN TblBinaryFileRevision ON TblBinaryFileRevision.BinaryFileId = TblBinaryFile.Id and TblBinaryFileRevision.LocalChangeTrackingNumber <= TblBinaryFile.LastSyncedLocalChangeTrackingNumber 
                   AND TblBinaryFileRevision.Id = TblBinaryFile.LatestBinaryFileRevisionId
               LEFT OUTER JOIN DrvBinaryFileCurrentRevision ON TblBinaryFile.Id = DrvBinaryFileCurrentRevision.BinaryFileId
           WHERE TblBinaryFile.UserId = @userId ) as TblBinaryFile WHERE (TblBinaryFile.FileType = {0} AND json_extract(TblBinaryFile.Address,'$.{1}') IS NOT NULL)";

        private static readonly string LoadAllChildItemByUserIdTemplate = LoadAllFilteredItemTemplate +
        @" OR (TblBinaryFile.FileType = {2} AND json_extract(TblBinaryFile.Address,'$.{3}') IN (
               SELECT json_extract(TblBinaryFileRevision.Address,'$.{1}')
               FROM TblBinaryFile AS TblParentFile
               INNER JOIN TblBinaryFileRevision ON TblBinaryFileRevision.Id = TblParentFile.LatestBinaryFileRevisionId
               WHERE TblParentFile.FileType = {0} AND TblParentFile.UserId = @userId))";

        /// <summary>
        /// Invoices whose address JSON has the BinaryFileAddressInvoiceClientId key.
        /// </summary>
        public static string LoadAllInvoiceByUserId = string.Format(LoadAllItemByUserIdTemplate,
            (int)FileType.Invoice, InvoiceElementConstants.BinaryFileAddressInvoiceClientId);

        /// <summary>
        /// The same invoice rows in the parenthesized form, kept private as a building block for
        /// the invoice item tax union and the invoice relation queries.
        /// </summary>
        private static readonly string LoadAllFilteredInvoice = string.Format(LoadAllFilteredItemTemplate,
            (int)FileType.Invoice, InvoiceElementConstants.BinaryFileAddressInvoiceClientId);

        /// <summary>
        /// Invoices with a client id key, plus InvoicePayment rows whose
        /// BinaryFileAddressInvoiceUserId value matches some invoice's
        /// BinaryFileAddressInvoiceClientId value.
        /// </summary>
        public static string LoadAllInvoicePaymentByUserId = string.Format(LoadAllChildItemByUserIdTemplate,
            (int)FileType.Invoice, InvoiceElementConstants.BinaryFileAddressInvoiceClientId,
            (int)FileType.InvoicePayment, InvoiceElementConstants.BinaryFileAddressInvoiceUserId);

        /// <summary>
        /// Same parent-and-child shape as the payment query, with InvoiceInvoiceTax as the child
        /// type. The next field does the same for InvoiceInvoiceItem.
        /// </summary>
        public static string LoadAllInvoiceTaxByUserId = string.Format(LoadAllChildItemByUserIdTemplate,
            (int)FileType.Invoice, InvoiceElementConstants.BinaryFileAddressInvoiceClientId,
            (int)FileType.InvoiceInvoiceTax, InvoiceElementConstants.BinaryFileAddressInvoiceUserId);

        public static string LoadAllInvoiceItemByUserId = string.Format(LoadAllChildItemByUserIdTemplate,
            (int)FileType.Invoice, InvoiceElementConstants.BinaryFileAddressInvoiceClientId,
            (int)FileType.InvoiceInvoiceItem, InvoiceElementConstants.BinaryFileAddressInvoiceUserId);

        /// <summary>
        /// Template for a child set: {0} is the child type, {1} a type the row must not have, and
        /// {2} a JSON key that must be present. Unlike LoadAllChildItemByUserIdTemplate, it does
        /// not match against parent values; it keeps any row of type {0} that has the key. It has
        /// the same 14 columns in the same order as the other filtered templates, and the union
        /// template depends on that.
        /// </summary>
        private static readonly string LoadAllFilteredChildItemTemplate =
        @"SELECT * FROM (SELECT 
                TblBinaryFile.Id,
                IfNull(DrvBinaryFileCurrentRevision.BinaryFileRevisionId, TblBinaryFile.LatestBinaryFileRevisionId) as CurrentRevisionId,
                TblBinaryFile.FileType,
                '' as Name,
                IfNull(TblBinaryFileRevision.Address, '') as Address,
                TblBinaryFile.InitialRevisionSetTime,
                TblBinaryFile.Deleted as IsDeleted,
                TblBinaryFile.ChangeTrackingNumber,
                TblBinaryFile.ChangeTrackingTombstone as ChangeTrackingIsDeleted,
                'false' as IsFromClient,
                TblAssignEntityParentId.ParentEntityItemId as AsyncFileStorageServerId,
                TblBinaryFile.MimeType,
                IfNull(TblBinaryFileRevision.AddressModificationTime, '1001-01-01 00:00:00.000') AS AddressModificationTime,
                IfNull(TblBinaryFile.ModificationSyncWatermark, '0') AS ModificationSyncWatermark
               FROM TblBinaryFile 
               LEFT OUTER JOIN TblAssignEntityParentId ON TblBinaryFile.Id = TblAssignEntityParentId.EntityItemId 
               LEFT OUTER JOIN TblBinaryFileRevision ON TblBinaryFileRevision.BinaryFileId = TblBinaryFile.Id and TblBinaryFileRevision.LocalChangeTrackingNumber <= TblBinaryFile.LastSyncedLocalChangeTrackingNumber 
                   AND TblBinaryFileRevision.Id = TblBinaryFile.LatestBinaryFileRevisionId
               LEFT OUTER JOIN DrvBinaryFileCurrentRevision ON TblBinaryFile.Id = DrvBinaryFileCurrentRevision.BinaryFileId
           WHERE TblBinaryFile.UserId = @userId ) as TblBinaryFile WHERE (TblBinaryFile.FileType = {0} AND TblBinaryFile.FileType <> {1} AND json_extract(TblBinaryFile.Address,'$.{2}') IS NOT NULL)";

        /// <summary>
        /// Invoice items that have the BinaryFileAddressInvoiceUserId key, with Invoice as the
        /// excluded type. This is the middle set of the invoice item tax union.
        /// </summary>
        private static readonly string LoadAllFilteredInvoiceItem = string.Format(LoadAllFilteredChildItemTemplate,
            (int)FileType.InvoiceInvoiceItem, (int)FileType.Invoice, InvoiceElementConstants.BinaryFileAddressInvoiceUserId);

        /// <summary>
        /// Unions three selects: {0}, the parent query, and {1}, the child query, inserted as they
        /// are, then rows of type {2} that are not of types {3} or {4} and have JSON key {5}. UNION
        /// needs the same number of columns in each select, so {0} and {1} must be 14-column
        /// selects like the filtered templates, not the 15-column base query. string.Format does
        /// not scan inserted arguments for placeholders, so already formatted queries pass through
        /// unchanged. UNION also drops duplicate rows. Grandchild rows are matched only by having
        /// the key, not by any parent or child value.
        /// </summary>
        private static readonly string LoadAllGrandChildItemByUserIdTemplate =
        @"{0}
           UNION
           {1}
           UNION
           SELECT * FROM (SELECT 
                TblBinaryFile.Id,
                IfNull(DrvBinaryFileCurrentRevision.BinaryFileRevisionId, TblBinaryFile.LatestBinaryFileRevisionId) as CurrentRevisionId,
                TblBinaryFile.FileType,
                '' as Name,
                IfNull(TblBinaryFileRevision.Address, '') as Address,
                TblBinaryFile.InitialRevisionSetTime,
                TblBinaryFile.Deleted as IsDeleted,
                TblBinaryFile.ChangeTrackingNumber,
                TblBinaryFile.ChangeTrackingTombstone as ChangeTrackingIsDeleted,
                'false' as IsFromClient,
                TblAssignEntityParentId.ParentEntityItemId as AsyncFileStorageServerId,
                TblBinaryFile.MimeType,
                IfNull(TblBinaryFileRevision.AddressModificationTime, '1001-01-01 00:00:00.000') AS AddressModificationTime,
                IfNull(TblBinaryFile.ModificationSyncWatermark, '0') AS ModificationSyncWatermark
               FROM TblBinaryFile 
               LEFT OUTER JOIN TblAssignEntityParentId ON TblBinaryFile.Id = TblAssignEntityParentId.EntityItemId 
               LEFT OUTER JOIN TblBinaryFileRevision ON TblBinaryFileRevision.BinaryFileId = TblBinaryFile.Id and TblBinaryFileRevision.LocalChangeTrackingNumber <= TblBinaryFile.LastSyncedLocalChangeTrackingNumber 
                   AND TblBinaryFileRevision.Id = TblBinaryFile.LatestBinaryFileRevisionId
               LEFT OUTER JOIN DrvBinaryFileCurrentRevision ON TblBinaryFile.Id = DrvBinaryFileCurrentRevision.BinaryFileId
           WHERE TblBinaryFile.UserId = @userId ) as TblBinaryFile WHERE TblBinaryFile.FileType = {2} AND TblBinaryFile.FileType NOT IN ({3}, {4}) AND json_extract(TblBinaryFile.Address,'$.{5}') IS NOT NULL";

        /// <summary>
        /// Returns the filtered invoices, the filtered invoice items and the InvoiceInvoiceItemTax
        /// rows that have the BinaryFileAddressInvoiceItemClientId key, as one set without
        /// duplicates.
        /// </summary>
        public static string LoadAllInvoiceItemTaxByUserId = string.Format(LoadAllGrandChildItemByUserIdTemplate,
            LoadAllFilteredInvoice, LoadAllFilteredInvoiceItem,
            (int)FileType.InvoiceInvoiceItemTax, (int)FileType.InvoiceInvoiceItem, (int)FileType.Invoice,
            InvoiceElementConstants.BinaryFileAddressInvoiceItemClientId);

        /// <summary>
        /// Template over TblBinaryFileRelation with nine slots: {0} is a parent query, {1} and {6}
        /// are relation columns, {2} the related file type, {3} the relation type, {4} the parent
        /// file type, {5} a JSON key, {7} a TblBinaryFile column, and {8} the parent query column
        /// that holds JSON. A relation of type {3} is kept when its {1} value equals the '$.{5}'
        /// value read from some type-{4} parent row, and its {6} value equals column {7} of one of
        /// the user's type-{2} files. Column names are inserted as raw text, so they must be plain
        /// identifiers.
        /// </summary>
        public static string LoadAllRelationByUserIdTemplate =
        @"SELECT TblBinaryFileRelation.* FROM TblBinaryFileRelation
           WHERE TblBinaryFileRelation.RelationType = {3}
           AND TblBinaryFileRelation.{1} IN (SELECT json_extract(TblParentItem.{8},'$.{5}') FROM ({0}) AS TblParentItem WHERE TblParentItem.FileType = {4})
           AND TblBinaryFileRelation.{6} IN (SELECT TblBinaryFile.{7} FROM TblBinaryFile WHERE TblBinaryFile.FileType = {2} AND TblBinaryFile.UserId = @userId)";

        /// <summary>
        /// Fills the relation template for invoice-to-company links. Column names are looked up in
        /// BinaryFile.PropertyNames under the Address, RelateTo and Id entries of
        /// BinaryFile.PropertyIndex. A relation's Address column must match an invoice's
        /// BinaryFileAddressInvoiceUserId value, and its RelateTo column must match the Id of one
        /// of the user's Company files.
        /// </summary>
        public static string LoadAllInvoiceToCompanyByUserId =
            string.Format(
                LoadAllRelationByUserIdTemplate, LoadAllFilteredInvoice,
                BinaryFile.PropertyNames.Address[BinaryFile.PropertyIndex.Address], (int)FileType.Company,
                (int)RelationType.InvoiceToCompany, (int)FileType.Invoice, InvoiceElementConstants.BinaryFileAddressInvoiceUserId,
                BinaryFile.PropertyNames.RelateTo[BinaryFile.PropertyIndex.RelateTo], BinaryFile.PropertyNames.Id[BinaryFile.PropertyIndex.Id], BinaryFile.PropertyNames.Address[BinaryFile.PropertyIndex.Address]);

        /// <summary>
        /// Same as the company version, except the related files are of type Contact and the
        /// relation type is InvoiceToContact.
        /// </summary>
        public static string LoadAllInvoiceToContactByUserId =
            string.Format(
                LoadAllRelationByUserIdTemplate, LoadAllFilteredInvoice,
                BinaryFile.PropertyNames.Address[BinaryFile.PropertyIndex.Address], (int)FileType.Contact,
                (int)RelationType.InvoiceToContact, (int)FileType.Invoice, InvoiceElementConstants.BinaryFileAddressInvoiceUserId,
                BinaryFile.PropertyNames.RelateTo[BinaryFile.PropertyIndex.RelateTo], BinaryFile.PropertyNames.Id[BinaryFile.PropertyIndex.Id], BinaryFile.PropertyNames.Address[BinaryFile.PropertyIndex.Address]);

        /// <summary>
        /// Rosters whose address JSON has BinaryFileAddressRosterClientId, built from the same item
        /// template as invoices.
        /// </summary>
        public static string LoadAllRosterByUserId = string.Format(LoadAllItemByUserIdTemplate,
            (int)FileType.Roster, RosterElementConstants.BinaryFileAddressRosterClientId);

        /// <summary>
        /// The roster set in parenthesized form, used as the building block for the roster union
        /// and relation queries below.
        /// </summary>
        private static readonly string LoadAllFilteredRoster = string.Format(LoadAllFilteredItemTemplate,
            (int)FileType.Roster, RosterElementConstants.BinaryFileAddressRosterClientId);

        /// <summary>
        /// Rosters, plus RosterMember rows whose BinaryFileAddressRosterMemberRosterId value
        /// matches a roster's BinaryFileAddressRosterClientId value.
        /// </summary>
        public static string LoadAllRosterMemberByUserId = string.Format(LoadAllChildItemByUserIdTemplate,
            (int)FileType.Roster, RosterElementConstants.BinaryFileAddressRosterClientId,
            (int)FileType.RosterMember, RosterElementConstants.BinaryFileAddressRosterMemberRosterId);

        /// <summary>
        /// Roster members that have the BinaryFileAddressRosterMemberRosterId key, with Roster
        /// excluded. This is the middle set of the post-address union.
        /// </summary>
        private static readonly string LoadAllFilteredRosterMember = string.Format(LoadAllFilteredChildItemTemplate,
            (int)FileType.RosterMember, (int)FileType.Roster, RosterElementConstants.BinaryFileAddressRosterMemberRosterId);

        /// <summary>
        /// Rosters, roster members, and PostAddress rows that have
        /// BinaryFileAddressRosterMemberClientId, with the RosterMember and Roster types excluded
        /// from the last set. LoadAllPostAddressByUserId also selects PostAddress rows, so a row
        /// can come back from both queries.
        /// </summary>
        public static string LoadAllRosterMemberPostAddressByUserId = string.Format(LoadAllGrandChildItemByUserIdTemplate,
            LoadAllFilteredRoster, LoadAllFilteredRosterMember,
            (int)FileType.PostAddress, (int)FileType.RosterMember, (int)FileType.Roster,
            RosterElementConstants.BinaryFileAddressRosterMemberClientId);

        /// <summary>
        /// Relations of type RosterToCategory whose Address column matches the
        /// BinaryFileAddressRosterMemberRosterId value read from the filtered roster rows, and
        /// whose RelateTo column matches the Id of one of the user's Category files.
        /// </summary>
        public static string LoadAllRosterToCategoryByUserId =
            string.Format(LoadAllRelationByUserIdTemplate, LoadAllFilteredRoster,
                BinaryFile.PropertyNames.Address[BinaryFile.PropertyIndex.Address], (int)FileType.Category,
                (int)RelationType.RosterToCategory, (int)FileType.Roster, RosterElementConstants.BinaryFileAddressRosterMemberRosterId,
                BinaryFile.PropertyNames.RelateTo[BinaryFile.PropertyIndex.RelateTo], BinaryFile.PropertyNames.Id[BinaryFile.PropertyIndex.Id], BinaryFile.PropertyNames.Address[BinaryFile.PropertyIndex.Address]);

        /// <summary>
        /// Gatherings whose address JSON has BinaryFileAddressGatheringClientId.
        /// </summary>
        public static string LoadAllGatheringByUserId = string.Format(LoadAllItemByUserIdTemplate,
            (int)FileType.Gathering, GatheringElementConstants.BinaryFileAddressGatheringClientId);

        /// <summary>
        /// The gathering set in parenthesized form, used only as the parent query of the gathering
        /// category relation below.
        /// </summary>
        private static readonly string LoadAllFilteredGathering = string.Format(LoadAllFilteredItemTemplate,
            (int)FileType.Gathering, GatheringElementConstants.BinaryFileAddressGatheringClientId);

        /// <summary>
        /// Gatherings, plus GatheringAttendee rows whose
        /// BinaryFileAddressGatheringAttendeeGatheringId value matches a gathering's
        /// BinaryFileAddressGatheringClientId value.
        /// </summary>
        public static string LoadAllGatheringAttendeeByUserId = string.Format(LoadAllChildItemByUserIdTemplate,
            (int)FileType.Gathering, GatheringElementConstants.BinaryFileAddressGatheringClientId,
            (int)FileType.GatheringAttendee, GatheringElementConstants.BinaryFileAddressGatheringAttendeeGatheringId);

        /// <summary>
        /// Relations of type GatheringAttendeeToCategory whose Address column matches the
        /// BinaryFileAddressGatheringAttendeeGatheringId value read from the filtered gathering
        /// rows, and whose RelateTo column is the Id of one of the user's Category files.
        /// </summary>
        public static string LoadAllGatheringToCategoryByUserId =
            string.Format(LoadAllRelationByUserIdTemplate, LoadAllFilteredGathering,
                BinaryFile.PropertyNames.Address[BinaryFile.PropertyIndex.Address], (int)FileType.Category,
                (int)RelationType.GatheringAttendeeToCategory, (int)FileType.Gathering, GatheringElementConstants.BinaryFileAddressGatheringAttendeeGatheringId,
                BinaryFile.PropertyNames.RelateTo[BinaryFile.PropertyIndex.RelateTo], BinaryFile.PropertyNames.Id[BinaryFile.PropertyIndex.Id], BinaryFile.PropertyNames.Address[BinaryFile.PropertyIndex.Address]);

        /// <summary>
        /// Another single-type filter on the base select. It sits after the templates, but its only
        /// source is declared at the top, so the initialization order still holds.
        /// </summary>
        public static string LoadAllPrincipalSharingMapByUserId = $@"{LoadAllBinaryFileByUserId} and TblBinaryFile.FileType = {(int)FileType.PrincipalSharingMap}";
    }
}
