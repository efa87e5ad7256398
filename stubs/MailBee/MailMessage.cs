// Stand-in for MailBee.NET (MailBee.Mime.MailMessage): headers live in a MimeKit message, bodies and attachments are kept flat
// and put back together as multipart/mixed, /alternative and /related when the message is written.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using MimeKit;
using MimeKit.Text;
using MimeKit.Utils;

namespace MailBee.Mime
{
    public class MailMessage : IDisposable
    {
        private MimeMessage mime = new MimeMessage();
        private DateTime dateReceived = DateTime.MinValue;

        public MailMessage()
        {
            Headers = new HeaderCollection(mime.Headers);
            BodyParts = new TextBodyPartCollection(this);
        }

        public MessageParser Parser { get; set; } = new MessageParser();
        public MessageBuilder Builder { get; set; } = new MessageBuilder();
        public HeaderCollection Headers { get; private set; }
        public TextBodyPartCollection BodyParts { get; }
        public AttachmentCollection Attachments { get; } = new AttachmentCollection();
        public bool HasAttachments => Attachments.Count > 0;
        public string BodyPlainText { get; set; }
        public string BodyHtmlText { get; set; }
        public string Filename { get; private set; }
        public long Size { get; private set; }

        /// <summary>The UID (IMAP: a number, POP3: a string) and size of a message downloaded from a server.</summary>
        public object UidOnServer { get; set; }
        public long SizeOnServer { get; set; }

        public EmailAddressCollection To => new EmailAddressCollection(mime.To);
        public EmailAddressCollection Cc => new EmailAddressCollection(mime.Cc);
        public EmailAddressCollection Bcc => new EmailAddressCollection(mime.Bcc);
        public EmailAddressCollection ReplyTo => new EmailAddressCollection(mime.ReplyTo);

        public EmailAddress From
        {
            get
            {
                var from = mime.From.Mailboxes.FirstOrDefault();
                return new EmailAddress(from?.Address, from?.Name);
            }
            set
            {
                mime.From.Clear();
                if (value != null) mime.From.Add(value.ToMailbox());
            }
        }

        public EmailAddressCollection GetAllRecipients()
        {
            var all = new InternetAddressList();
            all.AddRange(mime.To);
            all.AddRange(mime.Cc);
            all.AddRange(mime.Bcc);
            return new EmailAddressCollection(all);
        }

        public void Clear(MessageElements elements)
        {
            mime.To.Clear();
            mime.Cc.Clear();
            mime.Bcc.Clear();
        }

        public string Subject
        {
            get => mime.Subject;
            set => mime.Subject = value;
        }

        /// <summary>The Message-ID header as written, angle brackets included.</summary>
        public string MessageID
        {
            get => Headers["Message-ID"]?.Trim();
            set => Headers.Add("Message-ID", value, true);
        }

        public string Charset =>
            new[] { plainCharset, htmlCharset }.FirstOrDefault(c => c != null) ?? "utf-8";

        private string plainCharset;
        private string htmlCharset;

        public DateTime Date
        {
            get => Headers.Exists("Date") ? AsParsed(mime.Date) : DateTime.MinValue;
            set => mime.Date = value.Kind == DateTimeKind.Unspecified ? new DateTimeOffset(value, TimeSpan.Zero) : new DateTimeOffset(value);
        }

        public DateTime DateSent => Date;

        /// <summary>The server's arrival time, else the date of the newest Received header.</summary>
        public DateTime DateReceived
        {
            get
            {
                if (dateReceived != DateTime.MinValue) return dateReceived;
                string received = mime.Headers.Where(h => h.Id == HeaderId.Received).Select(h => h.Value).FirstOrDefault();
                int semicolon = received?.LastIndexOf(';') ?? -1;
                return semicolon >= 0 && DateUtils.TryParse(received.Substring(semicolon + 1).Trim(), out DateTimeOffset when) ? AsParsed(when) : DateTime.MinValue;
            }
            set => dateReceived = value;
        }

