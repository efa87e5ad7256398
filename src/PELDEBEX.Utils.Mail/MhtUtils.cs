using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using MailBee.Mime;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail.Properties;
using Environment = System.Environment;

namespace PELDEBEX.Utils.Mail
{
    /// <summary>
    /// Mht util functions.
    /// </summary>
    public static class MhtUtils
    {
        private const string ConstHtmlExtension = ".html";
        private const string ConstMhtExtension = ".mht";
        /// <summary>The folder name, under the temporary folder, of the HTML and MHT files that the sync converters make.</summary>
        public const string HtmlType = "html";

        /// <summary>
        /// Converts the HTML body to MHT file.
        /// </summary>
        /// <param name="htmlBody">The HTML body.</param>
        /// <param name="mhtDirectory">The MHT directory.</param>
        /// <returns>
        /// MHT file absolute path.
        /// </returns>
        public static string ConvertHtmlBodyToMhtFile(string htmlBody, string mhtDirectory)
        {
            // The MHT directory also holds the temporary HTML file. A null or empty directory
            // falls back to the current directory.
            return ConvertHtmlBodyToMhtFile(mhtDirectory, htmlBody, mhtDirectory);
        }

        /// <summary>
        /// Converts the HTML body to MHT file.
        /// </summary>
        /// <param name="htmlDirectory">The HTML directory.</param>
        /// <param name="htmlBody">The HTML body.</param>
        /// <param name="mhtDirectory">The MHT directory.</param>
        /// <returns>
        /// MHT file absolute path.
        /// </returns>
        public static string ConvertHtmlBodyToMhtFile(string htmlDirectory, string htmlBody, string mhtDirectory)
        {
            if (string.IsNullOrEmpty(htmlDirectory))
            {
                htmlDirectory = Environment.CurrentDirectory;
            }

            // A body that already contains "<html" through "</html>" is used as is. The match
            // ignores case and spans line breaks. Any other body, including a null or blank one,
            // is placed into the resource template.
            var htmlBodyWithHtmlTags = !string.IsNullOrWhiteSpace(htmlBody) && Regex.IsMatch(htmlBody, @"(?=<html)(.*)(?<=</html>)", RegexOptions.IgnoreCase | RegexOptions.Singleline)
                                           ? htmlBody
                                           : HtmlUtils.InsertHtmlToBody(Resources.Template, htmlBody);
            var htmlFilePath = Disk.GetTempFileNameWithFullPath(htmlDirectory, ConstHtmlExtension);
            // The directory must exist before the temporary file is written into it.
            Disk.SafeCreateDirectory(htmlDirectory);
            try
            {
                File.WriteAllText(htmlFilePath, htmlBodyWithHtmlTags, Encoding.UTF8);
                // The HTML file must still be on disk during conversion. The conversion reads it from
                // its path.
                return ConvertHtmlFileToMhtFile(htmlFilePath, mhtDirectory);
            }
            finally
            {
                // The temporary HTML file is removed whether or not the conversion succeeds.
                File.Delete(htmlFilePath);
            }
        }

        /// <summary>
        /// Converts the HTML file to MHT file.
        /// </summary>
        /// <param name="htmlPath">The HTML path.</param>
        /// <param name="mhtDirectory">The MHT directory.</param>
        /// <returns>MHT file absolute path.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">Path should be valid.</exception>
        public static string ConvertHtmlFileToMhtFile(string htmlPath, string mhtDirectory)
        {
            if (!File.Exists(htmlPath))
            {
                // A missing file raises ArgumentOutOfRangeException, not FileNotFoundException.
                throw new ArgumentOutOfRangeException("htmlPath", "File does not exist");
            }

            // Only null falls back to the current directory here. An empty string is passed
            // through.
            if (mhtDirectory == null)
            {
                mhtDirectory = Environment.CurrentDirectory;
            }
            var mhtMessage = new MailBee.Mime.MailMessage
            {
                Builder = { HtmlToPlainMode = HtmlToPlainAutoConvert.IfHtml }
            };
            // The HTML is read from its path, so relative links to images and styles resolve
            // against that file's location.
            mhtMessage.LoadBodyText(htmlPath, MessageBodyType.Html, Encoding.UTF8, ImportBodyOptions.MakePlainBody | ImportBodyOptions.DecodeModifiedImageReferences | ImportBodyOptions.FixReferences);
            var mhtFilePath = Disk.GetTempFileNameWithFullPath(mhtDirectory, ConstMhtExtension);
            // The directory is created only after the file name is chosen and before the save.
            Disk.SafeCreateDirectory(mhtDirectory);
            mhtMessage.SaveMessage(mhtFilePath);
            return mhtFilePath;
        }

