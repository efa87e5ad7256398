// Stand-in for MailBee.NET (namespace MailBee.Mime): a mail message kept as flat parts (headers, plain and HTML bodies,
// further body parts and attachments) the way MailBee shows it, parsed from and written to MIME by MimeKit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using MimeKit;
using MimeKit.Tnef;

namespace MailBee.Mime
{
    public enum MailPriority { None, Lowest, Low, Normal, High, Highest }
    public enum MessageElements { Recipients }
    public enum PlainToHtmlAutoConvert { Never, IfNoHtml }
    public enum HtmlToPlainAutoConvert { Never, IfHtml }
    public enum MessageBodyType { Plain, Html }
    public enum MailTransferEncoding { None, QuotedPrintable, Base64 }
    public enum TnefExtractionOptions { OnlyFirstLevel }
    public enum ImportRelatedFilesOptions { Default }
    public enum VirtualMappingType { Static, VirtualPath, FilePath, Dynamic }
    public enum MessageFolderBehavior { CreateWorking, PermanentLocal, CreateOnly, DoNotCreate }

    [Flags]
    public enum ImportBodyOptions
    {
        None = 0,
        ImportEmbeddedRelatedFiles = 1,
        StripBodies = 2,
        StripRelatedFiles = 4,
        ImportRelatedFilesFromUris = 8,
        MakePlainBody = 16,
        DecodeModifiedImageReferences = 32,
        FixReferences = 64
    }

    public class MessageParser
    {
        public bool DatesAsUtc { get; set; }
        public PlainToHtmlAutoConvert PlainToHtmlMode { get; set; }
        public bool ParseHeaderOnly { get; set; }
        public string WorkingFolder { get; set; }

        /// <summary>Settings are read each time a value is read, so there is nothing left to apply.</summary>
        public void Apply() { }
    }

    public class MessageBuilder
    {
        public HtmlToPlainAutoConvert HtmlToPlainMode { get; set; }
    }

    public class EmailAddress
    {
        public EmailAddress(string email, string displayName)
        {
            Email = email ?? "";
            DisplayName = displayName ?? "";
        }

        public string Email { get; }
        public string DisplayName { get; }
        public string AsString => ToMailbox().ToString();
        internal MailboxAddress ToMailbox() => new MailboxAddress(DisplayName, Email);
        public override string ToString() => AsString;
    }

    /// <summary>A live view of one address header of the message.</summary>
    public class EmailAddressCollection : IEnumerable
    {
        private readonly InternetAddressList list;

        internal EmailAddressCollection(InternetAddressList list) { this.list = list; }

        public int Count => list.Mailboxes.Count();
        public string AsString => list.ToString();
        public void Add(string email, string displayName) => list.Add(new EmailAddress(email, displayName).ToMailbox());
        public void Clear() => list.Clear();

        public void AddFromString(string addresses)
        {
            if (InternetAddressList.TryParse(addresses ?? "", out InternetAddressList parsed)) list.AddRange(parsed);
            else
                foreach (string one in (addresses ?? "").Split(',', ';'))
                    if (MailboxAddress.TryParse(one.Trim(), out MailboxAddress mailbox)) list.Add(mailbox);
        }

        public IEnumerator GetEnumerator() => list.Mailboxes.Select(m => new EmailAddress(m.Address, m.Name)).ToList().GetEnumerator();
    }

    public class Header
    {
        internal Header(MimeKit.Header header) { Name = header.Field; Value = header.Value; }
        public string Name { get; }
        public string Value { get; }
    }

    public class HeaderCollection
    {
        private readonly HeaderList headers;

        internal HeaderCollection(HeaderList headers) { this.headers = headers; }

        public int Count => headers.Count;
        public Header this[int index] => new Header(headers[index]);
        public string this[string name] => headers.Contains(name) ? headers[name] : null;
        public bool Exists(string name) => headers.Contains(name);
        public void Remove(string name) => headers.RemoveAll(name);
        public void RemoveAt(int index) => headers.RemoveAt(index);

        public void Add(string name, string value, bool overwrite)
        {
            if (overwrite) headers.Replace(name, value ?? "");
            else headers.Add(name, value ?? "");
        }
    }

    public class ContentTypeInfo
    {
        internal ContentTypeInfo(ContentType type) { Type = type.MediaType.ToLowerInvariant(); SubType = type.MediaSubtype.ToLowerInvariant(); }
        public string Type { get; }
        public string SubType { get; }
        public override string ToString() => Type + "/" + SubType;
    }

    public class MimePartInfo
    {
        internal MimePartInfo(MimePart part) { Headers = new HeaderCollection(part.Headers); }
        public HeaderCollection Headers { get; }
    }

    /// <summary>A leaf part of the message that is neither its plain nor its HTML body.</summary>
    public class Attachment
    {
        internal readonly MimePart Part;

        internal Attachment(MimePart part) { Part = part; }

