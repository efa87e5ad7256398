/*
 * Plain data types and constants shared by the mail code: value holders for recipients and IMAP
 * folders, enums for header kinds, direction, importance and connection options, event arguments
 * for errors and IMAP status, and regex replacement strings that turn matched links into HTML
 * anchors. Every MailMessage constructor here chains down to an overload that takes a GUID source
 * and a clock, and supplies new default instances of both.
 */
using System;

namespace PELDEBEX.Utils.Mail
{
    public class EmailRecipient
    {
        /// <summary>
        /// Leaves Name and Address null, and both stay settable, so a recipient can be filled in
        /// one property at a time.
        /// </summary>
        public EmailRecipient() { }

        public EmailRecipient(string name, string address)
        {
            Name = name;
            Address = address;
        }

        public string Name { get; set; }
        public string Address { get; set; }
    }

    /// <summary>
    /// Header kinds; a name beside a JalneLix one is the same header read or written under the name a caller uses.
    /// </summary>
    public enum EmailHeaderType
    {
        JalneLixDownloadFromEmailAccount,
        JalneLixEmailDirection,
        JalneLixBccFriendlyString,
        JalneLixUserId,
        JalneLixBulkEmailLabel,
        JalneLixBulkEmailId,
        JalneLixBulkEmailSentId,
        JalneLixEntityType,
        JalneLixEntityId,
        JalneLixOutlookProfile,
        JalneLixOutlookFolderId,
        JalneLixOutlookEntryId,
        JalneLixOutlookStoreId,
        JalneLixMicrosoft365Id,
        JalneLixGoogleId,
        MessageId,
        DeliveryReceipt,
        Importance,
        MimeVersion,
        ContentType,
        ContentTransferEncoding,
        ThreadIndex,
        ContentLanguage,
        DeliveryFailed,
        InReplyTo,
        Date,
        From,
        /// <summary>
        /// An alias takes the value of the member it names, so FromAccount and OwnerAccount are
        /// both 0, and UserId and OwnerId are both 3. The aliases sit after From so that the
        /// implicit numbering of the earlier members is untouched (MessageId is 15, From is 26). An
        /// alias placed mid-list would make the member after it count on from the alias's value.
        /// Because values are shared, ToString on an alias may return either name.
        /// </summary>
        FromAccount = JalneLixDownloadFromEmailAccount,
        OwnerAccount = JalneLixDownloadFromEmailAccount,
        EmailDirection = JalneLixEmailDirection,
        XSentTo = JalneLixBccFriendlyString,
        UserId = JalneLixUserId,
        OwnerId = JalneLixUserId,
        BulkEmailId = JalneLixBulkEmailId,
        BulkEmailItemId = JalneLixBulkEmailSentId,
        BulkEntityType = JalneLixEntityType,
        BulkEntityId = JalneLixEntityId,
        OutlookFolderId = JalneLixOutlookFolderId,
        OutlookEntryId = JalneLixOutlookEntryId,
        OutlookStoreId = JalneLixOutlookStoreId,
        SourceSystemAccountUuid = JalneLixMicrosoft365Id
    }

    public enum EmailDirection { Incoming, Outgoing, Unknown }

    public enum Importance { Low, Normal, High }

    public enum LinkParserType { Url, Email }

    /// <summary>SSL start of a mail connection; the values match MailBee.Security.SslStartupMode.</summary>
    public enum SslStartupMode { None, SslTls, StartTls }

    /// <summary>Login methods; the values match MailBee.AuthenticationMethods.</summary>
    [Flags]
    public enum AuthenticationMethods
    {
        /// <summary>
        /// Each method is its own bit, so methods can be combined; for example, Regular | SaslPlain
        /// is 1 + 8 = 9, and None (0) is the empty set.
        /// </summary>
        None = 0,
        Regular = 1,
        Apop = 2,
        SaslLogin = 4,
        SaslPlain = 8,
        SaslCramMD5 = 16,
        Auto = 1024
    }

    /// <summary>An IMAP folder; Id is its place in the server's list, ParentId that of its parent (-1 at top level).</summary>
    public class ImapMailFolder
    {
        public ImapMailFolder(string fullName, string delimiter)
        {
            FullName = fullName;
            Delimiter = delimiter;
        }

        public string FullName { get; }
        public string Delimiter { get; }
        /// <summary>
        /// Id and ParentId are settable, unlike FullName and Delimiter, so they can be assigned
        /// once the folder's place in the list is known.
        /// </summary>
        public int Id { get; set; }
        public int ParentId { get; set; }
    }

    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(bool isFinalError, Exception reason)
        {
            IsFinalError = isFinalError;
            Reason = reason;
        }

        public bool IsFinalError { get; }
        public Exception Reason { get; }
    }

    public class ImapMessageStatusEventArgs : EventArgs
    {
        public ImapMessageStatusEventArgs(string statusId) { StatusId = statusId; }
        public string StatusId { get; }
    }

    public class ImapServerStatusEventArgs : EventArgs
    {
        public ImapServerStatusEventArgs(bool isAlert, string humanReadable)
        {
            IsAlert = isAlert;
            HumanReadable = humanReadable;
        }

        public bool IsAlert { get; }
        public string HumanReadable { get; }
    }

    public partial class MailConstants
    {
        public const string HtmlTagBody = "body";
        public const string HtmlTagA = "a";
        /// <summary>Replacement for a matched URL (group 1).</summary>
        public const string HTML_A_TARGET_BLANK = "<a href=\"$1\" target=\"_blank\">$1</a>";
        /// <summary>Replacement for a matched e-mail address (the whole match).</summary>
        public const string HTML_A_TARGET_BLANK_PARSE_EMAIL = "<a href=\"mailto:$0\" target=\"_blank\">$0</a>";
        public const string HTML_HIGHLIGHT_END = "</font>";
        public const string HTML_BR = "<br/>";
    }

    public partial class Attachment
    {
        public const string CalendarContentType = "text/calendar";
        public const string VCalendarContentType = "text/x-vcalendar";
    }

    public partial class MailMessage
    {
        /// <summary>
        /// The cast selects the MailBee.Mime.MailMessage overload; a bare null would be ambiguous
        /// between that overload and the string one.
        /// </summary>
        public MailMessage() : this((MailBee.Mime.MailMessage)null) { }

        /// <summary>Loads the message from a file.</summary>
        public MailMessage(string filename) : this(filename, new Common.GuidSystem(), new Common.DateTimeSystem()) { }

        /// <summary>
        /// Passes new GuidSystem and DateTimeSystem instances, so this path gets the same defaults
        /// as the file constructor.
        /// </summary>
        internal MailMessage(MailBee.Mime.MailMessage mailMessage) : this(mailMessage, new Common.GuidSystem(), new Common.DateTimeSystem()) { }
    }
}