        /// <summary>
        /// Converts the MHT file to HTML file.
        /// </summary>
        /// <param name="mhtPath">The MHT path.</param>
        /// <param name="htmlDirectory">The HTML directory.</param>
        /// <returns>Html file absolute path.</returns>
        public static string ConvertMhtFileToHtmlFile(string mhtPath, string htmlDirectory)
        {
            string path;
            // Related files are written under the returned folder, not directly in htmlDirectory.
            var mailMessage = GetLoadedMessage(mhtPath, htmlDirectory, out path);
            var htmlFilePath = Disk.GetTempFileNameWithFullPath(path, ConstHtmlExtension);
            Disk.SafeCreateDirectory(path);
            mailMessage.SaveHtmlAndRelatedFiles(htmlFilePath);
            return htmlFilePath;
        }

        /// <summary>
        /// Gets the HTML body from MHT file.
        /// </summary>
        /// <param name="mhtPath">The MHT path.</param>
        /// <param name="htmlDirectory">The HTML directory.</param>
        /// <returns>Body from HTML file.</returns>
        public static string GetHtmlBodyFromMhtFile(string mhtPath, string htmlDirectory)
        {
            string path;
            var mailMessage = GetLoadedMessage(mhtPath, htmlDirectory, out path);
            // Static mapping with DoNotCreate returns the HTML without creating the message
            // folder.
            return mailMessage.GetHtmlAndSaveRelatedFiles(null, VirtualMappingType.Static, MessageFolderBehavior.DoNotCreate);
        }

        /// <summary>
        /// Gets the HTML and save related files for local.
        /// In this method, all the images or css files will link according to their file path instead of cid
        /// </summary>
        /// <param name="mhtPath">The MHT path.</param>
        /// <param name="htmlDirectory">The HTML directory.</param>
        /// <returns>Body from HTML file.</returns>
        public static string GetHtmlAndSaveRelatedFilesForLocal(string mhtPath, string htmlDirectory)
        {
            // Dates are parsed as UTC only in this method.
            var mailMessage = new MailBee.Mime.MailMessage { Parser = { DatesAsUtc = true } };
            mailMessage.LoadMessage(mhtPath);

            // The working folder is set after loading here, unlike GetLoadedMessage. htmlDirectory
            // gets no null fallback.
            mailMessage.Parser.WorkingFolder = htmlDirectory;
            // Dynamic mapping with CreateOnly links the saved files by path instead of cid.
            return mailMessage.GetHtmlAndSaveRelatedFiles(htmlDirectory, VirtualMappingType.Dynamic, MessageFolderBehavior.CreateOnly);
        }

        private static MailBee.Mime.MailMessage GetLoadedMessage(string mhtPath, string htmlDirectory, out string path)
        {
            if (!File.Exists(mhtPath))
            {
                throw new ArgumentOutOfRangeException("mhtPath", "File does not exist");
            }

            if (htmlDirectory == null)
            {
                htmlDirectory = Environment.CurrentDirectory;
            }
            path = Disk.GetTempFolder(htmlDirectory);
            var mailMessage = new MailBee.Mime.MailMessage
            {
                Parser = { WorkingFolder = path }
            };
            mailMessage.LoadMessage(mhtPath);
            return mailMessage;
        }

        /// <summary>
        /// Gets the text body from MHT file.
        /// </summary>
        /// <param name="mhtPath">The MHT path.</param>
        /// <returns></returns>
        public static string GetTextBodyFromMhtFile(string mhtPath)
        {
            var mailMessage = new MailBee.Mime.MailMessage();
            mailMessage.LoadMessage(mhtPath);
            // The returned text is built from the HTML part just before it is read.
            mailMessage.MakePlainBodyFromHtmlBody();
            return mailMessage.BodyPlainText;
        }
    }
}
