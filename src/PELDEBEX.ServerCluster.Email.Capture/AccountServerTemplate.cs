/*
 * Models a reusable account server template: type, name, description, download and deletion
 * options, and links to an incoming and an outgoing AccountServer. Each link is kept two ways, as
 * the server object and as a Guid in a private Field-tagged id field. Assigning a server copies
 * its Id into that field. The public id properties read the attached server's live Id when one is
 * present and fall back to the stored Guid otherwise. Assigning null keeps the last id, so a
 * template can carry ids without loaded server objects.
 */
using System;
using System.Diagnostics;
using PELDEBEX.ServerCluster.Object;
using System.Runtime.CompilerServices;

namespace PELDEBEX.ServerCluster.Email.Capture
{
    [Serializable]
    [Item("AccountServerTemplate", false, new string[] { })]
    public class AccountServerTemplate : ObjectBase<AccountServerTemplate>
    {
        #region Constructors

        // Only the Id is set here. Every option starts at its type default, and both server links
        // start null with empty ids.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AccountServerTemplate()
        {
            Id = Guid.Empty;
        }

        #endregion

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AccountType _type;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _description;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AccountServer _incomingServer;
        // The Field attribute sits on this private id rather than on IncomingServer, so the named
        // field is the Guid, not the server object.
        [Field("IncomingServerId")]
        private Guid m_incomingServerId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AccountServer _outgoingServer;
        [Field("OutgoingServerId")]
        private Guid m_outgoingServerId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _enableMoreSettings;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _downloadEmail;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _deleteEmail;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _deleteAfter;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _saveToOutgoingFolder;

        #region Properties

        [Field("Type", Type = typeof(AccountType))]
        public AccountType Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _type;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _type = value;
        }

        [Field("Name")]
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _name;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _name = value;
        }

        [Field("Description")]
        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _description;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _description = value;
        }

        public AccountServer IncomingServer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _incomingServer;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _incomingServer = value;
                // A null value leaves the cached id in place. After assigning a server with Id A
                // and then null, IncomingServerId still returns A.
                m_incomingServerId = value?.Id ?? m_incomingServerId;
            }
        }

        public Guid IncomingServerId
        {
            // While a server is attached, this returns the server's current Id, which can differ
            // from the cached one. If that server's Id changes from A to B after assignment, this
            // reads B, while the field keeps A until the server is reassigned.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => (IncomingServer == null) ? m_incomingServerId : IncomingServer.Id;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // This setter is ignored while a server object is attached, so a written id can
                // never disagree with that server. Assign null first to change the id on its own.
                if (IncomingServer == null) { m_incomingServerId = value; }
            }
        }

        public AccountServer OutgoingServer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _outgoingServer;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _outgoingServer = value;
                // Follows the same rule as the incoming link: a non-null server overwrites the
                // cached id, and null keeps it.
                m_outgoingServerId = value?.Id ?? m_outgoingServerId;
            }
        }

        public Guid OutgoingServerId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => (OutgoingServer == null) ? m_outgoingServerId : OutgoingServer.Id;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Writes only when no outgoing server is attached, mirroring IncomingServerId.
                if (OutgoingServer == null) { m_outgoingServerId = value; }
            }
        }

        [Field("EnableMoreSettings")]
        public bool EnableMoreSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _enableMoreSettings;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _enableMoreSettings = value;
        }

        [Field("DownloadEmail")]
        public bool DownloadEmail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _downloadEmail;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _downloadEmail = value;
        }

        [Field("DeleteEmail")]
        public bool DeleteEmail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _deleteEmail;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _deleteEmail = value;
        }

        // Stored as given. Nothing in this class checks it against DeleteEmail or reads the two
        // together.
        [Field("DeleteAfter")]
        public int DeleteAfter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _deleteAfter;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _deleteAfter = value;
        }

        [Field("SaveToOutgoingFolder")]
        public bool SaveToOutgoingFolder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _saveToOutgoingFolder;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _saveToOutgoingFolder = value;
        }

        #endregion
    }
}
