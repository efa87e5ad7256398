using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using HtmlAgilityPack;
using MailBee.Mime;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail.Properties;


namespace PELDEBEX.Utils.Mail
{
    /// <summary>
    /// Class that handles everything related to the Email Message.
    /// </summary>
    [Serializable]
    public partial class MailMessage : IMailMessage, IDisposable
    {
        private readonly IGuid m_guid;
        private readonly IDateTime m_dateTime;

        /// <summary>
        /// Initializes a new instance of the <see cref="MailMessage"/> class.
        /// </summary>
        /// <param name="mailMessage">The mail message.</param>
        /// <param name="guid"></param>
        /// <param name="dateTime"></param>
        internal MailMessage(MailBee.Mime.MailMessage mailMessage, IGuid guid, IDateTime dateTime)
        {
            // A null message is replaced by an empty one, so MailBeeMessage is never null after
            // construction. Parser settings changed on an already-built message only take effect
            // once Apply runs, which is why Apply comes after them.
            MailBeeMessage = mailMessage ?? new MailBee.Mime.MailMessage();
            MailBeeMessage.Parser.DatesAsUtc = true;
            MailBeeMessage.Parser.PlainToHtmlMode = PlainToHtmlAutoConvert.Never;
            MailBeeMessage.Parser.Apply();
            m_guid = guid;
            m_dateTime = dateTime;
        }
        
        internal MailMessage(string filename, IGuid guid, IDateTime dateTime)
        {
            // The parser settings must be in place before LoadMessage so that the file is parsed
            // with UTC dates and without an HTML body made from plain text.
            MailBeeMessage = new MailBee.Mime.MailMessage
            {
                Parser =
                {
                    DatesAsUtc = true,
                    PlainToHtmlMode = PlainToHtmlAutoConvert.Never
                }
            };

            MailBeeMessage.LoadMessage(filename);

            // X-SentTo holds recipients to restore into Bcc. The header is then removed so it does
            // not travel further with the message, for example on a later save.
            string toAddress = GetHeader(EmailHeaderType.XSentTo);
            if (!string.IsNullOrEmpty(toAddress))
            {
                MailBeeMessage.Bcc.AddFromString(toAddress);
                RemoveHeader(EmailHeaderType.XSentTo);
            }

            // DeliveryFailed is turned into the IsDeliveryFailed flag and removed from the
            // message. Only the presence of a non-empty value counts, not what the value is.
            if (string.IsNullOrEmpty(GetHeader(EmailHeaderType.DeliveryFailed)))
            {
                IsDeliveryFailed = false;
            }
            else
            {
                RemoveHeader(EmailHeaderType.DeliveryFailed);
                IsDeliveryFailed = true;
            }
            
            m_guid = guid;
            m_dateTime = dateTime;
        }
        #region Properties

        /// <summary>
        /// Gets the mail bee message. Only use if additional features is required. 
        /// </summary>
        /// <value>The mail bee message.</value>
        internal MailBee.Mime.MailMessage MailBeeMessage { get; }

        #endregion

        #region Public Sender Methods

        /// <summary>
        /// Gets the sender.
        /// </summary>
        /// <value>The sender.</value>
        public string From => MailBeeMessage.From.AsString;

        /// <summary>
        /// Gets the sender address.
        /// </summary>
        /// <value>The sender address.</value>
        public string FromAddress => MailBeeMessage.From.Email;

        /// <summary>
        /// Gets the sender name.
        /// </summary>
        /// <value>The sender name.</value>
        public string FromName => MailBeeMessage.From.DisplayName;

        #endregion
        #region Public Recipent Methods

        /// <summary>
        /// Gets the to aresses.
        /// </summary>
        /// <value>The to.</value>
        public IReadOnlyList<EmailRecipient> To => MailBeeMessage.To.Cast<EmailAddress>().Select(e => new EmailRecipient(e.DisplayName ,e.Email)).ToList();

        /// <summary>
        /// Gets the cc addresses.
        /// </summary>
        /// <value>The cc.</value>
        public IReadOnlyList<EmailRecipient> Cc => MailBeeMessage.Cc.Cast<EmailAddress>().Select(e => new EmailRecipient(e.DisplayName, e.Email)).ToList();

        /// <summary>
        /// Gets the bcc addresses.
        /// </summary>
        /// <value>The bcc.</value>
        public IReadOnlyList<EmailRecipient> Bcc => MailBeeMessage.Bcc.Cast<EmailAddress>().Select(e => new EmailRecipient(e.DisplayName, e.Email)).ToList();

        /// <summary>
        /// Gets the to friendly string.
        /// </summary>
        /// <value>The to friendly string.</value>
        public string ToFriendlyString => MailBeeMessage.To.AsString;

        /// <summary>
        /// Gets the cc friendly string.
        /// </summary>
        /// <value>The cc friendly string.</value>
        public string CcFriendlyString => MailBeeMessage.Cc.AsString;

