/*
 * Adapts the MailBee IMAP client to IImapProvider. New creates and wires a client, the
 * pass-through members forward connection, login, folder, search, IDLE and delete calls to it, and
 * Dispose unwires and releases it. Library events are re-raised with this program's own event
 * argument types. Folder names given by callers are turned into full server paths by downloading
 * the folder list on each SelectFolder and UploadMessage call. Helper methods turn UID lists into
 * comma-and-colon index sets and split UIDs or headers into batches bounded by count and total
 * size, ready for the download and delete methods.
 */
namespace PELDEBEX.Utils.Mail
{
    using MailBee;
    using MailBee.ImapMail;
    using MailBee.Security;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;


    /// <inheritdoc />
    public class MailBeeImap : IImapProvider
    {
        /// <summary>
        /// The live library client. It is null before New and after Dispose, which is what
        /// IsDisposed reports, so members that use it throw NullReferenceException in those states.
        /// </summary>
        private MailBee.ImapMail.Imap imap;
        /// <summary>
        /// Cache for IsIdleSupported: null until the first read asks the server, then the stored
        /// answer is returned.
        /// </summary>
        private bool? isIdleSupported;

        /// <summary>
        /// Runs once before the type is first used and sets the library-wide license key held by
        /// Global.
        /// </summary>
        static MailBeeImap()
        {
            Global.LicenseKey = "YOUR-MAILBEE-LICENSE-KEY";
        }

        /// <inheritdoc />
        public event EventHandler<ImapMessageStatusEventArgs> MessageStatus;

        /// <inheritdoc />
        public event EventHandler<ImapServerStatusEventArgs> ServerStatus;

        /// <inheritdoc />
        public event EventHandler<ErrorEventArgs> ErrorOccurred;

        /// <inheritdoc />
        public void New()
        {
            // Each New call replaces the client with a fresh one that allows TLS 1.0, 1.1 and 1.2.
            // Any previous client is neither unhooked nor disposed here, so Dispose should come
            // first when an instance is reused.
            this.imap = new Imap {SslProtocol = SecurityProtocol.Tls1 | SecurityProtocol.Tls11 | SecurityProtocol.Tls12};

            // Hooks the library events to the private forwarders at the end of the class, which
            // re-raise them as this class's events; Dispose removes these same three handlers.
            this.imap.MessageStatus += this.OnMessageStatus;
            this.imap.ServerStatus += this.OnServerStatus;
            this.imap.ErrorOccurred += this.OnErrorOccurred;
        }

        /// <inheritdoc />
        public bool IsDisposed => this.imap == null;

        /// <inheritdoc />
        public void Dispose()
        {
            if (this.imap == null)
            {
                return;
            }

            // Unhooking before the library Dispose stops the old client from raising events into
            // this object. The finally clears the field even if a step throws, so IsDisposed turns
            // true and a second Dispose returns at once.
            try
            {
                this.imap.MessageStatus -= this.OnMessageStatus;
                this.imap.ServerStatus -= this.OnServerStatus;
                this.imap.ErrorOccurred -= this.OnErrorOccurred;
                this.imap.Dispose();
            }
            finally
            {
                this.imap = null;
            }
        }

        /// <inheritdoc />
        public bool ThrowExceptions
        {
            get => this.imap.ThrowExceptions;

            set => this.imap.ThrowExceptions = value;
        }

        /// <inheritdoc />
        public SslStartupMode SslMode
        {
            // Both SslMode accessors cast by numeric value, so the program's SslStartupMode must
            // keep the same member values as the library enum.
            get => (SslStartupMode)this.imap.SslMode;

            set => this.imap.SslMode = (MailBee.Security.SslStartupMode)value;
        }

        /// <inheritdoc />
        public bool Connect(string serverName, int serverPort)
        {
            return this.imap.Connect(serverName, serverPort);
        }

        /// <inheritdoc />
        public bool Login(string username, string password)
        {
            return this.imap.Login(username, password);
        }

        /// <inheritdoc />
        public bool SelectFolder(string folderPath)
        {
            // Accepts a full path or a short name. GetFolderFullPath downloads the folder list and
            // throws if nothing matches, so each selection costs an extra server round trip.
            string serverFolderName = this.GetFolderFullPath(folderPath);
            return this.imap.SelectFolder(serverFolderName);
        }

