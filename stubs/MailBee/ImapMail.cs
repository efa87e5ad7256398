// Stand-in for MailBee.NET (namespace MailBee.ImapMail): an IMAP client handing each command on to MailKit's ImapClient.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Search;

namespace MailBee.ImapMail
{
    [Flags]
    public enum EnvelopeParts { None = 0, Uid = 1, Flags = 2, MessagePreview = 4, Size = 8, InternalDate = 16 }

    public class ImapMessageStatusEventArgs : EventArgs
    {
        public ImapMessageStatusEventArgs(string statusId) { StatusID = statusId; }
        public string StatusID { get; }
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

    public class Folder
    {
        public string Name { get; internal set; }
        public string ShortName { get; internal set; }
        public string Delimiter { get; internal set; }
    }

    public class FolderCollection : CollectionBase
    {
        public Folder this[int index] => (Folder)List[index];
        internal void Add(Folder folder) => List.Add(folder);
    }

    public class Envelope
    {
        public long Uid { get; internal set; }
        public long Size { get; internal set; }
        public bool DatesAsUtc { get; set; }
        internal DateTimeOffset? Arrived;
        internal DateTimeOffset? Sent;
        public DateTime DateReceived => Arrived == null ? DateTime.MinValue : DatesAsUtc ? Arrived.Value.UtcDateTime : Arrived.Value.LocalDateTime;
        public DateTime Date => Sent == null ? DateTime.MinValue : DatesAsUtc ? Sent.Value.UtcDateTime : Sent.Value.LocalDateTime;
        public Mime.MailMessage MessagePreview { get; internal set; }
    }