        private DateTime AsParsed(DateTimeOffset value) => Parser.DatesAsUtc ? value.UtcDateTime : value.LocalDateTime;

        public MailPriority Importance
        {
            get
            {
                string priority = Headers["X-Priority"]?.Trim();
                if (!string.IsNullOrEmpty(priority))
                    switch (priority[0])
                    {
                        case '1': return MailPriority.Highest;
                        case '2': return MailPriority.High;
                        case '3': return MailPriority.Normal;
                        case '4': return MailPriority.Low;
                        case '5': return MailPriority.Lowest;
                    }
                switch (Headers["Importance"]?.Trim().ToLowerInvariant())
                {
                    case "high": return MailPriority.High;
                    case "normal": return MailPriority.Normal;
                    case "low": return MailPriority.Low;
                    default: return MailPriority.None;
                }
            }
            set
            {
                Headers.Remove("X-Priority");
                Headers.Remove("Importance");
                if (value == MailPriority.None) return;
                Headers.Add("X-Priority", ((int)MailPriority.Highest - (int)value + 1).ToString(CultureInfo.InvariantCulture), true);
                Headers.Add("Importance", value > MailPriority.Normal ? "high" : value < MailPriority.Normal ? "low" : "normal", true);
            }
        }

        public string ConfirmReceipt
        {
            get => Headers["Return-Receipt-To"];
            set => SetOrRemove("Return-Receipt-To", value);
        }

        public string ConfirmRead
        {
            get => Headers["Disposition-Notification-To"];
            set => SetOrRemove("Disposition-Notification-To", value);
        }

        private void SetOrRemove(string name, string value)
        {
            if (string.IsNullOrEmpty(value)) Headers.Remove(name);
            else Headers.Add(name, value, true);
        }

        #region Loading and saving

        public bool LoadMessage(string filename)
        {
            Load(MimeMessage.Load(filename));
            Filename = filename;
            Size = new FileInfo(filename).Length;
            return true;
        }

        /// <summary>Takes over the headers of a parsed message and flattens its body into bodies and attachments.</summary>
        internal void Load(MimeMessage parsed)
        {
            mime = new MimeMessage(parsed.Headers.Where(h => !h.Field.StartsWith("Content-", StringComparison.OrdinalIgnoreCase) && h.Id != HeaderId.MimeVersion));
            Headers = new HeaderCollection(mime.Headers);
            BodyPlainText = BodyHtmlText = plainCharset = htmlCharset = null;
            Attachments.Items.Clear();
            if (Parser.ParseHeaderOnly || parsed.Body == null) return;
            foreach (MimeEntity entity in parsed.BodyParts)
            {
                var part = entity as MimePart ?? AsPart((MessagePart)entity);
                if (part is TextPart text && !part.IsAttachment && part.ContentId == null)
                {
                    if (text.IsPlain && BodyPlainText == null)
                    {
                        BodyPlainText = text.Text;
                        plainCharset = text.ContentType.Charset;
                        continue;
                    }
                    if (text.IsHtml && BodyHtmlText == null)
                    {
                        BodyHtmlText = text.Text;
                        htmlCharset = text.ContentType.Charset;
                        continue;
                    }
                }
                Attachments.Add(new Attachment(part));
            }
        }

        /// <summary>An attached message kept as its bytes, so that it is listed and saved like any attachment.</summary>
        private static MimePart AsPart(MessagePart attached)
        {
            var data = new MemoryStream();
            attached.Message.WriteTo(data);
            data.Position = 0;
            return new MimePart("message", "rfc822") { Content = new MimeContent(data), ContentDisposition = attached.ContentDisposition, ContentId = attached.ContentId };
        }

