using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using MailBee.Mime;

namespace PELDEBEX.Utils.Mail
{
    /// <summary>
    /// Contains various tools for working with email message.
    /// </summary>
    public class MailMessageUtils : IMailMessageUtils
    {
        /// <summary>
        /// A root thread id is 27 bytes: 16 bytes of one GUID plus 11 bytes of a second. In Base64
        /// that is 36 characters.
        /// </summary>
        private const int RootThreadIdLength = 27;
        private const int GuidLength = 16;

        /// <summary>
        /// The logger is keyed on the declaring type.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly IGuid _guid;

        /// <summary>
        /// Initializes a new instance of the <see cref="MailMessageUtils"/> class.
        /// </summary>
        /// <param name="guid">guid instance</param>
        internal MailMessageUtils(IGuid guid) : base()
        {
            _guid = guid;
        }
        
        /// <summary>
        /// Gets email adress from email message file.
        /// </summary>
        /// <param name="emailFile">The file that contain email message</param>
        /// <returns>
        /// From email address.
        /// </returns>
        public string GetFromEmailAddress(string emailFile)
        {
            // Only the From header is needed, so the body is not parsed.
            var mailMessage = new MailBee.Mime.MailMessage { Parser = { ParseHeaderOnly = true } };
            mailMessage.LoadMessage(emailFile);
            return mailMessage.From.Email;
        }

        /// <summary>
        /// Gets the user identifier from email.
        /// You should use GetHeader method instead of it.
        /// </summary>
        /// <param name="emailFile">The email file.</param>
        /// <returns></returns>
        [Obsolete("This method will be deleted.")]
        public Guid GetUserId(string emailFile)
        {
            var mailMessage = new MailBee.Mime.MailMessage { Parser = { ParseHeaderOnly = true } };
            mailMessage.LoadMessage(emailFile);
            var userIdString = mailMessage.Headers[InternalEmailHeaderType.GetHeaderName(EmailHeaderType.UserId)];
            // A missing header gives Guid.Empty. A value that is not a GUID throws from the Guid
            // constructor.
            return userIdString == null ? Guid.Empty : new Guid(userIdString);
        }

        public string GetBaseThreadId(string threadId)
        {
            try
            {
                if (string.IsNullOrEmpty(threadId))
                {
                    return null;
                }

                // Invalid Base64 throws here; the catch below logs it and returns null.
                var baseBytes = Convert.FromBase64String(threadId);

                // A root id of exactly 27 bytes, or a shorter one, has no base, so null is
                // returned.
                if (baseBytes.Length <= RootThreadIdLength)
                {
                    return null;
                }

                var newBaseBytes = new List<byte>();
                // The first 27 bytes are the root. For example, a 32-byte child (27 + 5) gives
                // back the 36-character root id.
                for (var i = 0; i < RootThreadIdLength; i++)
                {
                    newBaseBytes.Add(baseBytes[i]);
                }

                return Convert.ToBase64String(newBaseBytes.ToArray());
            }
            catch (Exception exc)
            {
                Logger.LogError(exc, "Unexpected error.");
                return null;
            }
        }

        public string CreateThreadId(string baseThreadId = null)
        {
            var threadId = new List<byte>();
            const int lengthOfRandomNumbers = 5;      // 5 numbers
            // A null, empty or whitespace base starts a new root id.
            if (string.IsNullOrWhiteSpace(baseThreadId))
            {
                threadId = GenerateNewThreadId();
            }
            else
            {
                try
                {
                    //Finding the base threadId
                    byte[] baseBytes = Convert.FromBase64String(baseThreadId);

                    // The whole decoded base is appended, not only its root, so each level adds 5
                    // bytes. A 27-byte root gives a 32-byte child (44 characters), and its child
                    // is 37 bytes.
                    threadId.AddRange(baseBytes);

                    //get randomized bytes;
                    byte[] newThreadIdByte = _guid.NewGuid().ToByteArray();

                    //get random bytes  from randomized 16 bytes and add at the end of it
                    for (int i = 0; i < lengthOfRandomNumbers; i++)
                    {
                        // Only the first 5 bytes of a new GUID are used as the suffix.
                        threadId.Add(newThreadIdByte[i]);
                    }
                }
                catch (Exception exc)
                {
                    Logger.LogError(exc, "Unexpected error.");
                    // A base that is not valid Base64 is replaced by a new root id rather than
                    // failing.
                    threadId = GenerateNewThreadId();
                }
            }

            return Convert.ToBase64String(threadId.ToArray());
        }

        public string CreateMessageId()
        {
            // The 16 GUID bytes encode to 24 Base64 characters ending in "==".
            return "111111111." + Convert.ToBase64String(_guid.NewGuid().ToByteArray()) + ".digitalMail";
        }

        private List<byte> GenerateNewThreadId()
        {
            // 16 bytes for guid + 11 bytes for new base id 
            var threadId = new List<byte>();
            var guid1 = _guid.NewGuid();
            var guid = _guid.NewGuid();
            var newThreadIdByte = guid.ToByteArray();
            threadId.AddRange(guid1.ToByteArray());
            // 27 - 16 = 11 bytes are taken from the second GUID.
            for (var i = 0; i < (RootThreadIdLength - GuidLength); i++)
            {
                threadId.Add(newThreadIdByte[i]);
            }

            return threadId;
        }

        /// <summary>
        /// Adds the headers.
        /// </summary>
        /// <param name="emailPath">The email path.</param>
        /// <param name="headers">The headers.</param>
        public void AddHeaders(string emailPath, IDictionary<EmailHeaderType, string> headers)
        {
            using (var message = new MailMessage(emailPath))
            {
                foreach (EmailHeaderType headerType in headers.Keys)
                {
                    // Headers are added in dictionary key order.
                    message.AddHeader(headerType, headers[headerType], true);
                }
                // Nothing reaches the file until Save runs. An empty dictionary still saves the
                // message.
                message.Save();
            }
        }

        /// <summary>
        /// Adds the header.
        /// </summary>
        /// <param name="emailPath">The email path.</param>
        /// <param name="headerType">Type of the header.</param>
        /// <param name="headerValue">The header value.</param>
        public void AddHeader(string emailPath, EmailHeaderType headerType, String headerValue)
        {
            var headers = new Dictionary<EmailHeaderType, string> { { headerType, headerValue } };
            AddHeaders(emailPath, headers);
        }

        /// <summary>
        /// Gets the header.
        /// </summary>
        /// <param name="emailPath">The email path.</param>
        /// <param name="headerType">Type of the header.</param>
        /// <returns></returns>
        public string GetHeader(string emailPath, string headerType)
        {
            // The message is disposed once the header is read.
            using (var message = new MailMessage(emailPath))
            {
                return message.GetHeader(headerType);
            }
        }
    }
}
