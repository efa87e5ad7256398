using MailBee.Mime;
using System.IO;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail.Interface;

namespace PELDEBEX.Utils.Mail
{
    public partial class Attachment : IAttachment
    {
        /// <summary>
        /// Every property reads through this reference, so values such as SaveAs show the wrapped
        /// attachment's current state.
        /// </summary>
        readonly MailBee.Mime.Attachment mbAttachment;
        /// <summary>
        /// Internal keeps the library type out of reach of callers outside this assembly, who see
        /// only IAttachment.
        /// </summary>
        internal MailBee.Mime.Attachment MailBeeAttachment
        {
            get { return mbAttachment; }
        }

        /// <summary>
        /// The library attachment is stored as given with no null check. A null argument fails only
        /// when a member is first used.
        /// </summary>
        public Attachment(MailBee.Mime.Attachment attachment) { mbAttachment = attachment; }

        /// <summary>
        /// Return the size of the attachment..
        /// </summary>
        public long Size { get { return MailBeeAttachment.Size; } }

        /// <summary>
        /// Returns true if the attachment is inline.
        /// </summary>
        public bool IsInline { get { return MailBeeAttachment.IsInline; } }

        public string ContentId { get { return MailBeeAttachment.ContentID; } }

        /// <summary>
        /// Gets the extension.
        /// </summary>
        /// <returns>The extension.</returns>
        public string Extension { get { return Path.GetExtension(Filename); } }

        /// <summary>
        /// Returns the name of the attachment.
        /// </summary>
        public string Filename { get { return MailBeeAttachment.Filename; } }

        /// <summary>
        /// Returns the attachment content type.
        /// </summary>
        public string ContentType { get { return MailBeeAttachment.ContentType; } }

        /// <summary>
        /// Returns true if the attachment is actually a file.
        /// </summary>
        public bool IsFile { get { return MailBeeAttachment.IsFile; } }

        /// <summary>
        /// Returns true if the attachment is a zip.
        /// </summary>
        public bool IsZip { get { return MailBeeAttachment.IsZip; } }

        /// <summary>
        /// Returns true if the attachment is TNEF format.
        /// </summary>
        public bool IsTnef { get { return MailBeeAttachment.IsTnef; } }

        /// <summary>
        /// Returns true if it is a VCard.
        /// </summary>
        public bool IsVCard { get { return MailBeeAttachment.IsVCard; } }

        /// <summary>
        /// Returns true if it it a calendar attachment.
        /// </summary>
        public bool IsCalendar
        {
            // Either of the two calendar content types counts as a calendar. ContentType is read
            // twice, once per comparison.
            get { return ContentType.EqualsInvariant(CalendarContentType) || ContentType.EqualsInvariant(VCalendarContentType); }
        }

        /// <summary>
        /// If this attachment is a .eml or .msg file, this will be set to true.
        /// </summary>
        public bool IsMessageInside { get { return MailBeeAttachment.IsMessageInside; } }

        /// <summary>
        /// Returns the filename the attachment was saved as.
        /// </summary>
        public string SaveAs { get { return MailBeeAttachment.SavedAs; } }

        public bool IsFileAttachment { get { return string.IsNullOrWhiteSpace(MailBeeAttachment.SavedAs); } }

        /// <summary>
        /// Saves the attachment.
        /// </summary>
        /// <param name="rootFolder">Root folder.</param>
        /// <param name="overwrite">If set to <c>true</c> overwrite.</param>
        public string SaveToFolder(string rootFolder, bool overwrite = true)
        {
            // This save has to run before SavedAs is read below, since SavedAs reports the path
            // the library wrote to.
            MailBeeAttachment.SaveToFolder(rootFolder, overwrite);
            return MailBeeAttachment.SavedAs;
        }

        public byte[] GetData() { return MailBeeAttachment.GetData(); }
    }
}