        /// <summary>Builds the MIME form: plain, HTML (with its inline parts as multipart/related) and calendar parts as alternatives, the rest mixed in.</summary>
        internal MimeMessage ToMime()
        {
            var message = new MimeMessage(mime.Headers);
            var inline = Attachments.Items.Where(a => a.ContentID != null && BodyHtmlText?.Contains("cid:" + a.ContentID) == true).ToList();
            var calendars = Attachments.Items.Where(a => a.ContentType == "text/calendar").ToList();
            var alternatives = new List<MimeEntity>();
            if (BodyPlainText != null) alternatives.Add(new TextPart(TextFormat.Plain) { Text = BodyPlainText });
            if (BodyHtmlText != null)
            {
                MimeEntity html = new TextPart(TextFormat.Html) { Text = BodyHtmlText };
                if (inline.Count > 0)
                {
                    var related = new MultipartRelated { html };
                    inline.ForEach(a => related.Add(a.Part));
                    html = related;
                }
                alternatives.Add(html);
            }
            alternatives.AddRange(calendars.Select(a => a.Part));
            if (alternatives.Count == 0) alternatives.Add(new TextPart(TextFormat.Plain) { Text = "" });
            MimeEntity body = alternatives.Count == 1 ? alternatives[0] : Fill(new MultipartAlternative(), alternatives);
            var rest = Attachments.Items.Except(inline).Except(calendars).Select(a => (MimeEntity)a.Part).ToList();
            message.Body = rest.Count == 0 ? body : Fill(new Multipart("mixed") { body }, rest);
            return message;
        }

        private static Multipart Fill(Multipart multipart, IEnumerable<MimeEntity> parts)
        {
            foreach (var part in parts) multipart.Add(part);
            return multipart;
        }

        public byte[] GetMessageRawData()
        {
            using (var stream = new MemoryStream())
            {
                ToMime().WriteTo(stream);
                return stream.ToArray();
            }
        }

