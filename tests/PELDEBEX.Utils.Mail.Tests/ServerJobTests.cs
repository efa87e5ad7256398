/*
 * Drives the mail wrappers against live loopback servers. xUnit builds one DovecotServer for the
 * class and hands it to every test; it supplies the IMAP and POP3 ports and a single account,
 * while SmtpSink captures what an SMTP send delivers. MessageFile builds each test message, saves
 * it to the temp folder and returns its path, and both SMTP sends and IMAP uploads start from that
 * saved message. The tests share one mailbox, so the POP3 test counting exactly two INBOX messages
 * requires that no other test leaves mail in INBOX.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace PELDEBEX.Utils.Mail.Tests
{
    /// <summary>Sending over SMTP, and IMAP and POP3 sessions against a private dovecot on loopback.</summary>
    public class ServerJobTests : IClassFixture<DovecotServer>
    {
        /// <summary>
        /// The same fixture instance for every test in the class, so mailbox contents persist
        /// between tests.
        /// </summary>
        private readonly DovecotServer server;

        public ServerJobTests(DovecotServer server) { this.server = server; }

        /// <summary>
        /// Returns the path given by SaveToDirectory; callers load it with new MailMessage(path) or
        /// pass it to UploadMessage.
        /// </summary>
        private static string MessageFile(string subject, string body)
        {
            var message = new MailMessage { Subject = subject, BodyPlainText = body };
            message.SetFrom("sales@peldebex.test", "Sales");
            message.AddTo("anna@client.test", "Anna");
            return message.SaveToDirectory(Path.GetTempPath());
        }

        /// <summary>
        /// Asserts connect and login here, so a setup failure is reported at its source; the caller
        /// must disconnect and dispose the session.
        /// </summary>
        private MailBeeImap OpenImap()
        {
            var imap = new MailBeeImap();
            imap.New();
            Assert.True(imap.Connect("127.0.0.1", server.ImapPort));
            Assert.True(imap.Login(DovecotServer.User, DovecotServer.Password));
            return imap;
        }

        [Fact]
        public void Smtp_SendsToEveryRecipientWithoutBccHeaderAndWithFreshMessageId()
        {
            // The sink listens on its own port, and both objects are disposed when the test ends.
            using (var sink = new SmtpSink())
            using (var smtp = new MailBeeSmtp { SmtpHost = "127.0.0.1", SmtpPort = sink.Port })
            {
                var message = new MailMessage(MessageFile("Quarterly report", "See the figures."));
                // The Bcc address is added after loading, and the test expects it among the
                // envelope recipients but not in the delivered headers.
                message.AddBcc("audit@peldebex.test");
                message.MessageId = "<old@id>";

                smtp.Send(message);

                // Waits at most 10 seconds for the sink to take a message; a timeout fails the
                // test.
                Assert.True(sink.Received.Wait(10000));
                Assert.Equal(new[] { "anna@client.test", "audit@peldebex.test" }, sink.Recipients);
                // MailMessage loads from a path, so the captured ASCII data is written to a temp
                // file first.
                string file = Path.GetTempFileName();
                File.WriteAllText(file, sink.Data, Encoding.ASCII);
                var received = new MailMessage(file);
                Assert.Equal("Quarterly report", received.Subject);
                Assert.Equal("See the figures.", received.BodyPlainText.Trim());
                Assert.Empty(received.Bcc);
                // Together with the next assert, this requires sending to replace the preset
                // "<old@id>" with an id that ends in "." plus the machine name plus ">".
                Assert.EndsWith("." + Environment.MachineName + ">", received.MessageId);
                Assert.NotEqual("<old@id>", received.MessageId);
            }
        }

        [Fact]
        public void Imap_ListsFoldersUploadsDownloadsAndDeletes()
        {
            var imap = OpenImap();
            var folders = imap.LoadAllFolders();
            // The fixture mailbox must already hold Work and its child Work/Old; a top-level
            // folder has ParentId -1.
            var work = folders.Single(f => f.FullName == "Work");
            var old = folders.Single(f => f.FullName == "Work/Old");
            Assert.Equal(work.Id, old.ParentId);
            Assert.Equal(-1, work.ParentId);

            // Uploads to "old", selects "Old", then reselects "Work/Old", so the test relies on
            // these names reaching the same folder.
            imap.UploadMessage("old", MessageFile("Archived offer", "Offer text"));
            Assert.True(imap.SelectFolder("Old"));
            var uids = imap.Search();
            // One set string drives the header download, the full download and the deletion below.
            string set = imap.GetMessageIndexSet(uids);
            Assert.Equal(uids[0].ToString(), imap.DownloadMailHeaders(set).Single().Uid);
            var downloaded = imap.DownloadEntireMessages(set).Cast<MailMessage>().Single();
            Assert.Equal("Archived offer", downloaded.Subject);
            Assert.Equal("anna@client.test", downloaded.ToAddressFriendlyString);

            // The empty Search after reselecting shows that closing the folder removes the
            // messages marked deleted.
            Assert.True(imap.DeleteMessages(set));
            Assert.True(imap.CloseFolder());
            imap.SelectFolder("Work/Old");
            Assert.Empty(imap.Search());
            imap.Disconnect();
            imap.Dispose();
            Assert.True(imap.IsDisposed);
        }

        [Fact]
        public void Imap_ReportsUnknownFolderAndFailedLoginWithoutThrowing()
        {
            var imap = OpenImap();
            Assert.Throws<MailBeeException>(() => imap.GetFolderFullPath("Nowhere"));
            imap.Dispose();

            imap = new MailBeeImap();
            imap.New();
            // With exceptions off, a failure returns false and keeps a description readable
            // through GetErrorDescription.
            imap.ThrowExceptions = false;
            Assert.True(imap.Connect("127.0.0.1", server.ImapPort));
            Assert.False(imap.Login(DovecotServer.User, "wrong"));
            Assert.False(string.IsNullOrEmpty(imap.GetErrorDescription()));
        }

        [Fact]
        public void Pop3_DownloadsHeadersAndMessagesThenDeletesByUid()
        {
            var imap = OpenImap();
            // Seeds INBOX through IMAP, then ends that session before POP3 opens the same mailbox.
            imap.UploadMessage("INBOX", MessageFile("First", "one"));
            imap.UploadMessage("INBOX", MessageFile("Second", "two"));
            imap.Disconnect();

            var pop = new MailBeePop3();
            pop.New();
            Assert.True(pop.Connect("127.0.0.1", server.Pop3Port));
            Assert.True(pop.Login(DovecotServer.User, DovecotServer.Password));
            string[] uids = pop.GetMessageUids();
            Assert.Equal(2, uids.Length);
            // Message numbers start at 1, and headers come back in the same order as the UIDs.
            var headers = pop.DownloadHeaders(1, 2);
            Assert.Equal(uids, headers.Select(h => h.Uid).ToArray());
            Assert.True(headers.All(h => h.Size > 0));
            var messages = pop.DownloadEntireMessages(1, 2).Cast<MailMessage>().ToList();
            Assert.Equal(new[] { "First", "Second" }, messages.Select(m => m.Subject));
            Assert.Equal("two", messages[1].BodyPlainText.Trim());

            // Maps the first UID to its message number and deletes one message; the deletion
            // counts only once Disconnect succeeds, as the reconnect below checks.
            Assert.True(pop.DeleteMessages(pop.GetMessageIndexFromUid(uids[0]), 1));
            Assert.True(pop.Disconnect());
            // Resets the object before opening a second session.
            pop.New();
            pop.Connect("127.0.0.1", server.Pop3Port);
            pop.Login(DovecotServer.User, DovecotServer.Password);
            Assert.Equal(new[] { uids[1] }, pop.GetMessageUids());
            pop.Disconnect();
        }
    }
}
