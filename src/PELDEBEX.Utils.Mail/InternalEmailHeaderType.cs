/*
 * Maps EmailHeaderType values to the literal header names they stand for, using one static table
 * that every caller shares. The table is filled once, when the type is first used, and is only
 * read afterwards. GetHeaderName is the only lookup, so a header type has a name only if it has an
 * entry here.
 */
namespace PELDEBEX.Utils.Mail
{
    using System.Collections.Generic;

    /// <summary>
    /// Helps distinguishing email headers by mapping header types to header names
    /// </summary>
    public class InternalEmailHeaderType
    {
        #region Private Fields

        /// <summary>
        /// The collection initializer adds entries one by one, so a repeated key would throw while
        /// the type initializes and make the whole class unusable. Each header type may therefore
        /// appear only once, while two types may map to the same name.
        /// </summary>
        private static readonly IDictionary<EmailHeaderType, string> emailHeaderTypeMap = new Dictionary<EmailHeaderType, string>
        {
            { EmailHeaderType.JalneLixDownloadFromEmailAccount, "X-JalneLix-DownloadFromEmailAccount" },
            { EmailHeaderType.JalneLixEmailDirection, "X-JalneLix-EmailDirection" },
            { EmailHeaderType.JalneLixBccFriendlyString, "X-JalneLix-BccFriendlyString" },
            { EmailHeaderType.JalneLixUserId, "X-JalneLix-UserID" },
            { EmailHeaderType.JalneLixBulkEmailLabel, "X-JalneLix-BulkEmailLabel" },
            { EmailHeaderType.JalneLixBulkEmailId, "X-JalneLix-BulkEmailID" },
            { EmailHeaderType.JalneLixBulkEmailSentId, "X-JalneLix-BulkEmailSentID" },
            { EmailHeaderType.JalneLixEntityType, "X-JalneLix-EntityType" },
            { EmailHeaderType.JalneLixEntityId, "X-JalneLix-EntityID" },
            { EmailHeaderType.JalneLixOutlookProfile, "X-JalneLix-OutlookProfile" },
            { EmailHeaderType.JalneLixOutlookFolderId, "X-JalneLix-OutlookFolderID" },
            { EmailHeaderType.JalneLixOutlookEntryId, "X-JalneLix-OutlookEntryID" },
            { EmailHeaderType.JalneLixOutlookStoreId, "X-JalneLix-OutlookStoreID" },
            { EmailHeaderType.JalneLixMicrosoft365Id, "X-JalneLix-Microsoft365ID" },
            { EmailHeaderType.JalneLixGoogleId, "X-JalneLix-GoogleID" },
            { EmailHeaderType.MessageId, "Message-ID" },
            { EmailHeaderType.DeliveryReceipt, "Return-Receipt-To" },
            { EmailHeaderType.Importance, "X-Importance" },
            { EmailHeaderType.MimeVersion, "MIME-Version" },
            { EmailHeaderType.ContentType, "Content-Type" },
            { EmailHeaderType.ContentTransferEncoding, "Content-Transfer-Encoding" },
            { EmailHeaderType.ThreadIndex, "Thread-Index" },
            { EmailHeaderType.ContentLanguage, "Content-Language" },
            { EmailHeaderType.DeliveryFailed, "Delivery-Status" },
            { EmailHeaderType.InReplyTo, "In-Reply-To" },
            { EmailHeaderType.Date, "Date" },
            { EmailHeaderType.From, "From" }
        };
        
        #endregion //Private Fields

        /// <summary>
        /// Gets a header name of the email header, which corresponds to a specified header type.
        /// </summary>
        public static string GetHeaderName(EmailHeaderType emailHeaderType)
        {
            // The dictionary indexer throws KeyNotFoundException for a header type with no entry
            // rather than returning null, so callers get a name only for mapped types; for
            // example, EmailHeaderType.Date yields "Date".
            return emailHeaderTypeMap[emailHeaderType];
        }
    }
}