        public bool SaveMessage(string filename)
        {
            try
            {
                byte[] data = GetMessageRawData();
                File.WriteAllBytes(filename, data);
                Filename = filename;
                Size = data.LongLength;
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
            {
                return false;
            }
        }

        public MailMessage Clone()
        {
            var clone = new MailMessage { Parser = Parser, Filename = Filename, UidOnServer = UidOnServer, SizeOnServer = SizeOnServer, dateReceived = dateReceived };
            clone.Load(MimeMessage.Load(new MemoryStream(GetMessageRawData())));
            return clone;
        }

        public void Dispose() { }

        #endregion

        #region HTML and related files

        /// <summary>Reads the body from a file; with the import options, local files the HTML points at become inline parts.</summary>
        public bool LoadBodyText(string filename, MessageBodyType type, Encoding encoding, ImportBodyOptions options)
        {
            string text = File.ReadAllText(filename, encoding);
            if (options.HasFlag(ImportBodyOptions.StripBodies)) BodyPlainText = BodyHtmlText = null;
            if (type == MessageBodyType.Plain)
            {
                BodyPlainText = text;
                return true;
            }
            BodyHtmlText = text;
            if (options.HasFlag(ImportBodyOptions.ImportRelatedFilesFromUris) || options.HasFlag(ImportBodyOptions.ImportEmbeddedRelatedFiles) || options.HasFlag(ImportBodyOptions.FixReferences))
                ImportRelatedFiles(Path.GetDirectoryName(Path.GetFullPath(filename)));
            if (options.HasFlag(ImportBodyOptions.MakePlainBody) || Builder.HtmlToPlainMode == HtmlToPlainAutoConvert.IfHtml) MakePlainBodyFromHtmlBody();
            return true;
        }

        /// <summary>
        /// The options are ignored here: every local file an src or background link names is
        /// imported, with relative paths read from WorkingFolder or the current directory. In
        /// MailBee.NET the options choose which kinds of reference are imported.
        /// </summary>
        public bool ImportRelatedFiles(ImportRelatedFilesOptions options) => ImportRelatedFiles(Parser.WorkingFolder ?? Environment.CurrentDirectory);

        private bool ImportRelatedFiles(string baseFolder)
        {
            if (BodyHtmlText == null) return false;
            // Links starting with cid:, http:, https: or data: are left alone, so no web resource
            // is downloaded even with ImportRelatedFilesFromUris. In MailBee.NET that option also
            // brings in files from web addresses. Only files that exist on disk become inline
            // parts, and a missing file keeps its link.
            BodyHtmlText = Regex.Replace(BodyHtmlText, "(src|background)\\s*=\\s*([\"'])(?!cid:|https?:|data:)([^\"']+)\\2", m =>
            {
                string reference = WebUtility.HtmlDecode(m.Groups[3].Value);
                string path = Uri.TryCreate(reference, UriKind.Absolute, out Uri uri) && uri.IsFile ? uri.LocalPath : Path.Combine(baseFolder, Uri.UnescapeDataString(reference));
                if (!File.Exists(path)) return m.Value;
                Attachments.Add(path, null);
                var part = Attachments[Attachments.Count - 1].Part;
                part.ContentDisposition = new ContentDisposition(ContentDisposition.Inline) { FileName = part.FileName };
                part.ContentId = MimeUtils.GenerateMessageId();
                return $"{m.Groups[1].Value}={m.Groups[2].Value}cid:{part.ContentId}{m.Groups[2].Value}";
            }, RegexOptions.IgnoreCase);
            return true;
        }

        /// <summary>The HTML body (or the plain one, encoded) with each cid: link pointing at prefix + the part's file name.</summary>
        public string GetHtmlAndRelatedFilesInMemory(string virtualPathPrefix) =>
            ReplaceCidLinks(a => (virtualPathPrefix ?? "") + a.Filename);

        public string GetHtmlAndSaveRelatedFiles(string virtualPath, VirtualMappingType mapping, MessageFolderBehavior behavior)
        {
            string folder = Parser.WorkingFolder ?? Environment.CurrentDirectory;
            if (behavior != MessageFolderBehavior.DoNotCreate)
                foreach (var attachment in Attachments.Items.Where(a => a.ContentID != null)) attachment.SaveToFolder(folder, true);
            return ReplaceCidLinks(a =>
            {
                string name = Path.GetFileName(a.SavedAs ?? a.Filename);
                switch (mapping)
                {
                    case VirtualMappingType.VirtualPath: return string.IsNullOrEmpty(virtualPath) ? name : virtualPath.TrimEnd('/') + "/" + name;
                    case VirtualMappingType.Static: return name;
                    default: return a.SavedAs ?? Path.Combine(folder, name);
                }
            });
        }

        public bool SaveHtmlAndRelatedFiles(string filename)
        {
            Parser.WorkingFolder = Path.GetDirectoryName(Path.GetFullPath(filename));
            File.WriteAllText(filename, GetHtmlAndSaveRelatedFiles(null, VirtualMappingType.Static, MessageFolderBehavior.CreateOnly), Encoding.UTF8);
            return true;
        }

        private string ReplaceCidLinks(Func<Attachment, string> target)
        {
            string html = BodyHtmlText ?? (BodyPlainText == null ? "" : WebUtility.HtmlEncode(BodyPlainText).Replace("\r\n", "<br>").Replace("\n", "<br>"));
            foreach (var attachment in Attachments.Items.Where(a => a.ContentID != null))
                html = html.Replace("cid:" + attachment.ContentID, target(attachment));
            return html;
        }

        /// <summary>Plain text from the HTML body: scripts and styles dropped, line breaks kept, tags removed, entities decoded.</summary>
        public bool MakePlainBodyFromHtmlBody()
        {
            if (BodyHtmlText == null) return false;
            string text = Regex.Replace(BodyHtmlText, "<(script|style|head)[^>]*>.*?</\\1>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            text = Regex.Replace(text, "<br\\s*/?>|</p>|</div>|</tr>|</h\\d>", "\r\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]+>", "");
            BodyPlainText = WebUtility.HtmlDecode(text).Trim();
            return true;
        }

        #endregion
    }
}
