/*
 * Holds the settings for one mail server: a name and label, port, protocol, authentication type,
 * encryption type, a check interval, retrieval and download-time limits, several flags and an IMAP
 * outgoing folder name. The class and every property carry Item and Field attributes that give
 * them names. Each property passes straight through to a backing field with no validation. The
 * constructor sets the id and three enum defaults. ToString summarizes the object by name and port
 * alone.
 */
using System;
using System.Diagnostics;
using PELDEBEX.ServerCluster.Object;
using System.Runtime.CompilerServices;

namespace PELDEBEX.ServerCluster.Email.Capture
{
    /// <summary>
    /// AccountServerHistory extends this class, so any setting added here is also carried by that
    /// history type.
    /// </summary>
    [Serializable]
    [Item("AccountServer", false, new string[] { })]
    public class AccountServer : ObjectBase<AccountServer>
    {
        // Each backing field maps one to one onto a property below. The fields are hidden from the
        // debugger so only the properties appear.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _label;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _port;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MailAuthType _authType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MailProtocol _protocol;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EncryptedConnectionType _encryptedConnectionType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _requireAuthentication;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _useIncomingAccount;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _captureOutgoingEmail;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _checkInterval;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _maxEmailsToRetrieve;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _useApop;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _defaultImapOutgoingFolderName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _maxDownloadTimePerAccount;

        #region Constructors

        // A new server starts with the empty Guid as its Id plus three explicit enum defaults.
        // Every other setting keeps its type default: Port, CheckInterval and the limits are 0,
        // the flags are false and the strings are null until assigned.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AccountServer()
        {
            Id = Guid.Empty;
            // These defaults are assigned through the properties rather than the fields, so any
            // logic later added to those setters also runs here.
            AuthType = MailAuthType.AuthLogin;
            Protocol = MailProtocol.Pop3;
            EncryptedConnectionType = EncryptedConnectionType.None;
        }

        #endregion

        #region Properties

        [Field("Label")]
        public string Label
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _label;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _label = value;
        }

        [Field("Name")]
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _name;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _name = value;
        }

        // The value is stored as given. Nothing here restricts it to a port range or checks it
        // against Protocol or EncryptedConnectionType.
        [Field("Port")]
        public int Port
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _port;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _port = value;
        }

        // The AuthType and Protocol Field attributes pass the enum type explicitly, which the
        // EncryptedConnectionType attribute does not.
        [Field("AuthType", Type = typeof(MailAuthType))]
        public MailAuthType AuthType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _authType;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _authType = value;
        }

        [Field("Protocol", Type = typeof(MailProtocol))]
        public MailProtocol Protocol
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _protocol;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _protocol = value;
        }

        [Field("EncryptedConnectionType")]
        public EncryptedConnectionType EncryptedConnectionType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _encryptedConnectionType;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _encryptedConnectionType = value;
        }

        [Field("RequireAuthentication")]
        public bool RequireAuthentication
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _requireAuthentication;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _requireAuthentication = value;
        }

        // RequireAuthentication, UseIncomingAccount and CaptureOutgoingEmail are independent
        // flags. No code in this class reads them or makes one depend on another.
        [Field("UseIncomingAccount")]
        public bool UseIncomingAccount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _useIncomingAccount;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _useIncomingAccount = value;
        }

        [Field("CaptureOutgoingEmail")]
        public bool CaptureOutgoingEmail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _captureOutgoingEmail;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _captureOutgoingEmail = value;
        }

        [Field("CheckInterval")]
        public int CheckInterval
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _checkInterval;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _checkInterval = value;
        }

        [Field("MaxEmailsToRetrieve")]
        public int MaxEmailsToRetrieve
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _maxEmailsToRetrieve;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _maxEmailsToRetrieve = value;
        }

        [Field("UseApop")]
        public bool UseApop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _useApop;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _useApop = value;
        }

        // This value is kept whatever Protocol is set to, so it is stored even when the server is
        // set to Pop3.
        [Field("DefaultImapOutgoingFolderName")]
        public string DefaultImapOutgoingFolderName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _defaultImapOutgoingFolderName;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _defaultImapOutgoingFolderName = value;
        }

        [Field("MaxDownloadTimePerAccount")]
        public int MaxDownloadTimePerAccount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _maxDownloadTimePerAccount;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _maxDownloadTimePerAccount = value;
        }

        #endregion

        #region Object overrides

        // Shows only Name and Port. A server named inbound on port 995 prints
        // Name=inbound;Port=995. A fresh instance prints Name=;Port=0, because string.Format
        // renders a null argument as empty text.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return string.Format("Name={0};Port={1}", Name, Port);
        }

        #endregion 
    }
}
