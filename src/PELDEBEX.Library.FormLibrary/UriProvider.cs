/*
 * Exports a RichEditControl's whole document as UTF-8 HTML and acts as the URI provider for that
 * export. Each embedded image is written to a temporary file, and the HTML gets a file URI
 * pointing to it. No CSS files are created. The process current directory is moved to the temp
 * path during export and put back afterwards.
 */
using DevExpress.XtraRichEdit.Export.Html;
using DevExpress.XtraRichEdit;
using System;
using System.IO;
using DevExpress.Office.Services;
using System.Text;
using DevExpress.Office.Utils;
using DevExpress.XtraRichEdit.Export;
using DevExpress.Utils;
using DevExpress.Office.Services.Implementation;
using DevExpress.XtraRichEdit.API.Native;

namespace PELDEBEX.Library.FormLibrary
{
    internal class UriProvider : IUriProvider
    {
        #region Fields & Properties....
        DevExpress.XtraRichEdit.RichEditControl _RichEditControl;
        #endregion

        #region Register service
        public UriProvider(DevExpress.XtraRichEdit.RichEditControl richEditControl)
        {
            _RichEditControl = richEditControl;
        }
        #endregion

        #region Public Method
        public string GetHtmlText()
        {
            string saveDirectoryCurrent = Environment.CurrentDirectory;
            try
            {
                // The current directory is process-wide. The finally block restores it even when
                // the export throws.
                Environment.CurrentDirectory = Client.Global.Global.TempPath;
                _RichEditControl.BeforeExport += _RichEditControl_BeforeExport;
                // Passing this as the provider routes the export's image and CSS requests to the
                // methods below. The BeforeExport handler is attached only for this call.
                string text = _RichEditControl.Document.GetHtmlText(_RichEditControl.Document.Range, this);
                _RichEditControl.BeforeExport -= _RichEditControl_BeforeExport;
                return text;
            }
            finally
            {
                Environment.CurrentDirectory = saveDirectoryCurrent;
            }
        }

        /// <summary>
        /// Forces UTF-8 only when the exporter options are HTML options; other exports are left
        /// unchanged.
        /// </summary>
        private void _RichEditControl_BeforeExport(object sender, BeforeExportEventArgs e)
        {
            if (e.Options is HtmlDocumentExporterOptions options)
            {
                options.Encoding = System.Text.Encoding.UTF8;
            }
        }
        #endregion

        #region IUriProvider
        /// <summary>
        /// Returns an empty string for every CSS request.
        /// </summary>
        public string CreateCssUri(string divElementName, string cssUriPostfix, string extension)
        {
            return string.Empty;
        }

        public string CreateImageUri(string imageElementName, OfficeImage image, string extension)
        {
            OfficeImageFormat imageFormat = image.RawFormat;
            // Exif and in-memory bitmap formats are saved as PNG instead.
            if (imageFormat == OfficeImageFormat.Exif || imageFormat == OfficeImageFormat.MemoryBmp)
                imageFormat = OfficeImageFormat.Png;
       
            // An image whose Uri ends in ".png", compared ignoring case, is written as PNG.
            if (image.Uri != null && image.Uri.EndsWith(".png", StringComparison.CurrentCultureIgnoreCase))
                imageFormat = OfficeImageFormat.Png;

            // The file extension is the format name in lower case, for example Png becomes "png"
            // and Jpeg becomes "jpeg".
            var tempName =  Utils.Common.Disk.GetTempFileNameWithFullPath( Client.Global.Global.TempPath, imageFormat.ToString().ToLowerInvariant());
            MemoryStream stream = new MemoryStream(image.GetImageBytes(imageFormat));
            FileStream fileStream = new FileStream(tempName, FileMode.Create);
            stream.WriteTo(fileStream);
            fileStream.Close();

            Uri url = new Uri( tempName);
            return  "file:///" + url.LocalPath;
        }
        #endregion
    }
}
