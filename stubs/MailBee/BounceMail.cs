// Stand-in for MailBee.NET (namespace MailBee.BounceMail): reads delivery status notifications (RFC 3464 multipart/report)
// and, for bounces without one, matches the subject and text against the patterns of a bounce database.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MimeKit;

namespace MailBee.BounceMail
{
    public enum CommonType { Undetermined, Success, Soft, Hard }

    public enum DetailedType { Undetermined, True_DeliveryOK, Soft_Delayed, Soft_MailboxFull, Hard_BadAddress, Hard_Rejected }

    public class RecipientStatus
    {
        public string EmailAddress { get; internal set; }
        public string Action { get; internal set; }
        public string Status { get; internal set; }
        public CommonType Common { get; internal set; }
        public DetailedType Detailed { get; internal set; }
    }

    public class RecipientStatusCollection : IEnumerable
    {
        internal readonly List<RecipientStatus> Items = new List<RecipientStatus>();
        public int Count => Items.Count;
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    public class DsnStructure
    {
        public string OriginalEnvelopeID { get; internal set; }
        public string ReportingMta { get; internal set; }
    }

    public class Result
    {
        public RecipientStatusCollection Recipients { get; } = new RecipientStatusCollection();
        public Mime.MailMessage OriginalMessage { get; internal set; }
        public DsnStructure DsnStructure { get; internal set; }
    }

    public class DeliveryStatusParser
    {
        private readonly List<(Regex Pattern, CommonType Common, DetailedType Detailed)> rules = new List<(Regex, CommonType, DetailedType)>();

        /// <summary>The database is UTF-8 text, one rule a line: Common,Detailed,regular expression; lines starting with # are comments.</summary>
        public DeliveryStatusParser(byte[] database)
        {
            foreach (string line in Encoding.UTF8.GetString(database ?? new byte[0]).Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0 && l[0] != '#'))
            {
                string[] fields = line.Split(new[] { ',' }, 3);
                rules.Add((new Regex(fields[2], RegexOptions.IgnoreCase), (CommonType)Enum.Parse(typeof(CommonType), fields[0]), (DetailedType)Enum.Parse(typeof(DetailedType), fields[1])));
            }
        }

        /// <summary>The delivery status the message reports, or null when it is no bounce.</summary>
        public Result Process(Mime.MailMessage message)
        {
            var report = message.Attachments.Items.FirstOrDefault(a => a.ContentType == "message/delivery-status" || a.ContentType == "message/global-delivery-status");
            var result = new Result { OriginalMessage = GetOriginal(message) };
            if (report != null)
            {
                var groups = Encoding.UTF8.GetString(report.GetData()).Replace("\r\n", "\n").Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(ParseFields).ToList();
                if (groups.Count == 0) return null;
                result.DsnStructure = new DsnStructure { OriginalEnvelopeID = Field(groups[0], "Original-Envelope-Id"), ReportingMta = Field(groups[0], "Reporting-MTA") };
                foreach (var group in groups.Skip(1))
                {
                    string status = Field(group, "Status") ?? "";
                    string recipient = Field(group, "Final-Recipient") ?? Field(group, "Original-Recipient") ?? "";
                    var entry = new RecipientStatus { EmailAddress = recipient.Substring(recipient.IndexOf(';') + 1).Trim(), Action = Field(group, "Action")?.ToLowerInvariant(), Status = status };
                    Classify(entry);
                    result.Recipients.Items.Add(entry);
                }
                return result;
            }
            string text = message.Subject + "\n" + (message.BodyPlainText ?? message.BodyHtmlText);
            var rule = rules.FirstOrDefault(r => r.Pattern.IsMatch(text));
            if (rule.Pattern == null) return null;
            var address = Regex.Match(message.BodyPlainText ?? message.BodyHtmlText ?? "", @"[\w.+-]+@[\w-]+(\.[\w-]+)+");
            result.Recipients.Items.Add(new RecipientStatus { EmailAddress = address.Success ? address.Value : null, Common = rule.Common, Detailed = rule.Detailed });
            return result;
        }

        /// <summary>Status class 2 is delivered, 4 a transient failure, 5 a permanent one (5.1.x: bad address, 5.2.2: mailbox full).</summary>
        private static void Classify(RecipientStatus entry)
        {
            string status = entry.Status;
            if (status.StartsWith("2") && entry.Action != "failed")
            {
                entry.Common = CommonType.Success;
                entry.Detailed = DetailedType.True_DeliveryOK;
            }
            else if (status.StartsWith("4") || entry.Action == "delayed")
            {
                entry.Common = CommonType.Soft;
                entry.Detailed = DetailedType.Soft_Delayed;
            }
            else if (status.StartsWith("5.2.2"))
            {
                entry.Common = CommonType.Soft;
                entry.Detailed = DetailedType.Soft_MailboxFull;
            }
            else if (status.StartsWith("5"))
            {
                entry.Common = CommonType.Hard;
                entry.Detailed = status.StartsWith("5.1.") ? DetailedType.Hard_BadAddress : DetailedType.Hard_Rejected;
            }
        }

        private static Mime.MailMessage GetOriginal(Mime.MailMessage message)
        {
            var part = message.Attachments.Items.FirstOrDefault(a => a.ContentType == "message/rfc822" || a.ContentType == "text/rfc822-headers");
            if (part == null) return null;
            var original = new Mime.MailMessage();
            original.Load(MimeMessage.Load(new MemoryStream(part.GetData())));
            return original;
        }

        private static Dictionary<string, string> ParseFields(string group)
        {
            var fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string last = null;
            foreach (string line in group.Split('\n'))
            {
                if ((line.StartsWith(" ") || line.StartsWith("\t")) && last != null) fields[last] += " " + line.Trim();
                else if (line.IndexOf(':') > 0) fields[last = line.Substring(0, line.IndexOf(':')).Trim()] = line.Substring(line.IndexOf(':') + 1).Trim();
            }
            return fields;
        }

        private static string Field(Dictionary<string, string> fields, string name) => fields.TryGetValue(name, out string value) ? value : null;
    }
}