        /// <summary>
        /// Gets the BCC friendly string.
        /// </summary>
        /// <value>The BCC friendly string.</value>
        public string BccFriendlyString => MailBeeMessage.Bcc.AsString;

        /// <summary>
        /// Gets the to email addresses in friendly string format
        /// </summary>
        /// <returns></returns>
        public string ToAddressFriendlyString
        {
            get
            {
                var sb = new StringBuilder();
                foreach (EmailAddress emailAddress in MailBeeMessage.To)
                {
                    // Entries whose address is blank are skipped, so the list never holds empty
                    // slots.
                    if (string.IsNullOrWhiteSpace(emailAddress.Email)) continue;
                    sb.Append(emailAddress.Email);
                    sb.Append("; ");
                }
                // Each entry adds "; ", and the last separator is cut off. Example: two addresses
                // give "a@x; b@y". With no usable address, the result is empty.
                if (sb.Length > 2)
                {
                    return sb.ToString(0, sb.Length-2);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the to name in friendly string format.
        /// </summary>
        /// <returns></returns>
        public string ToNameFriendlyString
        {
            get
            {
                var sb = new StringBuilder();
                foreach (EmailAddress emailAddress in MailBeeMessage.To)
                {
                    if (string.IsNullOrWhiteSpace(emailAddress.Email) && 
                        string.IsNullOrWhiteSpace(emailAddress.DisplayName))
                        continue;
                    // The display name is preferred, with the address as fallback. Entries with
                    // neither are skipped.
                    sb.Append(!string.IsNullOrWhiteSpace(emailAddress.DisplayName) ? emailAddress.DisplayName : emailAddress.Email);
                    sb.Append("; ");
                }
                if (sb.Length > 2)
                {
                    return sb.ToString(0, sb.Length - 2);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets all the recipients addresses.
        /// </summary>
        /// <returns></returns>
        public IReadOnlyList<string> RecipientAddresses => MailBeeMessage.GetAllRecipients().Cast<EmailAddress>().Select(e => e.Email).ToList();

        /// <summary>
        /// Sets the sender of the message.
        /// </summary>
        /// <param name="emailAddress">The email address.</param>
        /// <param name="fullName">The the full name of the sender (optional).</param>
        public void SetFrom(string emailAddress, string fullName = null)
        {            
            MailBeeMessage.From = new EmailAddress(emailAddress, fullName);
        }

        /// <summary>
        /// Adds the recipient.
        /// </summary>
        /// <param name="emailAddress">The email address.</param>
        /// <param name="fullName">The the full name of the recipient (optional).</param>
        public void AddTo(string emailAddress, string fullName = null)
        {
            MailBeeMessage.To.Add(emailAddress, fullName);
        }

        /// <summary>
        /// Adds a list of email addresses.
        /// </summary>
        /// <param name="emailToList">List of email addresses.</param>
        public void AddTo(IList<EmailRecipient> emailToList)
        {
            foreach (EmailRecipient email in emailToList)
            {
                MailBeeMessage.To.Add(email.Address, email.Name);
            }
        }

        /// <summary>
        /// Adds a string of comma separated email addresses.
        /// </summary>
        /// <param name="addressString">The address string.</param>
        public void AddToFromString(string addressString)
        {
            MailBeeMessage.To.AddFromString(addressString);
        }

        /// <summary>
        /// Clears the address list.
        /// </summary>
        public void ClearTo()
        {
            MailBeeMessage.To.Clear();
        }

        /// <summary>
        /// Adds the recipient.
        /// </summary>
        /// <param name="emailAddress">The email address.</param>
        /// <param name="fullName">The the full name of the recipient (optional).</param>
        public void AddCc(string emailAddress, string fullName = null)
        {
            MailBeeMessage.Cc.Add(emailAddress, fullName);
        }

        /// <summary>
        /// Adds a string of comma separated email addresses.
        /// </summary>
        /// <param name="addressString">The address string.</param>
        public void AddCcFromString(string addressString)
        {
            MailBeeMessage.Cc.AddFromString(addressString);
        }

        /// <summary>
        /// Clears the address list.
        /// </summary>
        public void ClearCc()
        {
            MailBeeMessage.Cc.Clear();
        }

        public void AddBcc(string emailAddress, string fullName = null)
        {
            MailBeeMessage.Bcc.Add(emailAddress, fullName);
        }

        /// <summary>
        /// Adds a string of comma separated email addresses.
        /// </summary>
        /// <param name="addressString">The address string.</param>
        public void AddBccFromString(string addressString)
        {
            MailBeeMessage.Bcc.AddFromString(addressString);
        }

        /// <summary>
        /// Clears the address list.
        /// </summary>
        public void ClearBcc()
        {
            MailBeeMessage.Bcc.Clear();
        }


        /// <summary>
        /// Clear all recipieents.
        /// </summary>
        public void ClearRecipients()
        {
            MailBeeMessage.Clear(MessageElements.Recipients);
        }


        /// <summary>
        /// Gets or sets the importance.
        /// </summary>
        /// <value>The importance.</value>
        public Importance Importance
        {
            get
            {
                // Six library priorities collapse into three. None counts as Normal, and any other
                // value throws.
                switch (MailBeeMessage.Importance)
                {
                    case MailPriority.None:
                    case MailPriority.Normal:
                        return Importance.Normal;
                    case MailPriority.Low:
                    case MailPriority.Lowest:
                        return Importance.Low;
                    case MailPriority.High:
                    case MailPriority.Highest:
                        return Importance.High;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            set
            {
                // Low and High are written as Lowest and Highest. Reading them back still gives
                // Low and High.
                switch (value)
                {
                    case Importance.Low:
                        MailBeeMessage.Importance = MailPriority.Lowest;
                        break;
                    case Importance.Normal:
                        MailBeeMessage.Importance = MailPriority.Normal;
                        break;
                    case Importance.High:
                        MailBeeMessage.Importance = MailPriority.Highest;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("Importance.");
                }
            }
        }

        /// <summary>
        /// Gets or sets the subject of the email.
        /// </summary>
        /// <value>The subject.</value>
        public string Subject
        {
            get => MailBeeMessage.Subject;
            set => MailBeeMessage.Subject = value;
        }

        /// <summary>
        /// Gets the charset.
        /// </summary>
        public string Charset => MailBeeMessage.Charset;

        /// <summary>
        /// Gets or sets the message id. Only the first 768 characters are returned.
        /// </summary>
        /// <value>The message id.</value>
        public string MessageId {
            get
            {
                // A null MessageID fails the lifted comparison and falls through to `?.Substring`,
                // which yields null. Example: a 1000-character id returns its first 768
                // characters.
                if (MailBeeMessage.MessageID?.Length <= 768)
                {
                    return MailBeeMessage.MessageID;
                }
                return MailBeeMessage.MessageID?.Substring(0, 768);
            }
            set => MailBeeMessage.MessageID = value;
        }

        /// <summary>
        /// Gets or sets the thread id.
        /// </summary>
        /// <value>The thread id.</value>
        public string ThreadId
        {
            get => GetHeader(InternalEmailHeaderType
                                        .GetHeaderName(EmailHeaderType.ThreadIndex));
            set => AddHeader(InternalEmailHeaderType
                .GetHeaderName(EmailHeaderType.ThreadIndex), value);
        }

        /// <summary>
        /// Gets or sets the in reply to id.
        /// </summary>
        /// <value>The in reply to.</value>
        public string InReplyTo
        {
            get => GetHeader(InternalEmailHeaderType
                .GetHeaderName(EmailHeaderType.InReplyTo));
            set => AddHeader(InternalEmailHeaderType
                .GetHeaderName(EmailHeaderType.InReplyTo), value);
        }

        /// <summary>
        /// Gets the date. Return an utc date. 
        /// </summary>
        /// <value>The date.</value>
        public DateTime Date
        {
            get
            {
                // Precedence is received date, then the Date header, then the sent date, with
                // DateTime.MinValue meaning absent. If none is set, the current UTC time from
                // m_dateTime is returned, so the value can differ between calls.
                if (MailBeeMessage.DateReceived != DateTime.MinValue) return MailBeeMessage.DateReceived.ToUniversalTime();
                if (MailBeeMessage.Date != DateTime.MinValue) return MailBeeMessage.Date.ToUniversalTime();
                if (MailBeeMessage.DateSent != DateTime.MinValue) return MailBeeMessage.DateSent.ToUniversalTime();
                return m_dateTime.UtcNow;
            }
            set
            {
                // Only UTC values are accepted. Local and Unspecified kinds throw rather than
                // being converted.
                if (value.Kind != DateTimeKind.Utc)
                {
                    throw new ArgumentOutOfRangeException("Importance.", "DateKind must be UTC.");
                }
                MailBeeMessage.Date = value;
            }
        }

        /// <summary>
        /// Adds the header to the email message.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <param name="overwrite">if set to <c>true</c> [overwrite].</param>
        public void AddHeader(string key, string value, bool overwrite = true)
        {
            // The default overwrite replaces an existing header of the same name instead of adding
            // a second one. The typed property setters depend on this.
            MailBeeMessage.Headers.Add(key, value, overwrite);
        }

        /// <summary>
        /// Gets a header value based on the key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>The value (if exist else null)</returns>
        public string GetHeader(string key)
        {
            // Returns null instead of throwing when the header is absent. Every typed header
            // property relies on this for its "not set" case.
            return MailBeeMessage.Headers.Exists(key) == true ? MailBeeMessage.Headers[key] : null;
        }

        /// <summary>
        /// Adds the header to the email message.
        /// </summary>
        /// <param name="emailHeaderType">Type of the email header.</param>
        /// <param name="value">The value</param>
        /// <param name="overwrite">if set to <c>true</c> [overwrite].</param>
        public void AddHeader(EmailHeaderType emailHeaderType, string value, bool overwrite = true)
        {
            AddHeader(InternalEmailHeaderType
                .GetHeaderName(emailHeaderType), value, overwrite);
        }

        /// <summary>
        /// Removes the header.
        /// </summary>
        /// <param name="emailHeaderType">Type of the email header.</param>
        public void RemoveHeader(EmailHeaderType emailHeaderType)
        {
            RemoveHeader(InternalEmailHeaderType
                .GetHeaderName(emailHeaderType));
        }

        /// <summary>
        /// Removes the header.
        /// </summary>
        /// <param name="key">The key.</param>
        public void RemoveHeader(string key)
        {
            // The existence check makes removing an absent header a no-op.
            if(MailBeeMessage.Headers.Exists(key))
                MailBeeMessage.Headers.Remove(key);
        }

        /// <summary>
        /// Gets the header.
        /// </summary>
        /// <param name="emailHeaderType">Type of the email header.</param>
        /// <returns>The value (if exist else null)</returns>
        public string GetHeader(EmailHeaderType emailHeaderType)
        {
            return GetHeader(InternalEmailHeaderType.GetHeaderName(emailHeaderType));
        }

        /// <summary>
        /// Gets or sets the confirm receipt.
        /// </summary>
        /// <value>The confirm receipt.</value>
        public string ConfirmReceipt
        {
            get => MailBeeMessage.ConfirmReceipt;
            set => MailBeeMessage.ConfirmReceipt = value;
        }

        /// <summary>
        /// Gets or sets the confirm read.
        /// </summary>
        /// <value>The confirm read.</value>
        public string ConfirmRead
        {
            get => MailBeeMessage.ConfirmRead;
            set => MailBeeMessage.ConfirmRead = value;
        }

        public bool IsDeliveryFailed { get; private set; }

        public string FromAccount
        {
            get => GetHeader(EmailHeaderType.FromAccount);
            set => AddHeader(EmailHeaderType.FromAccount, value);
        }

        public EmailDirection EmailDirection
        {
            get
            {
                var emailDirection = GetHeader(EmailHeaderType.EmailDirection);
                if (string.IsNullOrWhiteSpace(emailDirection)) return EmailDirection.Incoming;
                // A value that does not parse gives the enum's default value. A missing or blank
                // header gives Incoming.
                Enum.TryParse(emailDirection, true, out EmailDirection direction);
                return direction;
            }
            set => AddHeader(EmailHeaderType.EmailDirection, value.ToString());
        }

        public Guid UserId
        {
            get
            {
                var value = GetHeader(EmailHeaderType.UserId);
                // A missing header gives Guid.Empty. A present value that is not a valid GUID
                // makes the Guid constructor throw FormatException.
                return value == null ? Guid.Empty : new Guid(value);
            } 
            set => AddHeader(EmailHeaderType.UserId, value.ToString());
        }

        public string BulkEntityType
        {
            get => GetHeader(InternalEmailHeaderType
                .GetHeaderName(EmailHeaderType.BulkEntityType));
            set => AddHeader(InternalEmailHeaderType
                .GetHeaderName(EmailHeaderType.BulkEntityType), value);
        }


        public Guid BulkEntityId
        {
            get
            {
                var value = GetHeader(InternalEmailHeaderType
                    .GetHeaderName(EmailHeaderType.BulkEntityId));
                // A missing header gives Guid.Empty. A malformed value throws FormatException.
                return value == null ? Guid.Empty : new Guid(value);
            }
            set => AddHeader(InternalEmailHeaderType
                .GetHeaderName(EmailHeaderType.BulkEntityId), value.ToString());
        }

        public Guid BulkEmailId
        {
            get
            {
                var value = GetHeader(InternalEmailHeaderType
                    .GetHeaderName(EmailHeaderType.BulkEmailId));
                // A missing header gives Guid.Empty. A malformed value throws FormatException.
                return value == null ? Guid.Empty : new Guid(value);
            }
            set => AddHeader(InternalEmailHeaderType
                .GetHeaderName(EmailHeaderType.BulkEmailId), value.ToString());
        }
        public Guid BulkEmailItemId
        {
            get
            {
                var value = GetHeader(InternalEmailHeaderType
                    .GetHeaderName(EmailHeaderType.BulkEmailItemId));
                // A missing header gives Guid.Empty. A malformed value throws FormatException.
                return value == null ? Guid.Empty : new Guid(value);
            }
            set => AddHeader(InternalEmailHeaderType
                .GetHeaderName(EmailHeaderType.BulkEmailItemId), value.ToString());
        }

        /// <summary>
        /// Gets or sets the outlook entry id.
        /// </summary>
        /// <value>
        /// The outlook entry id.
        /// </value>
        public string OutlookEntryId
        {
            get => GetHeader(InternalEmailHeaderType
                .GetHeaderName(EmailHeaderType.OutlookEntryId));
            set => AddHeader(InternalEmailHeaderType
                .GetHeaderName(EmailHeaderType.OutlookEntryId), value);
        }

        /// <summary>
        /// Gets or sets the outlook store id.
        /// </summary>
        /// <value>
        /// The outlook store id.
        /// </value>
        public string OutlookStoreId
        {
            get => GetHeader(InternalEmailHeaderType
                .GetHeaderName(EmailHeaderType.OutlookStoreId));
            set => AddHeader(InternalEmailHeaderType
                .GetHeaderName(EmailHeaderType.OutlookStoreId), value);
        }

        /// <summary>
        /// Gets or sets the outlook folder id.
        /// </summary>
        /// <value>
        /// The outlook folder id.
        /// </value>
        public string OutlookFolderId
        {
            get => GetHeader(InternalEmailHeaderType
                .GetHeaderName(EmailHeaderType.OutlookFolderId));
            set => AddHeader(InternalEmailHeaderType
                .GetHeaderName(EmailHeaderType.OutlookFolderId), value);
        }

        public string JalneLixMicrosoft365Id
        {
            get => GetHeader(InternalEmailHeaderType
                .GetHeaderName(EmailHeaderType.JalneLixMicrosoft365Id));
            set => AddHeader(InternalEmailHeaderType
                .GetHeaderName(EmailHeaderType.JalneLixMicrosoft365Id), value);
        }

        public string JalneLixGoogleId
        {
            get => GetHeader(InternalEmailHeaderType
                .GetHeaderName(EmailHeaderType.JalneLixGoogleId));
            set => AddHeader(InternalEmailHeaderType
                .GetHeaderName(EmailHeaderType.JalneLixGoogleId), value);
        }

        /// <summary>
        /// Clears all headers.
        /// </summary>
        public void ClearHeader()
        {
            MailBeeMessage.Clear(MessageElements.Recipients);

            // The loop runs backwards so that RemoveAt does not shift headers that have not been
            // visited yet. Only Date, From, Message-ID and MIME-Version survive, matched
            // case-insensitively. Recipients are cleared as well.
            for (int i = MailBeeMessage.Headers.Count - 1; i >= 0; i--)
            {
                string headerName = MailBeeMessage.Headers[i].Name;
                if (string.Compare(headerName, InternalEmailHeaderType.GetHeaderName(EmailHeaderType.Date),
                        StringComparison.OrdinalIgnoreCase) != 0 &&
                    string.Compare(headerName, InternalEmailHeaderType.GetHeaderName(EmailHeaderType.From),
                        StringComparison.OrdinalIgnoreCase) != 0 &&
                    string.Compare(headerName, InternalEmailHeaderType.GetHeaderName(EmailHeaderType.MessageId),
                        StringComparison.OrdinalIgnoreCase) != 0 &&
                    string.Compare(headerName, InternalEmailHeaderType.GetHeaderName(EmailHeaderType.MimeVersion),
                        StringComparison.OrdinalIgnoreCase) != 0)
                {
                    MailBeeMessage.Headers.RemoveAt(i);
                }
            }
        }

        #endregion

        #region Public Body Methods

        /// <summary>
        /// Gets or sets the body html text.
        /// </summary>
        /// <value>The body html text.</value>
        public string BodyHtmlText
        {
            get => MailBeeMessage.BodyHtmlText;
            set => MailBeeMessage.BodyHtmlText = value;
        }

        /// <summary>
        /// Gets or sets the body plain text.
        /// </summary>
        /// <value>The body plain text.</value>
        public string BodyPlainText
        {
            get => MailBeeMessage.BodyPlainText;
            set => MailBeeMessage.BodyPlainText = value;
        }

        #endregion

        #region Public Attachments Methods

        /// <summary>
        /// Gets the attachments.
        /// </summary>
        /// <value>The attachments.</value>
        public IList<IAttachment> Attachments
        {
            get
            {
                AttachmentCollection attachmentCollection;
                // When the first attachment is TNEF, the list comes only from inside it (first
                // level only), and any other MIME attachments are not listed. Each get builds new
                // wrapper objects.
                if (MailBeeMessage.HasAttachments && MailBeeMessage.Attachments[0].ContentType ==
                    "application/ms-tnef")
                {
                    attachmentCollection = MailBeeMessage.Attachments[0]
                        .GetAttachmentsFromTnef(TnefExtractionOptions.OnlyFirstLevel);
                }
                else
                {
                    attachmentCollection = MailBeeMessage.Attachments;
                }
                return attachmentCollection.Cast<MailBee.Mime.Attachment>().Select(attachment => new Attachment(attachment))
                    .Cast<IAttachment>().ToList();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="MailMessage"/> has any file attachments (not inline).
        /// </summary>
        /// <value><c>true</c> if has attachment; otherwise, <c>false</c>.</value>
        public virtual bool HasAttachment => MailBeeMessage.HasAttachments && Attachments.Any(e => e.IsFileAttachment);

        /// <summary>
        /// Gets the attached message.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public IMailMessage GetAttachedMessage(int index = 0)
        {
            // When index refers to an existing attachment, its encapsulated message is returned.
            // Otherwise a clone of this whole message is returned.
            return new MailMessage(index < MailBeeMessage.Attachments.Count
                ? MailBeeMessage.Attachments[index].GetEncapsulatedMessage()
                : MailBeeMessage.Clone());
        }

        /// <summary>
        /// Adds the attachment.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="displayName">The display name.</param>
        public void AddAttachment(string filename, string displayName)
        {
            MailBeeMessage.Attachments.Add(filename, displayName);
        }

        /// <summary>
        /// Adds an attachment from the attachment.
        /// </summary>
        /// <param name="attachment">The attachment.</param>
        /// <exception cref="System.ApplicationException">Expects type of Attachment</exception>
        public void AddAttachment(IAttachment attachment)
        {
            // Only this assembly's Attachment type carries a library attachment to add. Any other
            // implementation throws.
            if (attachment is Attachment myAttachment)
            {
                MailBeeMessage.Attachments.Add(myAttachment.MailBeeAttachment);
            }
            else
            {
                throw new ApplicationException("Expects type of Attachment");
            }
        }

        /// <summary>
        /// Removes the attachment from the email.
        /// </summary>
        /// <param name="filename">The filename.</param>
        public void RemoveAttachment(string filename)
        {
            MailBeeMessage.Attachments.Remove(filename);
        }

        /// <summary>
        /// Removes the attachment from the email.
        /// </summary>
        /// <param name="index">The index.</param>
        public void RemoveAttachmentAt(int index)
        {
            MailBeeMessage.Attachments.RemoveAt(index);
        }

        /// <summary>
        /// Clears the attachments from the email.
        /// </summary>
        public void ClearAttachment()
        {
            // Fix any hanging inline links that might occur when removing attachments.
            GetHtmlAndRelatedFilesInMemory(string.Empty);

            // File attachments are collected first and then removed by filename. Inline parts
            // referenced by the HTML stay.
            IList<string> attachmentsToRemove = new List<string>();
            foreach (IAttachment attachment in Attachments)
            {
                if (attachment.IsFileAttachment)
                {
                    attachmentsToRemove.Add(attachment.Filename);
                }
            }

            foreach (string filename in attachmentsToRemove)
            {
                MailBeeMessage.Attachments.Remove(filename);
            }
        }

        private void ClearInlineAttachment()
        {
            // This is the counterpart of ClearAttachment: it removes only attachments that are not
            // file attachments, by filename.
            IList<string> attachmentsToRemove = new List<string>();
            foreach (IAttachment attachment in Attachments)
            {
                if (!attachment.IsFileAttachment)
                {
                    attachmentsToRemove.Add(attachment.Filename);
                }
            }

            foreach (string filename in attachmentsToRemove)
            {
                MailBeeMessage.Attachments.Remove(filename);
            }
        }

        #endregion

        #region Public File Methods

        /// <summary>
        /// Gets the filename.
        /// </summary>
        /// <value>The filename.</value>
        public string Filename => MailBeeMessage.Filename;

        /// <summary>
        /// Gets the message size in bytes. Will return zero if the mail hasn't been saved prior
        /// </summary>
        /// <value>The size.</value>
        public long Size => MailBeeMessage.Size;

        /// <summary>
        /// Save message to disk. Similar to SaveMessage
        /// </summary>
        public bool Save(string filename)
        {
            return MailBeeMessage.SaveMessage(filename);
        }


        /// <summary>
        /// Load the email body from html file on disk and migrate linked files to attachments
        /// Missing linked files - these will only be added to mail body html if they are 
        /// referenced in the html content 
        /// </summary>
        /// <param name="htmlFilename"></param>
        /// <param name="messageBodyType"></param>
        /// <param name="importRelatedFilesFromUris"></param>
        public void LoadBodyText(string htmlFilename, MessageBodyType messageBodyType = MessageBodyType.Html,
            bool importRelatedFilesFromUris = true)
        {
            // Inline attachments are cleared first so that related files from the previous body do
            // not remain next to the newly imported ones. The body is always read as UTF-8.
            ClearInlineAttachment();
            ImportBodyOptions options = ImportBodyOptions.ImportEmbeddedRelatedFiles |
                                        ImportBodyOptions.StripBodies | ImportBodyOptions.StripRelatedFiles;
            // Related files are imported from URIs only when asked. Embedded related files are
            // imported either way.
            if (importRelatedFilesFromUris)
            {
                options |= ImportBodyOptions.ImportRelatedFilesFromUris;
            }
            MailBeeMessage.LoadBodyText(htmlFilename, messageBodyType, System.Text.Encoding.UTF8,
                options);
        }

        /// <summary>
        /// Saves the Mail to file.
        /// </summary>
        public void Save()
        {
            // Writes back to the file name the message was loaded from or last saved to.
            MailBeeMessage.SaveMessage(Filename);
        }

        /// <summary>
        /// Saves to file without the attachment.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns></returns>
        public bool SaveWithoutAttachment(string filename)
        {
            // All changes are made on a clone, so this message keeps its attachments and HTML.
            bool attachmentRemoved = false;
            // Clone the message so that the original message does not get corrupted.
            using (MailBee.Mime.MailMessage clone = MailBeeMessage.Clone()) {
                // BodyHtmlText won't by synced when you remove related attachments. Fix on the clone.
                clone.GetHtmlAndRelatedFilesInMemory("");

                // The loop runs backwards because RemoveAt shifts later indices. Calendar parts
                // are always kept, whatever their disposition.
                for (int i = clone.Attachments.Count - 1; i >= 0; i--)
                {
                    MailBee.Mime.Attachment myAttachment = clone.Attachments[i];

                    string contentType = myAttachment.ContentType;
                    if (contentType.EqualsInvariant("text/calendar") ||
                        contentType.EqualsInvariant("text/x-vcalendar"))
                    {
                        continue;
                    }

                    if (new PELDEBEX.Utils.Mail.Attachment(myAttachment).IsFileAttachment) {    // not inline, but any kind of file, even related to HTML document - make sure we don't remove event.ics that we assigned is multipart/alternative.
                        clone.Attachments.RemoveAt(i);
                        attachmentRemoved = true;
                    }
                }

                // No file is written when nothing was removed, and the result is false. The using
                // block disposes the clone on both paths.
                if (attachmentRemoved) {
                    clone.SaveMessage(filename); // Save cloned mail to preserve the original mail.
                    return true;
                } 
            }
            return false;
        }

        /// <summary>
        /// Saves the message to a file, using and auto-generated file name.
        /// </summary>
        /// <param name="directory">The directory.</param>        
        /// <returns>Full path to the message file</returns>
        public string SaveToDirectory(string directory)
        {
            Disk.SafeCreateDirectory(directory);
            // The file name is a new GUID plus ".eml", so repeated calls never overwrite each
            // other. The path is returned even when Save returns false.
            string attachmentFolder = Path.Combine(directory, string.Format("{0}.eml", m_guid.NewGuid()));
            Save(attachmentFolder);
            return attachmentFolder;
        }

        /// <summary>
        /// Gets the html and saves it to folder for web context.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <param name="virtualPath">The virtual path.</param>
        /// <returns></returns>
        public string GetHtmlAndSaveRelatedFilesForWeb(string folder, string virtualPath)
        {
            // Every file in the folder is deleted before the related files are written into it.
            // Callers must not keep anything else there.
            Disk.DeleteAllFiles(folder, false);
            MailBeeMessage.Parser.WorkingFolder = folder;
            var html = MailBeeMessage.GetHtmlAndSaveRelatedFiles(virtualPath,
                VirtualMappingType.VirtualPath, MessageFolderBehavior.PermanentLocal);
            // HTML lacking either a head or a body is wrapped into Resources.Template. Complete
            // documents are returned unchanged.
            if (!HtmlUtils.IncludeHead(html) || !HtmlUtils.IncludeBody(html))
            {
                return HtmlUtils.InsertHtml(Resources.Template, "", html);
            }
            return html;
        }

        /// <summary>
        /// Gets the html and saves it to folder for local context.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <returns></returns>
        public string GetHtmlAndSaveRelatedFilesForLocal(string folder)
        {
            MailBeeMessage.Parser.WorkingFolder = folder;
            var html = MailBeeMessage.GetHtmlAndSaveRelatedFiles(folder,
                VirtualMappingType.FilePath, MessageFolderBehavior.CreateWorking);
            // HTML lacking either a head or a body is wrapped into Resources.Template, as in the
            // web variant. This variant does not empty the folder first.
            if (!HtmlUtils.IncludeHead(html) || !HtmlUtils.IncludeBody(html))
            {
                return HtmlUtils.InsertHtml(Resources.Template, "", html);
            }
            return html;
        }

        /// <summary>
        /// Gets the HTML and related files in memory.
        /// </summary>
        /// <returns></returns>
        public string GetHtmlAndRelatedFilesInMemory(string virtualPathPrefix)
        {
            return MailBeeMessage.GetHtmlAndRelatedFilesInMemory(virtualPathPrefix);
        }

        /// <summary>
        /// ReFills the attachments using the HTMLBody.
        /// </summary>
        /// <returns></returns>
        public bool ImportRelatedFiles()
        {
            return MailBeeMessage.ImportRelatedFiles(ImportRelatedFilesOptions.Default);
        }
        #endregion

        #region Public Load Methods

        /// <summary>
        /// Loads the file.
        /// </summary>
        /// <param name="emailFile">The email file.</param>
        /// <returns></returns>
        public bool LoadFile(string emailFile)
        {
            return MailBeeMessage.LoadMessage(emailFile);
        }

        /// <summary>
        /// Returns the raw message copy in the byte array.
        /// </summary>
        /// <returns></returns>
        public byte[] GetMessageRawData()
        {
            return MailBeeMessage.GetMessageRawData();
        }
        #endregion

        #region Public Calendar Methods

        private Event m_event;
        private bool m_isCalendarLoaded;

        /// <summary>
        /// Gets or sets the event.
        /// </summary>
        /// <value>The event.</value>
        public Event Event
        {
            // The event is loaded once and then cached, including a null result, because the flag
            // is set whatever LoadEvent returns. The setter leaves the flag unchanged. So if no
            // get has happened yet, the next get still loads through CalendarUtils.LoadEvent.
            get
            {
                if (m_isCalendarLoaded)
                {
                    return m_event;
                }
                m_event = CalendarUtils.LoadEvent(this);
                m_isCalendarLoaded = true;
                return m_event;
            }
            set
            {
                if (value != null)
                {
                    // Each non-null assignment adds another "event.ics" text/calendar body part,
                    // so assigning twice leaves two parts. Assigning null adds nothing and leaves
                    // any part already in the message.
                    TextBodyPart textBodyPart = MailBeeMessage.BodyParts.Add(
                        $"text/calendar; method={value.Method};" + 
                        " name=\"event.ics\"");
                    textBodyPart.Headers.Add("Content-Disposition", "inline", true);
                    textBodyPart.TransferEncoding = MailTransferEncoding.QuotedPrintable;
                    textBodyPart.Text = CalendarUtils.SerializeEvent(value);
                }
                m_event = value;
            }
        }

        #endregion

        #region Public Server Methods

        /// <summary>
        /// Gets the unique id of the message for IMAP or POP mailservers.
        /// </summary>
        public object UidOnServer => MailBeeMessage.UidOnServer;

        /// <summary>
        /// Gets the message size in bytes on mail server. Will return zero if the message hasn't been retrieved from the server.
        /// </summary>
        public long SizeOnServer => MailBeeMessage.SizeOnServer;

        #endregion

        public void Dispose()
        {
            Dispose(true);
            // After an explicit dispose the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        ~MailMessage()
        {
            Dispose(false);
        }

        private bool m_disposed;

        /// <summary>
        /// Performs the clean up of resources based on whether the object is being explicitly
        /// disposed or implicitly disposed via garbage collection.
        /// </summary>
        /// <param name="disposing"><tt>true</tt> if explicitly disposed, <tt>false</tt> if implicitly
        /// disposed.</param>
        protected void Dispose(bool disposing)
        {
            // The flag makes repeated calls no-ops. When called from the finalizer, the wrapped
            // message is not touched, because it may already have been finalized.
            if (m_disposed == false)
            {
                if (disposing)
                {
                    MailBeeMessage.Dispose();
                }
                m_disposed = true;
            }
        }

        /// <summary>
        /// Clones this instance. Clone properties.
        /// </summary>
        /// <returns></returns>
        public IMailMessage Clone()
        {
            // The copy is made from a clone of the library message, so later edits do not affect
            // this instance.
            return new MailMessage(MailBeeMessage.Clone());
        }

        /// <summary>
        /// Fixs the attachment disposition.
        /// </summary>
        public void FixAttachmentDisposition()
        {
            // An attachment is marked inline when the HTML contains "cid:" followed by its
            // Content-ID. The match is ordinal and case-sensitive, and attachments already inline
            // are simply overwritten.
            if (!string.IsNullOrWhiteSpace(MailBeeMessage?.BodyHtmlText))
            {
                foreach (MailBee.Mime.Attachment attachment in MailBeeMessage.Attachments)
                {
                    var contendId = attachment.ContentID;
                    if (!string.IsNullOrEmpty(contendId) &&
                        MailBeeMessage.BodyHtmlText.IndexOf("cid:" + contendId, StringComparison.Ordinal) > -1)
                    {
                        attachment.AsMimePart.Headers.Add("Content-Disposition", "inline", true);
                    }
                }
            }
        }

        /// <summary>
        /// Makes the plain body from HTML body.
        /// </summary>
        public bool MakePlainBodyFromHtmlBody()
        {
           return MailBeeMessage.MakePlainBodyFromHtmlBody();
        }
    }
}
