/*
 * Converts a stored .eml file into a Graph Message and sends it through the mail API service under
 * the given token id. SendEmail parses the file into a MailMessage. It then copies the sender,
 * recipients, importance, subject, message id, receipt flags, HTML body and attachments, and
 * awaits the API send. ConvertRecipient and ConvertImportance map the mail library's types to
 * Graph types. Save is called on the parsed message after the attempt whether the send succeeds or
 * fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;
using Microsoft.Graph.Models;
using Importance = Microsoft.Graph.Models.Importance;
using Attachment = Microsoft.Graph.Models.Attachment;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365EmailSendService : IMicrosoft365EmailSendService
    {
        private readonly ILogger log = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
        private readonly IMicrosoft365EmailApiService microsoft365EmailApiService;

        public Microsoft365EmailSendService(IMicrosoft365EmailApiService microsoft365EmailApiService)
        {
            this.microsoft365EmailApiService = microsoft365EmailApiService;
        }

        /// <summary>
        /// Sends a stored .eml file through the mail API. A missing file throws; parse errors
        /// inside the try and send errors are logged and rethrown, so callers can tell whether
        /// the mail was sent.
        /// </summary>
        public async Task SendEmail(Guid microsoft365TokenId, string emlFilePath)
        {
            // Checked before parsing, so a missing file throws without being logged and without
            // Save being called.
            if (!File.Exists(emlFilePath))
            {
                throw new ApplicationException("fail to find file for send email ! => " + emlFilePath);
            }
            // Parsing happens outside the try, so an exception here is neither logged nor followed
            // by Save.
            var microsoft365EmailMessage = new Utils.Mail.MailMessage(emlFilePath);
            try
            {
                var message = new Microsoft.Graph.Models.Message();
                // A blank or whitespace From is replaced by an empty address with a fixed display
                // name, and FromAddress and FromName are then read from it.
                if (string.IsNullOrWhiteSpace(microsoft365EmailMessage.From))
                {
                    microsoft365EmailMessage.SetFrom("", "구형 버전의 이메일로 전송 알수 없는 오류 발생");
                }
                message.From = new Recipient
                {
                    EmailAddress = new EmailAddress
                    {
                        Address = microsoft365EmailMessage.FromAddress,
                        Name = microsoft365EmailMessage.FromName
                    }
                };
                // A null To, Cc or Bcc list becomes an empty list on the message rather than null.
                message.ToRecipients = microsoft365EmailMessage.To?.Select(this.ConvertRecipient)?.ToList() ?? new List<Recipient>();
                message.CcRecipients = microsoft365EmailMessage.Cc?.Select(this.ConvertRecipient)?.ToList() ?? new List<Recipient>();
                message.BccRecipients = microsoft365EmailMessage.Bcc?.Select(this.ConvertRecipient)?.ToList() ?? new List<Recipient>();
                message.Importance = this.ConvertImportance(microsoft365EmailMessage.Importance);
                message.Subject = microsoft365EmailMessage.Subject;
                message.InternetMessageId = microsoft365EmailMessage.MessageId;
                // This changes the parsed message's own date, so the Save in finally also stores
                // this time.
                microsoft365EmailMessage.Date = DateTime.UtcNow; //mail message에 설정된 날짜 사용으로 인한 예외 처리 불가, 만들어진 날짜로 처리...
                message.CreatedDateTime = microsoft365EmailMessage.Date;
                // Any non-blank header value requests the receipt; the header's content is not
                // examined.
                message.IsDeliveryReceiptRequested = !string.IsNullOrWhiteSpace(microsoft365EmailMessage.ConfirmReceipt);
                message.IsReadReceiptRequested = !string.IsNullOrWhiteSpace(microsoft365EmailMessage.ConfirmRead);
                message.Body = new ItemBody
                {
                    ContentType = BodyType.Html,
                    Content = microsoft365EmailMessage.BodyHtmlText
                };
                // A new Message starts with no attachment list, so one is created before adding.
                message.Attachments = message.Attachments ?? new List<Attachment> { };
                foreach (var attachment in microsoft365EmailMessage.Attachments)
                {
                    // Each attachment is loaded fully into memory by GetData, and its content id
                    // is copied unchanged.
                    var sendAttachment = new FileAttachment
                    {
                        Name = attachment.Filename,
                        ContentType = attachment.ContentType,
                        ContentBytes = attachment.GetData(),
                        ContentId = attachment.ContentId,
                    };
                    message.Attachments.Add(sendAttachment);
                }
                await this.microsoft365EmailApiService.SendEmail(microsoft365TokenId, message);
            }
            catch (Exception e)
            {
                // Logged and rethrown, so the caller still sees the failure.
                log.LogError(e, "fail to send email ! => ");
                throw;
            }
            finally
            {
                // Runs on success and on failure inside the try, after the send attempt.
                microsoft365EmailMessage.Save();
            }
        }

        private Recipient ConvertRecipient(EmailRecipient recipient)
        {
            return new Recipient
            {
                EmailAddress = new EmailAddress
                {
                    Address = recipient.Address,
                    Name = recipient.Name
                }
            };
        }

        private Importance? ConvertImportance(Utils.Mail.Importance importance)
        {
            // Any value other than Low, High or Normal returns null, which leaves Importance unset
            // on the message.
            switch (importance)
            {
                case Utils.Mail.Importance.Low:
                    return Importance.Low;
                case Utils.Mail.Importance.High:
                    return Importance.High;
                case Utils.Mail.Importance.Normal:
                    return Importance.Normal;
            }
            return null;
        }
    }
}
