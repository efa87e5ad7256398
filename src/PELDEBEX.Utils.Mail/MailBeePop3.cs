/*
 * Adapts the MailBee POP3 client to IPop3Provider. New creates a TLS-enabled client and hooks its
 * error event, the pass-through members forward connect, login, UID, download and delete calls,
 * and Dispose releases it. Downloads and deletes take a start index plus a count, so two helpers
 * turn lists of message indices into (start, count) runs of consecutive numbers. Those runs are
 * capped by a maximum count and, for downloads, by a total byte size. Library errors are re-raised
 * as this program's ErrorEventArgs.
 */
namespace PELDEBEX.Utils.Mail
{
    using MailBee;
    using MailBee.Mime;
    using MailBee.Pop3Mail;
    using MailBee.Security;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <inheritdoc />
    public class MailBeePop3 : IPop3Provider
    {
        /// <summary>
        /// Null before New and after Dispose; members that use it throw NullReferenceException in
        /// those states.
        /// </summary>
        private Pop3 pop3;

        static MailBeePop3()
        {
            Global.LicenseKey = "YOUR-MAILBEE-LICENSE-KEY";
        }

        /// <inheritdoc />
        public void New()
        {
            this.pop3 = new Pop3 {SslProtocol = SecurityProtocol.Tls1 | SecurityProtocol.Tls11 | SecurityProtocol.Tls12};

            this.pop3.ErrorOccurred += this.OnErrorOccurred;
        }

        /// <inheritdoc />
        public bool IsDisposed => this.pop3 == null;

        /// <inheritdoc />
        public void Dispose()
        {
            if (this.pop3 == null)
            {
                return;
            }

            // The finally clears the field even if the library Dispose throws, so IsDisposed turns
            // true and a repeat call returns at once.
            try
            {
                this.pop3.Dispose();
                this.pop3.ErrorOccurred -= this.OnErrorOccurred;
            }
            finally
            {
                this.pop3 = null;
            }
        }

        /// <inheritdoc />
        public bool ThrowExceptions
        {
            get => this.pop3.ThrowExceptions;

            set => this.pop3.ThrowExceptions = value;
        }

        /// <inheritdoc />
        public SslStartupMode SslMode
        {
            get => (SslStartupMode)this.pop3.SslMode;

            set => this.pop3.SslMode = (MailBee.Security.SslStartupMode)value;
        }

        /// <inheritdoc />
        public bool Connect(string serverName, int serverPort)
        {
            // Any open connection is closed first, so Connect can be called on a live client. If
            // that disconnect fails, false is returned and no new connection is tried.
            if (this.pop3.IsConnected)
            {
                if (!this.pop3.Disconnect())
                {
                    return false;
                }
            }

            return this.pop3.Connect(serverName, serverPort);
        }

        /// <inheritdoc />
        public AuthenticationMethods GetSupportedAuthMethods()
        {
            // Casts flags by numeric value, so the program's AuthenticationMethods must match the
            // library's bit values; the same holds for the Login overload that takes them.
            return (AuthenticationMethods)this.pop3.GetSupportedAuthMethods();
        }

        /// <inheritdoc />
        public bool Login(string username, string password)
        {
            return this.pop3.Login(username, password);
        }

        /// <inheritdoc />
        public bool Login(string username, string password, AuthenticationMethods authMethods)
        {
            return this.pop3.Login(username, password, (MailBee.AuthenticationMethods)authMethods);
        }

        /// <inheritdoc />
        public string[] GetMessageUids()
        {
            return this.pop3.GetMessageUids();
        }

        /// <inheritdoc />
        public int GetMessageIndexFromUid(string uid)
        {
            return this.pop3.GetMessageIndexFromUid(uid);
        }

