using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;

// AccountServer, SmtpServer, ImapFolder and AccountSyncConfig (Personal's NewSyncConfig) also stand in
// Personal's NewDataObjects.cs: Personal builds on Module, so Module cannot use those; this is the copy built.
namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// An incoming mail server of an e-mail account.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AccountServer
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int Port { get; set; }

        [DataMember]
        public MailProtocol Protocol { get; set; }

        [DataMember]
        public SslStartupMode SslMode { get; set; }

        [DataMember]
        public AuthenticationMethods AuthenticationMethod { get; set; }
    }

    /// <summary>
    /// An outgoing mail server: the incoming fields and the SMTP-only flags.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SmtpServer : AccountServer
    {
        [DataMember]
        public bool RequireAuthentication { get; set; }

        [DataMember]
        public bool UseIncomingAccount { get; set; }

        [DataMember]
        public bool CaptureOutgoingEmail { get; set; }
    }

    /// <summary>
    /// An IMAP folder of an e-mail account.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ImapFolder : AccountFolder
    {
    }

    /// <summary>
    /// Which changes a sync of one kind carries, in each direction.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AccountSyncConfig
    {
        [DataMember]
        public bool IsEnabled { get; set; }

        [DataMember]
        public bool IsSyncAddFromExternal { get; set; }

        [DataMember]
        public bool IsSyncUpdateFromExternal { get; set; }

        [DataMember]
        public bool IsSyncDeleteFromExternal { get; set; }

        [DataMember]
        public bool IsSyncAddFromJalneLix { get; set; }

        [DataMember]
        public bool IsSyncUpdateFromJalneLix { get; set; }

        [DataMember]
        public bool IsSyncDeleteFromJalneLix { get; set; }
    }

    /// <summary>
    /// The outcome of testing an account.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TestResult
    {
        [DataMember]
        public bool Successful { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public VerifyErrorType ErrorType { get; set; }
    }

    /// <summary>
    /// The OAuth tokens of a Google account.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("GoogleToken")]
    public class GoogleToken : ObjectBase
    {
        [DataMember][Field("RefreshToken")]
        public string RefreshToken { get; set; }

        [DataMember][Field("AccessToken")]
        public string AccessToken { get; set; }

        [DataMember][Field("ExpiredDate")]
        public DateTime ExpiredDate { get; set; }
    }

    /// <summary>
    /// The OAuth tokens of a QuickBooks Online account.
    /// </summary>
    [Serializable]
    [DataContract]
    [Item("QuickBooksOnlineToken")]
    public class QuickBooksOnlineToken : ObjectBase
    {
        [DataMember][Field("RefreshToken")]
        public string RefreshToken { get; set; }

        [DataMember][Field("AccessToken")]
        public string AccessToken { get; set; }

        [DataMember][Field("ExpiredDate")]
        public DateTime ExpiredDate { get; set; }

        [DataMember][Field("RealmId")]
        public string RealmId { get; set; }
    }

    /// <summary>
    /// An e-mail account reached through Google.
    /// </summary>
    [Serializable]
    [DataContract]
    public class GoogleAccount : AccountBase, ISignature
    {
        [DataMember]
        public string EmailAddress { get; set; }

        [DataMember]
        public string FullName { get; set; }

        [DataMember]
        public Guid SignatureBinaryFileId { get; set; }

        [DataMember]
        public GoogleToken Token { get; set; }

        [DataMember]
        public ServerFile SignatureServerFile { get; set; } = new ServerFile();
    }

    /// <summary>
    /// An e-mail account reached through Microsoft 365.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Microsoft365Account : AccountBase, ISignature
    {
        [DataMember]
        public string EmailAddress { get; set; }

        [DataMember]
        public string FullName { get; set; }

        [DataMember]
        public Guid SignatureBinaryFileId { get; set; }

        [DataMember]
        public Microsoft365Token Token { get; set; }

        [DataMember]
        public ServerFile SignatureServerFile { get; set; } = new ServerFile();

        [DataMember]
        public bool AutoSync { get; set; }

        [DataMember]
        public Microsoft365Config Config { get; set; } = new Microsoft365Config();
    }

    /// <summary>
    /// A QuickBooks Online company reached through its tokens.
    /// </summary>
    [Serializable]
    [DataContract]
    public class QuickBooksOnlineAccount : AccountBase
    {
        [DataMember]
        public QuickBooksOnlineToken Token { get; set; }
    }
}
