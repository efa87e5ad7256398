// Stand-in for Redemption (a COM library over Outlook's MAPI message store; Outlook is not on this
// machine). This file: the files that SaveAs writes and Import reads.
//  - olMSGUnicode: the item itself (the stand-in's own message file, read by GetMessageFromMsgFile);
//  - olXMLHTML, olXMLHTMLOverwriteCurrentFormat: an HTML page, subject in <title>, the internet
//    message id in <meta name="Message-ID">, the body in <body>, written as a web archive (a MIME
//    message, which the desktop sync reads as one) and read either way;
//  - 1028 (web archive) and 1031 (message file): a MIME message, written and read with MimeKit.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using MimeKit;

namespace Redemption
{
    internal static class StandInFiles
    {
        private const int WebArchive = 1028;
        private const int MimeMessage = 1031;

        public static void Write(RDOMail mail, string path, int type)
        {
            switch (type)
            {
                case (int)rdoSaveAsType.olMSGUnicode:
                    using (var stream = File.Create(path))
                    {
                        StandInStore.Serializer<ItemData>().WriteObject(stream, mail.Item);
                    }
                    break;
                case (int)rdoSaveAsType.olXMLHTML:
                case (int)rdoSaveAsType.olXMLHTMLOverwriteCurrentFormat:
                    var body = string.IsNullOrEmpty(mail.HTMLBody)
                        ? "<pre>" + WebUtility.HtmlEncode(mail.Body ?? "") + "</pre>"
                        : Regex.Match(mail.HTMLBody, @"<body[^>]*>(.*)</body>", RegexOptions.IgnoreCase | RegexOptions.Singleline) is var m && m.Success ? m.Groups[1].Value : mail.HTMLBody;
                    var page = "<html><head><meta charset=\"utf-8\"><title>" + WebUtility.HtmlEncode(mail.Subject ?? "") + "</title>"
                        + "<meta name=\"Message-ID\" content=\"" + WebUtility.HtmlEncode(mail.Fields["InternetMessageID"] as string ?? "") + "\"></head><body>"
                        + body + "</body></html>";
                    Archive(mail, new BodyBuilder { HtmlBody = page }).WriteTo(path);
                    break;
                case WebArchive:
                case MimeMessage:
                    Archive(mail, new BodyBuilder { HtmlBody = mail.HTMLBody, TextBody = mail.Body }).WriteTo(path);
                    break;
                default:
                    throw new System.Runtime.InteropServices.COMException($"Save-as type {type} is not supported.");
            }
        }

        /// <summary>Replaces the item's subject, message id and body with those of the file; the item becomes an e-mail.</summary>
        public static void Read(RDOMail mail, string path, int type)
        {
            string subject, messageId, html;
            switch (type)
            {
                case (int)rdoSaveAsType.olXMLHTML:
                case (int)rdoSaveAsType.olXMLHTMLOverwriteCurrentFormat:
                    var page = File.ReadAllText(path);
                    if (!page.TrimStart().StartsWith("<"))
                    {
                        goto case MimeMessage; // the page as a web archive, as Write makes it
                    }
                    subject = WebUtility.HtmlDecode(Regex.Match(page, @"<title>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline).Groups[1].Value);
                    messageId = WebUtility.HtmlDecode(Regex.Match(page, @"<meta\s+name=""Message-ID""\s+content=""([^""]*)""", RegexOptions.IgnoreCase).Groups[1].Value);
                    html = page;
                    break;
                case WebArchive:
                case MimeMessage:
                    var message = MimeKit.MimeMessage.Load(path);
                    subject = message.Subject;
                    messageId = message.MessageId;
                    html = message.HtmlBody ?? (message.TextBody == null ? "" : "<html><body><pre>" + WebUtility.HtmlEncode(message.TextBody) + "</pre></body></html>");
                    break;
                default:
                    throw new System.Runtime.InteropServices.COMException($"Import type {type} is not supported.");
            }
            mail.Subject = subject;
            mail.Set("InternetMessageID", string.IsNullOrEmpty(messageId) ? null : messageId);
            mail.Set("MessageClass", "IPM.Note");
            mail.HTMLBody = html;
        }

        /// <summary>A MIME message of the item's subject and message id (none where the item holds none) with the body.</summary>
        private static MimeKit.MimeMessage Archive(RDOMail mail, BodyBuilder body)
        {
            var message = new MimeKit.MimeMessage { Subject = mail.Subject ?? "" };
            if (mail.Fields["InternetMessageID"] is string id && id.Length > 0)
            {
                message.MessageId = id.Trim('<', '>');
            }
            else
            {
                message.Headers.Remove(HeaderId.MessageId); // the one that MimeKit makes for a new message
            }
            message.Body = body.ToMessageBody();
            return message;
        }

        /// <summary>The text of an HTML page: head, scripts and tags dropped, entities decoded.</summary>
        public static string TextOf(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return html;
            }
            var text = Regex.Replace(html, @"<(head|script|style)[^>]*>.*?</\1>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]+>", "")).Trim();
        }
    }
}
