/*
 * Starts two loopback mail servers for the mail client tests. DovecotServer writes a config and a
 * password file into a temporary folder, launches dovecot in the foreground on two free ports and
 * polls until both accept connections. It can also file messages into a mailbox through the local
 * delivery agent, and disposal kills the process and deletes the folder. SmtpSink accepts one SMTP
 * connection on a background thread, records the recipients and the message data, and sets
 * Received once DATA ends.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PELDEBEX.Utils.Mail.Tests
{
    /// <summary>
    /// A private Debian dovecot (IMAP and POP3, plain text, one user) on loopback, in a temporary folder, for the
    /// length of the test class; needs the dovecot-imapd and dovecot-pop3d packages.
    /// </summary>
    public sealed class DovecotServer : IDisposable
    {
        public const string User = "tester";
        public const string Password = "secret";
        private readonly Process process;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "peldebex-dovecot-" + Guid.NewGuid().ToString("N"));

        public DovecotServer()
        {
            ImapPort = Loopback.FreePort();
            Pop3Port = Loopback.FreePort();
            Directory.CreateDirectory(Path.Combine(folder, "home"));
            // As root, the internal and login users are the dovecot and dovenull accounts, so the
            // folder and home are opened with chmod 0777 for them. Otherwise every role runs as
            // the current user and group.
            bool root = Run("id", "-u").Trim() == "0";
            string self = Run("id", "-un").Trim();
            if (root) Run("chmod", "0777 " + folder + " " + Path.Combine(folder, "home"));
            // The {PLAIN} prefix stores the password as clear text, matching scheme=PLAIN in the
            // passdb block.
            File.WriteAllText(Path.Combine(folder, "passwd"), $"{User}:{{PLAIN}}{Password}\n");
            // In this interpolated verbatim string, doubled braces become the literal braces of
            // the config blocks. Plain-text login without SSL, port 0 for imaps and pop3s, and
            // empty chroot settings keep the server to the two plain listeners inside the folder.
            File.WriteAllText(Path.Combine(folder, "dovecot.conf"), $@"base_dir = {folder}/run
state_dir = {folder}/state
log_path = {folder}/dovecot.log
protocols = imap pop3
listen = 127.0.0.1
ssl = no
disable_plaintext_auth = no
first_valid_uid = 1
auth_failure_delay = 0
auth_mechanisms = plain login
default_internal_user = {(root ? "dovecot" : self)}
default_internal_group = {(root ? "dovecot" : Run("id", "-gn").Trim())}
default_login_user = {(root ? "dovenull" : self)}
passdb {{
  driver = passwd-file
  args = scheme=PLAIN username_format=%u {folder}/passwd
}}
userdb {{
  driver = static
  args = uid={(root ? "dovecot" : self)} gid={(root ? "dovecot" : Run("id", "-gn").Trim())} home={folder}/home/%u
}}
mail_location = maildir:~/Maildir
namespace inbox {{
  inbox = yes
  separator = /
  mailbox Work {{
    auto = create
  }}
  mailbox Work/Old {{
    auto = create
  }}
}}
service imap-login {{
  chroot =
  inet_listener imap {{
    port = {ImapPort}
  }}
  inet_listener imaps {{
    port = 0
  }}
}}
service pop3-login {{
  chroot =
  inet_listener pop3 {{
    port = {Pop3Port}
  }}
  inet_listener pop3s {{
    port = 0
  }}
}}
service anvil {{
  chroot =
}}
");
            // -F keeps dovecot in the foreground, so this Process is the server itself and Kill
            // stops it.
            process = Process.Start(new ProcessStartInfo("dovecot", $"-F -c {folder}/dovecot.conf") { UseShellExecute = false });
            // Polls every 100 ms for about ten seconds at most. The non-short-circuit | binds
            // tighter than && and probes both ports each round, and the loop ends once both
            // answer. If they never do, the constructor returns anyway.
            for (int i = 0; i < 100 && !Listening(ImapPort) | !Listening(Pop3Port); i++) Thread.Sleep(100);
        }

        public int ImapPort { get; }
        public int Pop3Port { get; }

        /// <summary>Hands a received message to the server's local delivery agent, which files it in the user's inbox.</summary>
        public void Deliver(string user, string message)
        {
            // The agent reads the raw message from standard input. Closing the stream ends it, and
            // waiting for exit means the message is filed before Deliver returns.
            using (var lda = Process.Start(new ProcessStartInfo("/usr/lib/dovecot/dovecot-lda", $"-c {folder}/dovecot.conf -d {user}") { UseShellExecute = false, RedirectStandardInput = true }))
            {
                lda.StandardInput.Write(message);
                lda.StandardInput.Close();
                lda.WaitForExit();
            }
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            process.WaitForExit(5000);
            Run("rm", "-rf " + folder);
        }

        private static bool Listening(int port)
        {
            try
            {
                using (new TcpClient("127.0.0.1", port)) return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        private static string Run(string command, string arguments)
        {
            // Output is read to the end before WaitForExit, so a full pipe cannot stall the child
            // while the parent waits.
            var p = Process.Start(new ProcessStartInfo(command, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }

    /// <summary>An SMTP server on loopback that accepts every message and keeps its envelope and data.</summary>
    public sealed class SmtpSink : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which Port reads back after Start.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public SmtpSink()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;
        public List<string> Recipients { get; } = new List<string>();
        public string Data { get; private set; }
        public ManualResetEventSlim Received { get; } = new ManualResetEventSlim();

        /// <summary>
        /// Serves a single connection and then the thread ends. Each reply is one line, so EHLO
        /// advertises no extensions.
        /// </summary>
        private void Serve()
        {
            using (var client = listener.AcceptTcpClient())
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream, Encoding.ASCII))
            using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                writer.WriteLine("220 sink ESMTP");
                for (string line; (line = reader.ReadLine()) != null;)
                {
                    string verb = line.Split(' ')[0].ToUpperInvariant();
                    if (verb == "EHLO" || verb == "HELO") writer.WriteLine("250 sink");
                    else if (verb == "RCPT")
                    {
                        // Keeps the text after the first '<' without the closing '>', so RCPT
                        // TO:<x> yields x.
                        Recipients.Add(line.Substring(line.IndexOf('<') + 1).TrimEnd('>'));
                        writer.WriteLine("250 ok");
                    }
                    else if (verb == "DATA")
                    {
                        writer.WriteLine("354 go on");
                        var data = new StringBuilder();
                        // Reads up to the lone dot line and undoes dot-stuffing by dropping the
                        // first of two leading dots. Each line is rejoined with CRLF.
                        for (string d; (d = reader.ReadLine()) != ".";) data.Append(d.StartsWith("..") ? d.Substring(1) : d).Append("\r\n");
                        Data = data.ToString();
                        writer.WriteLine("250 queued");
                        // Set only after Data is assigned, so a waiting test sees the complete
                        // message.
                        Received.Set();
                    }
                    else if (verb == "QUIT")
                    {
                        writer.WriteLine("221 bye");
                        return;
                    }
                    else writer.WriteLine("250 ok");
                }
            }
        }

        public void Dispose() => listener.Stop();
    }
}