        public string ContentType => Part.ContentType.MimeType.ToLowerInvariant();
        public string Filename => Part.FileName ?? "";
        public string ContentID => Part.ContentId;
        public bool IsInline => Part.ContentDisposition == null ? Part.ContentId != null : Part.ContentDisposition.Disposition.Equals("inline", StringComparison.OrdinalIgnoreCase);
        public bool IsFile => !string.IsNullOrEmpty(Part.FileName);
        public bool IsZip => ContentType.EndsWith("/zip") || Filename.EndsWith(".zip", StringComparison.OrdinalIgnoreCase);
        public bool IsTnef => Part is TnefPart || Filename.Equals("winmail.dat", StringComparison.OrdinalIgnoreCase);
        public bool IsVCard => ContentType == "text/vcard" || ContentType == "text/x-vcard";
        public bool IsMessageInside => ContentType == "message/rfc822" || Filename.EndsWith(".eml", StringComparison.OrdinalIgnoreCase);
        public long Size => GetData().LongLength;
        public string SavedAs { get; internal set; }
        public MimePartInfo AsMimePart => new MimePartInfo(Part);

        public byte[] GetData()
        {
            using (var stream = new MemoryStream())
            {
                Part.Content?.DecodeTo(stream);
                return stream.ToArray();
            }
        }

        /// <summary>Writes the data to folder/Filename (a generated name when there is none) and records the path in SavedAs.</summary>
        public bool SaveToFolder(string folder, bool overwrite)
        {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, IsFile ? Path.GetFileName(Filename) : Guid.NewGuid().ToString("N") + (MimeTypes.TryGetExtension(ContentType, out string extension) ? extension : ""));
            if (!overwrite && File.Exists(path)) return false;
            File.WriteAllBytes(path, GetData());
            SavedAs = path;
            return true;
        }

        public MailMessage GetEncapsulatedMessage()
        {
            var message = new MailMessage();
            message.Load(MimeMessage.Load(new MemoryStream(GetData())));
            return message;
        }

        public AttachmentCollection GetAttachmentsFromTnef(TnefExtractionOptions options)
        {
            var tnef = Part as TnefPart ?? new TnefPart { Content = Part.Content };
            var result = new AttachmentCollection();
            foreach (MimePart part in tnef.ExtractAttachments().OfType<MimePart>()) result.Add(new Attachment(part));
            return result;
        }
    }

    public class AttachmentCollection : IEnumerable
    {
        internal readonly List<Attachment> Items = new List<Attachment>();

        public int Count => Items.Count;
        public Attachment this[int index] => Items[index];
        public void Add(Attachment attachment) => Items.Add(attachment);
        public void RemoveAt(int index) => Items.RemoveAt(index);
        public void Remove(string filename) => Items.RemoveAll(a => a.Filename == filename);
        public IEnumerator GetEnumerator() => Items.GetEnumerator();

        /// <summary>Attaches a file from disk under the given name (its own name when none).</summary>
        public void Add(string filename, string displayName)
        {
            var part = new MimePart(MimeTypes.GetMimeType(filename))
            {
                Content = new MimeContent(new MemoryStream(File.ReadAllBytes(filename))),
                ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                ContentTransferEncoding = ContentEncoding.Base64,
                FileName = string.IsNullOrEmpty(displayName) ? Path.GetFileName(filename) : displayName
            };
            Add(new Attachment(part));
        }
    }

    public class TextBodyPart
    {
        internal readonly TextPart Part;

        internal TextBodyPart(TextPart part) { Part = part; }

        public ContentTypeInfo ContentType => new ContentTypeInfo(Part.ContentType);
        public HeaderCollection Headers => new HeaderCollection(Part.Headers);
        public string BodyText => Part.Text;

        public string Text
        {
            get => Part.Text;
            set => Part.SetText(Encoding.UTF8, value ?? "");
        }

        public MailTransferEncoding TransferEncoding
        {
            get => Part.ContentTransferEncoding == ContentEncoding.Base64 ? MailTransferEncoding.Base64 : Part.ContentTransferEncoding == ContentEncoding.QuotedPrintable ? MailTransferEncoding.QuotedPrintable : MailTransferEncoding.None;
            set => Part.ContentTransferEncoding = value == MailTransferEncoding.Base64 ? ContentEncoding.Base64 : value == MailTransferEncoding.QuotedPrintable ? ContentEncoding.QuotedPrintable : ContentEncoding.Default;
        }
    }

    /// <summary>The text parts of the message beside its plain and HTML bodies (a calendar, for instance).</summary>
    public class TextBodyPartCollection : IEnumerable
    {
        private readonly MailMessage message;

        internal TextBodyPartCollection(MailMessage message) { this.message = message; }

        /// <summary>Adds a text part of the given Content-Type value, also listed among the attachments when it is named.</summary>
        public TextBodyPart Add(string contentType)
        {
            var type = MimeKit.ContentType.Parse(contentType);
            var part = new TextPart(type.MediaSubtype);
            foreach (var parameter in type.Parameters) part.ContentType.Parameters[parameter.Name] = parameter.Value;
            message.Attachments.Add(new Attachment(part));
            return new TextBodyPart(part);
        }

        public IEnumerator GetEnumerator() =>
            message.Attachments.Items.Select(a => a.Part).OfType<TextPart>().Select(p => new TextBodyPart(p)).ToList().GetEnumerator();
    }

    public class MailMessageCollection : IEnumerable
    {
        internal readonly List<MailMessage> Items = new List<MailMessage>();
        public int Count => Items.Count;
        public MailMessage this[int index] => Items[index];
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }
}