        /// <inheritdoc />
        public IList<Tuple<int, int>> GetBatchUidSet(IList<int> list, int maxcount)
        {
            List<Tuple<int, int>> results = new List<Tuple<int, int>>();
            // A null or empty list returns an empty result, which also keeps the final flush from
            // adding a (-1, 1) tuple.
            if (list == null || list.Count == 0)
            {
                return results;
            }

            // Sorts a copy, then groups consecutive numbers into (start, count) runs of at most
            // maxcount. For example, with 1,2,3,4,6 and maxcount 3, adding 4 would make the run 4
            // long, so (1,3) is closed. Then 6 does not follow 4, giving (4,1), and the end adds
            // (6,1).
            List<int> uidList = list.ToList();
            uidList.Sort();

            int lo = -1;
            int hi = -1;
            foreach (int uid in uidList)
            {
                if (hi == -1)
                {
                    lo = uid;
                    hi = uid;
                }
                else if (uid == hi + 1 && uid - lo + 1 <= maxcount)
                {
                    hi = uid;
                }
                else
                {
                    // Both branches record lo with hi - lo + 1, which is 1 for a single number; a
                    // duplicate breaks the run and is recorded again.
                    if (hi == lo)
                    {
                        // Single UID.
                        results.Add(new Tuple<int, int>(lo, 1));
                    }
                    else
                    {
                        // Range of UIDs.
                        results.Add(new Tuple<int, int>(lo, hi - lo + 1));
                    }

                    lo = uid;
                    hi = uid;
                }
            }

            if (hi == lo)
            {
                // Single UID.
                results.Add(new Tuple<int, int>(lo, 1));
            }
            else
            {
                // Range of UIDs.
                results.Add(new Tuple<int, int>(lo, hi - lo + 1));
            }

            return results;
        }

        /// <inheritdoc />
        public IList<Tuple<int, int>> GetBatchDownloadSet(IDictionary<int, MailHeader> list, int maxcount, long maxSize)
        {
            // Uses the same grouping as GetBatchUidSet, keyed by message index, but a run also
            // closes when its summed header Size would exceed maxSize. The first message of a run
            // is taken whatever its size. For example, sizes 60, 30 and 20 for indices 1, 2 and 3
            // with maxSize 100 give (1,2) at a total of 90, then (3,1), since 110 is too big.
            List<int> uidList = list.Keys.ToList();
            uidList.Sort();

            List<Tuple<int, int>> results = new List<Tuple<int, int>>();
            long filesize = 0;
            int lo = -1;
            int hi = -1;
            foreach (int uid in uidList)
            {
                if (hi == -1)
                {
                    lo = uid;
                    hi = uid;
                    filesize = list[uid].Size;
                }
                else if (uid == hi + 1 && filesize + list[uid].Size <= maxSize && uid - lo + 1 <= maxcount)
                {
                    hi = uid;
                    filesize += list[uid].Size;
                }
                else
                {
                    results.Add(new Tuple<int, int>(lo, hi - lo + 1));
                    lo = uid;
                    hi = uid;
                    filesize = list[uid].Size;
                }
            }

            // An empty dictionary leaves hi at -1, and the inner check then returns an empty list.
            if (hi == lo)
            {
                if (hi != -1)
                {
                    results.Add(new Tuple<int, int>(lo, 1));
                }
            }
            else
            {
                results.Add(new Tuple<int, int>(lo, hi - lo + 1));
            }

            return results;
        }

        /// <inheritdoc />
        public IList<MailHeader> DownloadHeaders(int startIndex, int count)
        {
            // Each library message is wrapped in this program's MailMessage and then in a
            // MailHeader built from it.
            MailMessageCollection messages = this.pop3.DownloadMessageHeaders(startIndex, count, 0);

            return messages.Cast<MailBee.Mime.MailMessage>().Select(message => new MailHeader(new MailMessage(message))).ToList();
        }

        /// <inheritdoc />
        public IList<IMailMessage> DownloadEntireMessages(int startIndex, int count)
        {
            MailMessageCollection messages = this.pop3.DownloadEntireMessages(startIndex, count);

            return messages.Cast<MailBee.Mime.MailMessage>().Select(message => new MailMessage(message)).Cast<IMailMessage>().ToList();
        }

        /// <inheritdoc />
        public bool DeleteMessages(int startIndex, int count)
        {
            return this.pop3.DeleteMessages(startIndex, count);
        }

        /// <inheritdoc />
        public bool Disconnect()
        {
            // Returns false without a library call when not connected.
            if (!this.pop3.IsConnected)
            {
                return false;
            }

            return this.pop3.Disconnect();
        }

        /// <inheritdoc />
        public event EventHandler<ErrorEventArgs> ErrorOccurred;

        /// <inheritdoc />
        public string GetErrorDescription()
        {
            return this.pop3.GetErrorDescription();
        }

        /// <summary>
        /// Copies the library's error data into this program's ErrorEventArgs, keeping the sender;
        /// with no subscribers nothing happens.
        /// </summary>
        private void OnErrorOccurred(object sender, MailBee.ErrorEventArgs e)
        {
            this.ErrorOccurred?.Invoke(sender, new ErrorEventArgs(e.IsFinalError, e.Reason));
        }
    }
}