        /// <inheritdoc />
        public bool CloseFolder()
        {
            return this.imap.Close();
        }

        /// <inheritdoc />
        public IList<long> Search()
        {
            return this.imap.Search().ToArray();
        }

        /// <inheritdoc />
        public IList<MailHeader> DownloadMailHeaders(string messageIndexSet)
        {
            // Fetches by UID (true) and asks only for UID, flags, size and internal date with no
            // preview, which is all the private overload reads to build each MailHeader.
            return this.DownloadMailHeaders(messageIndexSet, true, EnvelopeParts.Uid | EnvelopeParts.Flags | EnvelopeParts.Size | EnvelopeParts.InternalDate, 0);
        }

        /// <inheritdoc />
        public IList<IMailMessage> DownloadEntireMessages(string messageIndexSet)
        {
            // Fetches by UID and wraps each envelope's MessagePreview in this program's
            // MailMessage, keeping the envelope order.
            return this.imap.DownloadEnvelopes(messageIndexSet, true, EnvelopeParts.MessagePreview, -2).Cast<Envelope>().Select(envelope => new MailMessage(envelope.MessagePreview)).Cast<IMailMessage>().ToList();
        }

        /// <inheritdoc />
        public IAsyncResult BeginIdle(AsyncCallback callback, object state)
        {
            return this.imap.BeginIdle(callback, state);
        }

        /// <inheritdoc />
        public bool DeleteMessages(string messageIndexSet)
        {
            return this.imap.DeleteMessages(messageIndexSet, true);
        }

        /// <inheritdoc />
        public void StopIdle()
        {
            this.imap.StopIdle();
        }

        /// <inheritdoc />
        public bool EndIdle()
        {
            return this.imap.EndIdle();
        }

        /// <inheritdoc />
        public bool IsIdle => this.imap.IsIdle;

        /// <inheritdoc />
        public bool Disconnect()
        {
            // Returns false without a library call when not connected, so a second Disconnect just
            // returns false.
            if (!this.imap.IsConnected)
            {
                return false;
            }

            return this.imap.Disconnect();
        }

        /// <inheritdoc />
        public bool IsIdleSupported
        {
            get
            {
                // Only the first read queries the server; later reads return the answer cached in
                // isIdleSupported.
                if (this.isIdleSupported == null)
                {
                    System.Collections.Specialized.StringDictionary extensions = this.imap.GetExtensions();
                    // A null extension list is taken to mean the server does not support IDLE.
                    if (extensions == null)
                    {
                        this.isIdleSupported = false;
                    }
                    else
                    {
                        // Looks for the key IDLE among the advertised extension names, ignoring
                        // case.
                        this.isIdleSupported = extensions.Keys.Cast<string>().ToList().Any(extension => string.Compare("IDLE", extension, StringComparison.OrdinalIgnoreCase) == 0);
                    }
                }

                return this.isIdleSupported.Value;
            }
        }

        /// <inheritdoc />
        public IList<ImapMailFolder> LoadAllFolders()
        {
            FolderCollection folders = this.imap.DownloadFolders();
            if (folders == null)
            {
                // A null download throws instead of returning an empty or partial list.
                throw new MailBeeException("Failed to download list of folders");
            }

            IList<ImapMailFolder> result = new List<ImapMailFolder>();
            for (int i = 0; i < folders.Count; i++)
            {
                string folderFullName = folders[i].Name;
                string delimiter = folders[i].Delimiter;

                // Id is the folder's position in the downloaded list. ParentId is looked up only
                // among folders already added, so a parent is found only if the server listed it
                // earlier; otherwise ParentId is -1.
                ImapMailFolder mailFolder = new ImapMailFolder(folderFullName, delimiter) {Id = i, ParentId = GetParentFolderId(result, folderFullName, delimiter)};
                result.Add(mailFolder);
            }

            return result;
        }

