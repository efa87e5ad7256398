/*
 * Turns bare URLs and email addresses in an HTML file's body text into links, writing the result
 * to a file. The file-level overload runs two passes over the same document, URLs first and then
 * emails, each through the document-level overload, which rewrites matching text nodes outside
 * existing anchors and returns null when nothing changed. The URL result is saved and reloaded
 * before the email pass so that the new links are real elements that the email pass skips.
 */
using System.Linq;
using HtmlAgilityPack;
using System.Text.RegularExpressions;
using System.IO;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Mail
{
    /// <summary>
    /// Parse link to "a"
    /// </summary>
    public static class LinkParser
    {
        /// <summary>
        /// Parse link to "a".
        /// </summary>
        /// <param name="inputHtmlFile">Full path of input html file.</param>
        public static void Parse(string inputHtmlFile)
        {
            // Passing the same path for both arguments rewrites the file in place.
            Parse(inputHtmlFile, outputHtmlFile: inputHtmlFile);
        }

        /// <summary>
        /// Parse link to "a".
        /// </summary>
        /// <param name="inputHtmlFile">Full path of input html file.</param>
        /// <param name="outputHtmlFile">Full path of output html file.</param>
        internal static void Parse(string inputHtmlFile, string outputHtmlFile)
        {
            // The output folder must exist before either save below can write to it.
            Disk.SafeCreateDirectory(Path.GetDirectoryName(outputHtmlFile));
            HtmlDocument inputDocument = new HtmlDocument();
            inputDocument.DetectEncodingAndLoad(inputHtmlFile);
            HtmlDocument linkToAResultDocument = Parse(inputDocument, LinkParserType.Url);
            //emailParse会清除掉原有的连接，所以需要清除
            if (linkToAResultDocument != null)
            {
                // Saving and reloading re-parses the markup written into text nodes, so the new
                // anchors become element nodes and their text is skipped by the email pass.
                linkToAResultDocument.Save(outputHtmlFile);
                linkToAResultDocument.Load(outputHtmlFile);
            }

            // When the URL pass found nothing, the email pass runs on the original document
            // instead.
            var emailParseResultDocument = Parse(linkToAResultDocument ?? inputDocument, LinkParserType.Email);
            emailParseResultDocument?.Save(outputHtmlFile);
            // If the output is a different file and neither pass wrote it, the unmodified input is
            // saved there; an existing file at that path is left untouched.
            if (!Path.GetFullPath(inputHtmlFile).EqualsInvariant(Path.GetFullPath(outputHtmlFile)) && !File.Exists(outputHtmlFile))
                inputDocument.Save(outputHtmlFile);
        }

        /// <summary>
        /// Change "email text" to "a", default target is blank.
        /// </summary>
        /// <param name="inputDocument">HtmlDocument</param>
        /// <param name="linkParserType"></param>
        /// <returns>If modified inputHtmlFile return modified HtmlDocument,otherwise return null.</returns>
        internal static HtmlDocument Parse(HtmlDocument inputDocument, LinkParserType linkParserType)
        {
            HtmlNode documentNode = inputDocument.DocumentNode.Descendants(MailConstants.HtmlTagBody).FirstOrDefault();
            // Documents without a body get no changes, and callers treat null as unchanged.
            if (documentNode == null)
            {
                return null;
            }

            bool hasChanged = false;
            foreach (HtmlNode child in documentNode.Descendants(0).Where(e => e.NodeType == HtmlNodeType.Text))
            {
                bool stop = false;
                // Climbs the ancestors: text inside an anchor is skipped, and the climb ends at
                // body.
                for (HtmlNode parent = child.ParentNode; parent != null; parent = parent.ParentNode)
                {
                    if (parent.Name.EqualsInvariant(MailConstants.HtmlTagA))
                    {
                        stop = true;
                        break;
                    }
                    if (parent.Name.EqualsInvariant(MailConstants.HtmlTagBody))
                    {
                        break;
                    }
                }

                if (!stop && !string.IsNullOrWhiteSpace(child.InnerText))
                {
                    string automated = child.InnerText;
                    if (linkParserType == LinkParserType.Url)
                    {
                        // Matches http or https runs up to whitespace, commas, quotes, colons,
                        // angle brackets or parentheses, except when preceded by href=' or href="
                        // or a colon, or followed by a closing anchor or quote.
                        automated = Regex.Replace(automated, @"(?<!(?:href='| href=""|:))((?>http[s]*://[^,，’‘:<>()\s]+))(?![\s]*(?:</a>|" + @"""" + @"|'))",
                                    MailConstants.HTML_A_TARGET_BLANK);
                    }
                    else
                    {
                        automated = Regex.Replace(automated, @"[A-Za-z0-9._%+-]+@(\w+\.)+\w+\b",
                                    MailConstants.HTML_A_TARGET_BLANK_PARSE_EMAIL); //该样式是嵌套HTML,而不是完整的a标签
                    }

                    // A changed string means at least one match, which is the only case where the
                    // node is rewritten.
                    if (automated != child.InnerText)
                    {
                        hasChanged = true;
                        child.InnerHtml = automated;
                    }
                }
            }
            if (hasChanged) //save changes
            {
                return inputDocument;
            }

            return null;
        }
    }
}
