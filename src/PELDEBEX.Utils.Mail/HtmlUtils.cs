using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Mail
{
    /// <summary>
    ///     Provides html manipulation methods.
    /// </summary>
    public static class HtmlUtils
    {
        public const string HtmlBodyOpenTag = "<body";

        /// <summary>
        ///     Detect if html include the head tag.
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public static bool IncludeHead(string html)
        {
            var document = new HtmlDocument();
            document.LoadHtml(html);

            return document.DocumentNode.Descendants("head").FirstOrDefault() != null;
        }
        /// <summary>
        ///     Detect if html include the body tag.
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public static bool IncludeBody(string html)
        {
            var document = new HtmlDocument();
            document.LoadHtml(html);

            return document.DocumentNode.Descendants("body").FirstOrDefault() != null;
        }
        /// <summary>
        ///     Append html at the end of another html.
        ///     <param name="srcHtml"></param>
        ///     <param name="headHtml">Will be append at the end of the head tag. Can be empty or null.</param>
        ///     <param name="bodyHtml">Will be append at the end of the body tag. Can be empty or null.</param>
        /// </summary>
        /// <param name="srcHtml"></param>
        /// <param name="headHtml"></param>
        /// <param name="bodyHtml"></param>
        public static string AppendHtml(string srcHtml, string headHtml, string bodyHtml)
        {
            var document = new HtmlDocument();
            document.LoadHtml(srcHtml);

            if (!string.IsNullOrWhiteSpace(headHtml))
            {
                HtmlNode rootNode = document.DocumentNode.Descendants("head").FirstOrDefault();
                if (rootNode != null)
                {
                    HtmlNode insertNode = CreateNode(headHtml);
                    if (insertNode.Name == "meta" &&
                        rootNode.Descendants("meta").FirstOrDefault(e => e.OuterHtml.EqualsInvariant(headHtml)) != null)
                    {
                        //skip
                    }
                    else
                    {
                        rootNode.AppendChild(insertNode);
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(bodyHtml)) //body tag
            {
                HtmlNode rootNode = document.DocumentNode.Descendants("body").FirstOrDefault();
                if (rootNode != null)
                {
                    HtmlNode insertNode = CreateNode(bodyHtml);
                    rootNode.AppendChild(insertNode);
                }
            }
            return document.DocumentNode.OuterHtml;
        }
        /// <summary>
        /// Create HtmlNode form html string. 
        /// If html string include only one root node, it will return the root node.
        /// Otherwise, it will return the document node.
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        internal static HtmlNode CreateNode(string html)
        {
            if (html == null)
            {
                html = string.Empty;
            }

            var doc = new HtmlDocument();
            doc.LoadHtml(html);

            if (doc.DocumentNode.ChildNodes.Count == 1)
            {
                return doc.DocumentNode.FirstChild;
            }

            return doc.DocumentNode;
        }

        /// <summary>
        ///     Append html at the end of another html.
        /// </summary>
        /// <param name="srcHtml">Destination html</param>
        /// <param name="headHtml">Html should be append in the head tag.</param>
        public static string AppendHtmlToHead(string srcHtml, string headHtml)
        {
            return AppendHtml(srcHtml, headHtml, null);
        }

        /// <summary>
        ///     Append html at the end of another html by using body tag.
        /// </summary>
        /// <param name="srcHtml">Destination html</param>
        /// <param name="bodyHtml">Html should be append in the body tag.</param>
        public static string AppendHtmlToBody(string srcHtml, string bodyHtml)
        {
            return AppendHtml(srcHtml, null, bodyHtml);
        }

        /// <summary>
        ///     Inserts html at the beginning of another html.
        ///     <param name="srcHtml"></param>
        ///     <param name="headHtml">Will be inserted at the beginning of the head tag. Can be empty or null.</param>
        ///     <param name="bodyHtml">Will be inserted at the beginning of the body tag. Can be empty or null.</param>
        /// </summary>
        /// <param name="srcHtml"></param>
        /// <param name="headHtml"></param>
        /// <param name="bodyHtml"></param>
        public static string InsertHtml(string srcHtml, string headHtml, string bodyHtml)
        {
            var document = new HtmlDocument();
            document.LoadHtml(srcHtml);

            if (!string.IsNullOrWhiteSpace(headHtml))
            {
                HtmlNode rootNode = document.DocumentNode.Descendants("head").FirstOrDefault();
                if (rootNode != null)
                {
                    HtmlNode insertNode = CreateNode(headHtml);
                    if (insertNode.Name == "meta" &&
                        rootNode.Descendants("meta").FirstOrDefault(e => e.OuterHtml.EqualsInvariant(headHtml)) != null)
                    {
                        //skip
                    }
                    else
                    {
                        rootNode.PrependChild(insertNode);
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(bodyHtml)) //body tag
            {
                HtmlNode rootNode = document.DocumentNode.Descendants("body").FirstOrDefault();
                if (rootNode != null)
                {
                    HtmlNode insertNode = CreateNode(bodyHtml);
                    rootNode.PrependChild(insertNode);
                }
                else
                {
                    HtmlNode htmlNode = document.DocumentNode.Descendants("html").FirstOrDefault();
                    HtmlNode insertNode = CreateNode(bodyHtml);
                    if (htmlNode != null)
                    {
                        htmlNode.AppendChild(insertNode);
                    }
                    else
                    {
                        document.DocumentNode.InsertBefore(insertNode, document.DocumentNode.FirstChild);
                    }
                }
            }
            return document.DocumentNode.OuterHtml;
        }

        /// <summary>
        ///     Append html to beginning of another html.
        /// </summary>
        /// <param name="srcHtml">Destination html</param>
        /// <param name="bodyHtml">Html should be append in the body tag.</param>
        public static string InsertHtmlToBody(string srcHtml, string bodyHtml)
        {
            return InsertHtml(srcHtml, null, bodyHtml);
        }

        /// <summary>
        ///     Insert signature html fragment at the beginning of the body of the specified html.
        ///     when srcHtml.body == null, a body is added at the end of html tag.
        /// </summary>
        /// <param name="srcFile">
        ///     Html doc you provided. Save it will insert signature.
        /// </param>
        /// <param name="signatureFile">signature</param>
        public static void InsertSignature(string srcFile, string signatureFile)
        {
            var docResult = new HtmlDocument();
            docResult.DetectEncodingAndLoad(srcFile);
            var docSignature = new HtmlDocument();
            docSignature.DetectEncodingAndLoad(signatureFile);
            var result = InsertSignature(docResult, docSignature);
            result.Save(srcFile, Encoding.UTF8);
        }

        /// <summary>
        ///     Insert signature html fragment at the beginning of the body of the specified html.
        /// </summary>
        /// <param name="srcDocument">
        ///     Html doc you provided. Save it will insert signature.
        /// </param>
        /// <param name="signatureDocument">signature</param>
        internal static HtmlDocument InsertSignature(HtmlDocument srcDocument, HtmlDocument signatureDocument)
        {
            // insert head
            HtmlNodeCollection signatureHeadNodesCollection = signatureDocument.DocumentNode.SelectNodes("./html/head/*");
            HtmlNode signatureBodyNode = signatureDocument.DocumentNode.SelectSingleNode("./html/body");

            srcDocument = SetCharsetToUtf8(srcDocument);

            if (signatureHeadNodesCollection != null)
            {
                // try to got head node
                HtmlNode srcHeadNode = srcDocument.DocumentNode.Descendants("head").FirstOrDefault();
                if (srcHeadNode == null)
                {
                    // .net only created head node on DocumentNode.OuterHtml, but not on life-time cycle.
                    HtmlNode srcHtmlElem = srcDocument.DocumentNode.Descendants("html").FirstOrDefault();
                    if (srcHtmlElem != null)
                    {
                        HtmlNode headNode = HtmlNode.CreateNode("<head></head>");
                        srcHtmlElem.InsertBefore(headNode, srcHtmlElem.FirstChild);
                    }

                    srcHeadNode = srcDocument.DocumentNode.Descendants("head").FirstOrDefault();
                }

                if (srcHeadNode != null)
                {
                    HtmlNode firstChild = srcHeadNode.FirstChild;
                    foreach (HtmlNode node in signatureHeadNodesCollection)
                    {
                        srcHeadNode.InsertBefore(node, firstChild);
                    }
                }
            }

            if (signatureBodyNode != null)
            {
                HtmlNode srcBodyNode = srcDocument.DocumentNode.Descendants("body").FirstOrDefault();
                if (srcBodyNode == null)
                {
                    HtmlNode srcHtmlElem = srcDocument.DocumentNode.Descendants("html").FirstOrDefault();
                    if (srcHtmlElem != null)
                    {
                        HtmlNode bodyNode = HtmlNode.CreateNode("<body></body>");
                        srcHtmlElem.InsertAfter(bodyNode, srcHtmlElem.LastChild);
                    }
                    srcBodyNode = srcDocument.DocumentNode.Descendants("body").FirstOrDefault();
                }

                if (srcBodyNode != null)
                {
                    HtmlNode firstChild = srcBodyNode.FirstChild;
                    foreach (HtmlNode node in signatureBodyNode.ChildNodes)
                    {
                        srcBodyNode.InsertBefore(node, firstChild);
                    }
                }
                else
                {
                    // to achieve uncertain case
                    foreach (HtmlNode node in signatureBodyNode.ChildNodes)
                    {
                        srcDocument.DocumentNode.InsertBefore(node, srcDocument.DocumentNode.FirstChild);
                    }
                }
            }

            return srcDocument;
        }

        /// <summary>
        ///     Set html's encode type to user specified value. This willl append charset element if not exist.
        /// </summary>
        /// <param name="document"></param>
        /// <param name="charset">e.g. utf-8;. You can use StringUtils.CharsetUtf8 directly</param>
        public static HtmlDocument SetCharset(HtmlDocument document, string charset)
        {
            //<meta http-equiv = "Content-Type" content = "text/html; charset = UTF-8" >
            HtmlAttribute charsetNode =
                document.DocumentNode.Descendants("meta")
                    .Where(e => e.Attributes["http-equiv"] != null)
                    .Where(e => e.Attributes["http-equiv"].Value.EqualsInvariant("Content-Type"))
                    .Select(e => e.Attributes["content"])
                    .FirstOrDefault();
            if (charsetNode != null)
            {
                charsetNode.Value = "text/html; charset=" + charset;

                document.LoadHtml(document.DocumentNode.OuterHtml);
                return document;
            }

            //<meta charset="utf-8">
            charsetNode =
                document.DocumentNode.Descendants("meta").Where(e => e.Attributes["charset"] != null)
                    .Select(e => e.Attributes["charset"]).FirstOrDefault();
            if (charsetNode != null)
            {
                charsetNode.Value = charset;

                document.LoadHtml(document.DocumentNode.OuterHtml);
                return document;
            }

            HtmlNode headNode = document.DocumentNode.Descendants("head").FirstOrDefault();
            if (headNode != null)
            {
                HtmlNode charsetElem = CreateNode("<meta charset=\"" + charset + "\">");
                headNode.InsertBefore(charsetElem, headNode.FirstChild);

                document.LoadHtml(document.DocumentNode.OuterHtml);
            }

            return document;
        }
        /// <summary>
        ///     Set html's encode type to utf-8. This willl append charset element if not exist.
        /// </summary>
        /// <param name="document"></param>
        public static HtmlDocument SetCharsetToUtf8(HtmlDocument document)
        {
            return SetCharset(document, StringUtils.CharsetUtf8);
        }

        /// <summary>
        ///     Set html's encode type to utf-8. This willl append charset element if not exist.
        /// </summary>
        /// <param name="html"></param>
        public static string SetCharsetToUtf8(string html)
        {
            var doc = new HtmlDocument();
            doc.LoadHtml(html);
            SetCharsetToUtf8(doc);

            return doc.DocumentNode.OuterHtml;
        }

        /// <summary>
        ///     Return the inner text of the body tag, or of the whole html when it has neither body nor head.
        /// </summary>
        public static string GetInnerText(string html)
        {
            if (string.IsNullOrWhiteSpace(html))
            {
                return null;
            }
            var doc = new HtmlDocument();
            doc.LoadHtml(html);
            HtmlNode bodyNode = doc.DocumentNode.Descendants("body").FirstOrDefault();
            if (bodyNode != null)
            {
                return bodyNode.InnerText;
            }

            HtmlNode headNode = doc.DocumentNode.Descendants("head").FirstOrDefault();
            if (headNode == null)
            {
                return doc.DocumentNode.InnerText;
            }

            return null;
        }

        /// <summary>
        ///     Highlight keywords in an HTML string
        /// </summary>
        /// <param name="html">The HTML string which will be highlight.</param>
        /// <param name="highlightKeyWords">The HTML target key words.</param>
        /// <returns>The highlight HTML string.</returns>
        public static string HighlightHtml(string html, System.Collections.Generic.IList<string> highlightKeyWords)
        {
            if (highlightKeyWords == null || highlightKeyWords.Count == 0)
                return html;

            const string COLOR_BEGIN = "<col";
            const string COLOR_KEY_BEGIN = "\u0001";
            const string COLOR_KEY_END = "\u0002";
            string highlightBeginMarkup = string.Format("{0}$0{1}", COLOR_KEY_BEGIN, COLOR_KEY_END);

            HtmlDocument htmlDoc = new HtmlDocument();
            htmlDoc.LoadHtml(html);

            System.Collections.Generic.Stack<HtmlNode> stack = new System.Collections.Generic.Stack<HtmlNode>();
            stack.Push(htmlDoc.DocumentNode);
            while (stack.Count > 0)
            {
                HtmlNode htmlNode = stack.Pop();
                foreach (HtmlNode childNode in htmlNode.ChildNodes)
                    stack.Push(childNode);

                if (htmlNode.NodeType != HtmlNodeType.Text)
                    continue;

                string htmlDestText = htmlNode.InnerText;
                foreach (string keyWord in highlightKeyWords)
                    htmlDestText = Regex.Replace(htmlDestText, keyWord, highlightBeginMarkup, RegexOptions.IgnoreCase);
                htmlNode.InnerHtml = htmlDestText;
            }

            StringBuilder highlightHtml = new StringBuilder(htmlDoc.DocumentNode.OuterHtml, (int)(htmlDoc.DocumentNode.OuterHtml.Length * 2.1));
            return highlightHtml
                .Replace(COLOR_KEY_END, MailConstants.HTML_HIGHLIGHT_END)
                .Replace(COLOR_KEY_BEGIN, COLOR_BEGIN)
                .Replace(BaseConstants.CRLF, MailConstants.HTML_BR)
                .Replace(BaseConstants.LF, MailConstants.HTML_BR)
                .ToString();
        }

        public static void Save(string html, string path)
        {
            var document = new HtmlDocument();
            document.LoadHtml(html);

            document.Save(path);
        }

        public static string GetHtml(string path)
        {
            var htmlDocument = new HtmlDocument();
            htmlDocument.DetectEncodingAndLoad(path);

            return htmlDocument.DocumentNode.OuterHtml;
        }

        /// <summary>
        ///     Return body tag's innerHTML property.
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public static string GetBodyInnerHtml(string html)
        {
            if (html == null)
            {
                return null;
            }

            var document = new HtmlDocument();
            document.LoadHtml(html);

            HtmlNode bodyNode = document.DocumentNode.Descendants("body").FirstOrDefault();

            return bodyNode?.InnerHtml;
        }

        /// <summary>
        ///     Remove base href in specified html file.
        /// </summary>
        public static void RemoveBaseHerf(string fullPath)
        {
            HtmlDocument document = new HtmlDocument();
            document.Load(fullPath);
            System.Collections.Generic.IList<HtmlNode> needRemoveNodes = new System.Collections.Generic.List<HtmlNode>();

            HtmlNodeCollection attachmentNodes = document.DocumentNode.SelectNodes("//img");

            if (attachmentNodes == null)
            {
                return;
            }
            foreach (HtmlNode node in attachmentNodes)
            {
                foreach (HtmlAttribute attr in node.Attributes.Where(e => e.Name.EqualsInvariant("src")).ToList())
                {
                    attr.Remove();
                }

                if (!node.HasAttributes)
                {
                    needRemoveNodes.Add(node);
                }
            }
            foreach (HtmlNode htmlNode in needRemoveNodes)
            {
                htmlNode.Remove();
            }
            document.Save(fullPath);
        }
    }
}