        /// <inheritdoc />
        public string GetFolderFullPath(string folderName)
        {
            if (folderName == null)
            {
                throw new ArgumentNullException("folderName");
            }

            System.Collections.CollectionBase folders = this.imap.DownloadFolders();
            if (folders == null)
            {
                throw new MailBeeException("Failed to download list of folders");
            }

            // The first folder whose full name or short name equals the argument, ignoring case,
            // wins, and its full name is returned.
            foreach (Folder folder in folders)
            {
                if (string.Compare(folder.Name, folderName, StringComparison.OrdinalIgnoreCase) == 0
                    || string.Compare(folder.ShortName, folderName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return folder.Name;
                }
            }

            // No match throws instead of returning null, so SelectFolder and UploadMessage never
            // pass a null path on.
            throw new MailBeeException(@"Folder '" + folderName + @"' not found");
        }

        /// <inheritdoc />
        public void UploadMessage(string folderName, string filename)
        {
            // The file is loaded before the folder lookup runs, so an unknown folder is only
            // reported after the file has been read; using disposes the message either way.
            using (MailMessage mailMessage = new MailMessage(filename))
            {
                this.imap.UploadMessage(mailMessage.MailBeeMessage, this.GetFolderFullPath(folderName));
            }
        }

        /// <inheritdoc />
        public IList<IList<long>> GetBatchUidSet(IList<long> list, int maxcount)
        {
            // Splits the UIDs in input order, without sorting, into lists of maxcount. For
            // example, five UIDs with maxcount 2 give [u1,u2], [u3,u4], [u5]. A batch closes as
            // soon as it reaches maxcount, so a maxcount of 0 or less gives one UID per batch, and
            // an empty input gives an empty list.
            List<IList<long>> results = new List<IList<long>>();

            List<long> result = new List<long>();
            foreach (long uid in list)
            {
                result.Add(uid);
                if (result.Count >= maxcount)
                {
                    results.Add(result);
                    result = new List<long>();
                }
            }

            // Adds the last, partly filled batch; this is skipped when the count divided evenly.
            if (result.Count != 0)
            {
                results.Add(result);
            }

            return results;
        }

        /// <inheritdoc />
        public string GetMessageIndexSet(IList<long> uidList)
        {
            // Sorts a copy, then folds consecutive runs into lo:hi ranges joined by commas; hi of
            // -1 means no run is open yet. For example, 5,1,2,3,7 sorts to 1,2,3,5,7 and gives
            // 1:3,5,7.
            long[] uids = uidList.ToArray();
            Array.Sort(uids);

            long lo = -1;
            long hi = -1;
            System.Text.StringBuilder result = new System.Text.StringBuilder();

            foreach (long uid in uids)
            {
                if (hi == -1)
                {
                    lo = uid;
                    hi = uid;
                }
                else if (uid == hi + 1)
                {
                    hi = uid;
                }
                else
                {
                    // A gap flushes the open run as a single UID or a lo:hi range, then starts a
                    // new run at this UID. Duplicates also break a run, so 3,3 gives 3,3.
                    if (hi == lo)
                    {
                        // Single UID.
                        if (result.Length != 0)
                        {
                            result.Append(',');
                        }

                        result.Append(lo);
                    }
                    else
                    {
                        // Range of UIDs.
                        if (result.Length != 0)
                        {
                            result.Append(',');
                        }

                        result.AppendFormat("{0}:{1}", lo, hi);
                    }

                    lo = uid;
                    hi = uid;
                }
            }

            // Flushes the last open run. With an empty input lo is still -1, so nothing is
            // appended and the result is empty.
            if (hi == lo)
            {
                // Single UID.
                if (result.Length != 0)
                {
                    result.Append(',');
                }

                if (lo != -1)
                {
                    result.Append(lo);
                }
            }
            else
            {
                // Range of UIDs.
                if (result.Length != 0)
                {
                    result.Append(',');
                }

                result.AppendFormat("{0}:{1}", lo, hi);
            }

            return result.ToString();
        }

        /// <inheritdoc />
        public IList<IList<long>> GetBatchDownloadSet(IList<MailHeader> mailHeaders, int maxcount, long maxSize)
        {
            List<IList<long>> results = new List<IList<long>>();

            List<long> result = new List<long>();
            long resultSize = 0;

            foreach (MailHeader mailHeader in mailHeaders)
            {
                // A header joins the open batch when its running size is 0, or when the batch has
                // fewer than maxcount UIDs and the new total stays within maxSize, so an oversized
                // message still gets a batch of its own. For example, with sizes 40, 50 and 30 and
                // maxSize 100, the first batch holds 40 and 50 at a total of 90; adding 30 would
                // make 120, so 30 starts the second batch.
                if (resultSize == 0 || (result.Count < maxcount && resultSize + mailHeader.Size <= maxSize))
                {
                    resultSize += mailHeader.Size;
                    // Header UIDs are strings; Convert.ToInt64 parses them and throws
                    // FormatException on non-numeric text.
                    result.Add(Convert.ToInt64(mailHeader.Uid));
                }
                else
                {
                    // Either the current downloadset is full, or else the size of the
                    // download set after adding the message will be too big. Record the
                    // download set.
                    results.Add(result);
                    // The new batch starts already holding this header, with its size as the
                    // running total.
                    result = new List<long> {Convert.ToInt64(mailHeader.Uid)};
                    resultSize = mailHeader.Size;
                }
            }

            // Record the remaining bit.
            if (result.Count != 0)
            {
                results.Add(result);
            }

            return results;
        }

        /// <inheritdoc />
        public string GetErrorDescription()
        {
            return this.imap.GetErrorDescription();
        }

        private IList<MailHeader> DownloadMailHeaders(string messageIndexSet, bool isUidDownload, EnvelopeParts envelopeParts, int maxMessagePreviewSize)
        {
            EnvelopeCollection envelopeCollection = this.imap.DownloadEnvelopes(messageIndexSet, isUidDownload, envelopeParts, maxMessagePreviewSize);

            IList<MailHeader> result = new List<MailHeader>();
            foreach (Envelope envelope in envelopeCollection)
            {
                // Must be set before DateReceived and Date are read so that both come back as UTC.
                envelope.DatesAsUtc = true;

                // Falls back to the Date header when the server gave no received date
                // (DateTime.MinValue); the UID is formatted culture-independently.
                MailHeader mailHeader = new MailHeader
                {
                    Uid = envelope.Uid.ToString(CultureInfo.InvariantCulture),
                    DateReceived = envelope.DateReceived == DateTime.MinValue ? envelope.Date : envelope.DateReceived,
                    Size = envelope.Size
                };
                result.Add(mailHeader);
            }

            return result;
        }

        private static int GetParentFolderId(IEnumerable<ImapMailFolder> folders, string folderName, string delimiter)
        {
            // Cuts the name at the last delimiter to get the parent's full name. For example,
            // Inbox/Work/2 with / gives Inbox/Work. A top-level name has no delimiter and gets -1.
            int lastIndexOfDelimeter = folderName.LastIndexOf(delimiter, StringComparison.Ordinal);
            if (lastIndexOfDelimeter == -1)
            {
                return -1;
            }

            string parentFolderName = folderName.Substring(0, lastIndexOfDelimeter);
            foreach (ImapMailFolder folder in folders)
            {
                // Compares ignoring case and returns the first match's Id; the result is -1 when
                // the parent is not among the folders given.
                if (string.Compare(folder.FullName, parentFolderName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return folder.Id;
                }
            }

            return -1;
        }

        /// <summary>
        /// The forwarders copy the library's event data into this program's argument types and keep
        /// the original sender; with no subscribers the null-conditional call does nothing.
        /// </summary>
        private void OnErrorOccurred(object sender, MailBee.ErrorEventArgs e)
        {
            this.ErrorOccurred?.Invoke(sender, new ErrorEventArgs(e.IsFinalError, e.Reason));
        }

        private void OnServerStatus(object sender, MailBee.ImapMail.ImapServerStatusEventArgs e)
        {
            this.ServerStatus?.Invoke(sender, new ImapServerStatusEventArgs(e.IsAlert, e.HumanReadable));
        }

        private void OnMessageStatus(object sender, MailBee.ImapMail.ImapMessageStatusEventArgs e)
        {
            this.MessageStatus?.Invoke(sender, new ImapMessageStatusEventArgs(e.StatusID));
        }
    }
}