    public class EnvelopeCollection : IEnumerable
    {
        internal readonly List<Envelope> Items = new List<Envelope>();
        public int Count => Items.Count;
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    public class Imap : MailComponent
    {
        private readonly ImapClient client = new ImapClient();
        private IMailFolder selected;
        private CancellationTokenSource idleDone;

        public Imap()
        {
            client.Alert += (s, e) => ServerStatus?.Invoke(this, new ImapServerStatusEventArgs(true, e.Message));
        }

        public event EventHandler<ImapMessageStatusEventArgs> MessageStatus;
        public event EventHandler<ImapServerStatusEventArgs> ServerStatus;

        protected override IMailService Service => client;

        public bool Connect(string serverName, int port) => Run(() =>
        {
            client.Connect(serverName, port, SocketOptions);
            return true;
        });

        public bool Login(string accountName, string password) => Run(() =>
        {
            client.Authenticate(accountName, password);
            return true;
        });

        /// <summary>Opens the folder read-write; new and expunged messages are reported through MessageStatus.</summary>
        public bool SelectFolder(string folderName) => Run(() =>
        {
            selected = client.GetFolder(folderName);
            selected.Open(FolderAccess.ReadWrite);
            selected.CountChanged -= OnCountChanged;
            selected.CountChanged += OnCountChanged;
            selected.MessageExpunged -= OnExpunged;
            selected.MessageExpunged += OnExpunged;
            return true;
        });

        private void OnCountChanged(object sender, EventArgs e) => MessageStatus?.Invoke(this, new ImapMessageStatusEventArgs("EXISTS"));

        private void OnExpunged(object sender, MessageEventArgs e) => MessageStatus?.Invoke(this, new ImapMessageStatusEventArgs("EXPUNGE"));

        /// <summary>Closes the selected folder, expunging the messages marked as deleted (IMAP CLOSE).</summary>
        public bool Close() => Run(() =>
        {
            selected.Close(true);
            selected = null;
            return true;
        });

        /// <summary>The UIDs of all messages in the selected folder.</summary>
        public List<long> Search() => Run(() => selected.Search(SearchQuery.All).Select(u => (long)u.Id).ToList());

        /// <summary>Envelopes of the messages in the set (UIDs or sequence numbers, such as "1:3,7"); with MessagePreview a
        /// negative size downloads whole messages, others only their headers.</summary>
        public EnvelopeCollection DownloadEnvelopes(string messageIndexSet, bool indexIsUid, EnvelopeParts parts, int bodyPreviewSize) => Run(() =>
        {
            const MessageSummaryItems items = MessageSummaryItems.UniqueId | MessageSummaryItems.Size | MessageSummaryItems.InternalDate | MessageSummaryItems.Envelope | MessageSummaryItems.Flags;
            var summaries = indexIsUid
                ? selected.Fetch(Uids(messageIndexSet), items)
                : selected.Fetch(ParseSequenceSet(messageIndexSet).Select(n => n - 1).ToList(), items);
            var result = new EnvelopeCollection();
            foreach (var summary in summaries)
            {
                var envelope = new Envelope { Uid = summary.UniqueId.Id, Size = summary.Size ?? 0, Arrived = summary.InternalDate, Sent = summary.Envelope?.Date };
                if (parts.HasFlag(EnvelopeParts.MessagePreview))
                {
                    var message = new Mime.MailMessage { UidOnServer = envelope.Uid, SizeOnServer = envelope.Size, DateReceived = summary.InternalDate?.UtcDateTime ?? DateTime.MinValue };
                    // Any bodyPreviewSize of zero or more fetches the headers alone, so none of
                    // the body is previewed. MailBee.NET also downloads up to that many bytes of
                    // the body. Only a negative size brings the whole message here.
                    message.Load(bodyPreviewSize < 0 ? selected.GetMessage(summary.UniqueId) : new MimeKit.MimeMessage(selected.GetHeaders(summary.UniqueId)));
                    envelope.MessagePreview = message;
                }
                result.Items.Add(envelope);
            }
            return result;
        });

        private static UniqueIdSet Uids(string set) =>
            UniqueIdSet.TryParse(set, out UniqueIdSet uids) ? uids : throw new ArgumentException("Not a UID set: " + set);

        private IEnumerable<int> ParseSequenceSet(string set)
        {
            foreach (string range in set.Split(','))
            {
                string[] ends = range.Split(':');
                int first = ends[0] == "*" ? selected.Count : int.Parse(ends[0]);
                int last = ends.Length == 1 ? first : ends[1] == "*" ? selected.Count : int.Parse(ends[1]);
                for (int n = Math.Min(first, last); n <= Math.Max(first, last); n++) yield return n;
            }
        }

        /// <summary>Marks the messages \Deleted; they go when the folder is closed.</summary>
        public bool DeleteMessages(string messageIndexSet, bool indexIsUid) => Run(() =>
        {
            if (indexIsUid) selected.AddFlags(Uids(messageIndexSet), MessageFlags.Deleted, true);
            else selected.AddFlags(ParseSequenceSet(messageIndexSet).Select(n => n - 1).ToList(), MessageFlags.Deleted, true);
            return true;
        });

        public FolderCollection DownloadFolders() => Run(() =>
        {
            var result = new FolderCollection();
            var folders = client.GetFolders(client.PersonalNamespaces[0]).ToList();
            if (!folders.Contains(client.Inbox)) folders.Insert(0, client.Inbox);
            foreach (var folder in folders)
                result.Add(new Folder { Name = folder.FullName, ShortName = folder.Name, Delimiter = folder.DirectorySeparator.ToString() });
            return result;
        });

        public bool UploadMessage(Mime.MailMessage message, string folderName) => Run(() =>
        {
            client.GetFolder(folderName).Append(message.ToMime());
            return true;
        });

        /// <summary>The server's capabilities, named as IMAP names them (IDLE, UIDPLUS…); null when not connected.</summary>
        public StringDictionary GetExtensions()
        {
            if (!client.IsConnected) return null;
            var result = new StringDictionary();
            // Keys come from MailKit's capability flags, not from the server's reply. A capability
            // MailKit has no flag for is missing, one such as LITERAL+ is keyed LITERALPLUS, and
            // every value is empty. MailBee.NET lists the capabilities as the server sent them.
            foreach (ImapCapabilities capability in Enum.GetValues(typeof(ImapCapabilities)))
                if (capability != ImapCapabilities.None && client.Capabilities.HasFlag(capability)) result[capability.ToString().ToUpperInvariant()] = "";
            return result;
        }

        public bool IsIdle => client.IsIdle;

        /// <summary>Waits in IDLE on a worker until StopIdle; callback runs when it ends.</summary>
        public IAsyncResult BeginIdle(AsyncCallback callback, object state)
        {
            idleDone = new CancellationTokenSource();
            var token = idleDone.Token;
            var task = Task.Factory.StartNew(s => client.Idle(token), state, CancellationToken.None, TaskCreationOptions.LongRunning, TaskScheduler.Default);
            if (callback != null) task.ContinueWith(t => callback(t));
            idleTask = task;
            return task;
        }

        private Task idleTask;

        public void StopIdle() => idleDone?.Cancel();

        public bool EndIdle() => Run(() =>
        {
            idleTask?.Wait();
            return true;
        });
    }
}
