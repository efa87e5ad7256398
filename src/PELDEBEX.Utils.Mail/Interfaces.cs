/*
 * Declares the contracts the mail code works through: a message and attachment shape, IMAP and
 * POP3 session providers, SMTP sending, helpers that read and write headers of saved email files,
 * and lookup of delivery status from bounce messages. The two receive providers mirror each other,
 * but IMAP addresses messages by long UIDs packed into index-set strings, while POP3 uses int
 * positions passed as a start index and a count.
 */
using System;
using System.Collections.Generic;
using MailBee.SmtpMail;

namespace PELDEBEX.Utils.Mail
{
    /// <summary>A mail message as the providers hand it out (implemented by <see cref="MailMessage"/>).</summary>
    public interface IMailMessage
    {
        string MessageId { get; set; }
        DateTime Date { get; }
        /// <summary>
        /// Typed as object, while IMAP Search yields long values and POP3 GetMessageUids yields
        /// strings, so callers must cast to the type used by the provider that produced the
        /// message.
        /// </summary>
        object UidOnServer { get; }
        long SizeOnServer { get; }
    }

    public interface IAttachment
    {
        string Filename { get; }
        bool IsFileAttachment { get; }
        string ContentType { get; }
        string ContentId { get; }
        byte[] GetData();
    }

    /// <summary>An IMAP session; New must be called before any other member.</summary>
    public interface IImapProvider : IDisposable
    {
        event EventHandler<ImapMessageStatusEventArgs> MessageStatus;
        event EventHandler<ImapServerStatusEventArgs> ServerStatus;
        event EventHandler<ErrorEventArgs> ErrorOccurred;
        void New();
        bool IsDisposed { get; }
        bool ThrowExceptions { get; set; }
        SslStartupMode SslMode { get; set; }
        bool Connect(string serverName, int serverPort);
        bool Login(string username, string password);
        bool SelectFolder(string folderPath);
        bool CloseFolder();
        IList<long> Search();
        /// <summary>
        /// The messageIndexSet string here and in DownloadEntireMessages and DeleteMessages is the
        /// type that GetMessageIndexSet returns when it builds one from a UID list.
        /// </summary>
        IList<MailHeader> DownloadMailHeaders(string messageIndexSet);
        IList<IMailMessage> DownloadEntireMessages(string messageIndexSet);
        /// <summary>
        /// BeginIdle and EndIdle follow the IAsyncResult Begin/End pairing, so each BeginIdle is
        /// completed by a later EndIdle call.
        /// </summary>
        IAsyncResult BeginIdle(AsyncCallback callback, object state);
        bool DeleteMessages(string messageIndexSet);
        void StopIdle();
        bool EndIdle();
        bool IsIdle { get; }
        bool Disconnect();
        bool IsIdleSupported { get; }
        IList<ImapMailFolder> LoadAllFolders();
        string GetFolderFullPath(string folderName);
        void UploadMessage(string folderName, string filename);
        /// <summary>
        /// Regroups a UID list into sublists sized by maxcount. Each sublist can then go through
        /// GetMessageIndexSet for one download or delete call.
        /// </summary>
        IList<IList<long>> GetBatchUidSet(IList<long> list, int maxcount);
        string GetMessageIndexSet(IList<long> uidList);
        IList<IList<long>> GetBatchDownloadSet(IList<MailHeader> mailHeaders, int maxcount, long maxSize);
        string GetErrorDescription();
    }

    /// <summary>A POP3 session; New must be called before any other member. Indexes are 1-based.</summary>
    public interface IPop3Provider : IDisposable
    {
        event EventHandler<ErrorEventArgs> ErrorOccurred;
        void New();
        bool IsDisposed { get; }
        bool ThrowExceptions { get; set; }
        SslStartupMode SslMode { get; set; }
        bool Connect(string serverName, int serverPort);
        AuthenticationMethods GetSupportedAuthMethods();
        bool Login(string username, string password);
        bool Login(string username, string password, AuthenticationMethods authMethods);
        string[] GetMessageUids();
        int GetMessageIndexFromUid(string uid);
        /// <summary>
        /// Each two-int tuple has the shape of the startIndex and count parameters taken by
        /// DownloadHeaders, DownloadEntireMessages and DeleteMessages.
        /// </summary>
        IList<Tuple<int, int>> GetBatchUidSet(IList<int> list, int maxcount);
        IList<Tuple<int, int>> GetBatchDownloadSet(IDictionary<int, MailHeader> list, int maxcount, long maxSize);
        IList<MailHeader> DownloadHeaders(int startIndex, int count);
        IList<IMailMessage> DownloadEntireMessages(int startIndex, int count);
        bool DeleteMessages(int startIndex, int count);
        bool Disconnect();
        string GetErrorDescription();
    }

    public interface ISmtpProvider
    {
        string SmtpHost { get; set; }
        int SmtpPort { get; set; }
        bool SmtpSSL { get; set; }
        bool SmtpTSL { get; set; }
        AuthenticationMethods AuthMethods { get; set; }
        string SmtpUsername { get; set; }
        string SmtpPassword { get; set; }
        void Send(IMailMessage mailMessage);
        TestSendResult TestSend(IMailMessage mailMessage);
    }

    public interface IMailMessageUtils
    {
        string GetFromEmailAddress(string emailFile);
        Guid GetUserId(string emailFile);
        string GetBaseThreadId(string threadId);
        string CreateThreadId(string baseThreadId = null);
        string CreateMessageId();
        /// <summary>
        /// Headers are keyed by EmailHeaderType here but read back by name in GetHeader.
        /// InternalEmailHeaderType.GetHeaderName gives the name for a type.
        /// </summary>
        void AddHeaders(string emailPath, IDictionary<EmailHeaderType, string> headers);
        void AddHeader(string emailPath, EmailHeaderType headerType, string headerValue);
        string GetHeader(string emailPath, string headerType);
    }
}

namespace PELDEBEX.Utils.Mail.Interface.Message
{
    public interface IDeliveryStatus
    {
        bool IsDelivered { get; }
        string OriginalMessageId { get; }
    }

    public interface IDeliveryStatusService
    {
        /// <summary>The delivery status a bounce (DSN) message reports, or null when it reports none.</summary>
        IDeliveryStatus GetDeliveryStatus(IMailMessage mailMessage);
    }
}
