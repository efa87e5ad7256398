// Stand-in for DevExpress.XtraRichEdit and its command bar items (DevExpress WinForms, not served by any registry):
// the editor is a System.Windows.Forms.RichTextBox that keeps the HTML it was given and rebuilds it from the text
// once edited. The clipboard, undo, font, alignment, indent, zoom and case items act on it; the remaining items
// (tables, sections, headers, fields, protection) have no counterpart in a RichTextBox and only raise ItemClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Office.Services;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html, Mht, OpenXml, Doc }
    public enum RichEditViewType { Simple, Draft, PrintLayout }
    public enum DocumentCapability { Default, Disabled, Enabled, Hidden }

    public class DocumentCapabilitiesOptions
    {
        public DocumentCapability Bookmarks { get; set; }
        public DocumentCapability HeadersFooters { get; set; }
    }

    public class DocumentSaveOptions
    {
        public DocumentFormat CurrentFormat { get; set; }
        public DocumentFormat DefaultFormat { get; set; }
    }

    public class HtmlExportOptions { public bool EmbedImages { get; set; } }
    public class ExportOptions { public HtmlExportOptions Html { get; } = new HtmlExportOptions(); }
    public class ImportOptions { public DocumentFormat FallbackFormat { get; set; } }

    public enum PrintPreviewFormKind { Bars, Ribbon }
    public class PrintingOptions { public PrintPreviewFormKind PrintPreviewFormKind { get; set; } }

    public class RichEditControlOptions
    {
        public PrintingOptions Printing { get; } = new PrintingOptions();
        public DocumentCapabilitiesOptions DocumentCapabilities { get; } = new DocumentCapabilitiesOptions();
        public DocumentSaveOptions DocumentSaveOptions { get; } = new DocumentSaveOptions();
        public ExportOptions Export { get; } = new ExportOptions();
        public ImportOptions Import { get; } = new ImportOptions();
    }

    public delegate void BeforeExportEventHandler(object sender, DevExpress.XtraRichEdit.Export.BeforeExportEventArgs e);

    /// <summary>Rich text box holding an HTML document: the HTML set is kept until the text is edited, then rebuilt from the text.</summary>
    public class RichEditControl : RichTextBox
    {
        private string html = "";
        private string shownText = "";

        public RichEditControl() { Document = new Document(this); }

        /// <summary>Writes the shown text as a PDF file: one page per 60 lines, in Helvetica 10.</summary>
        public void ExportToPdf(string path)
        {
            // DevExpress exports the laid-out document with its formatting; this writes only the
            // plain text, with long lines not wrapped, on A4-sized pages (595 by 842 points),
            // starting at 50,800 and moving down 12 points per line. So 61 lines give two pages,
            // and an empty text gives one blank page. Encoding.ASCII writes any character outside
            // ASCII as a question mark.
            var lines = Text.Replace("\r", "").Split('\n');
            var pages = Enumerable.Range(0, Math.Max(1, (lines.Length + 59) / 60)).Select(p => lines.Skip(p * 60).Take(60).ToList()).ToList();
            var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>" };
            var kids = new List<string>();
            foreach (var page in pages)
            {
                var content = new StringBuilder("BT /F1 10 Tf 50 800 Td 12 TL");
                foreach (var line in page)
                    content.Append(" (").Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '");
                content.Append(" ET");
                objects.Add($"<< /Length {Encoding.ASCII.GetByteCount(content.ToString())} >>\nstream\n{content}\nendstream");
                objects.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents {objects.Count} 0 R >>");
                kids.Add($"{objects.Count} 0 R");
            }
            objects[1] = $"<< /Type /Pages /Kids [{string.Join(" ", kids)}] /Count {kids.Count} >>";
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (var i = 0; i < objects.Count; i++)
            {
                offsets.Add(Encoding.ASCII.GetByteCount(pdf.ToString()));
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            var xref = Encoding.ASCII.GetByteCount(pdf.ToString());
            pdf.Append($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
            foreach (var offset in offsets) pdf.Append($"{offset:D10} 00000 n \n");
            pdf.Append($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            File.WriteAllBytes(path, Encoding.ASCII.GetBytes(pdf.ToString()));
        }

        public Document Document { get; }
        public bool EnableToolTips { get; set; }
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        public RichEditViewType ActiveViewType { get; set; }
        public object MenuManager { get; set; }
        public object SpellChecker { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public bool ShowCaretInReadOnly { get; set; }

        public event BeforeExportEventHandler BeforeExport;

        public string HtmlText
        {
            get
            {
                // DevExpress exports the current document with its formatting. Here, while the
                // text is unedited, this returns the HTML last set, unchanged. Once the text is
                // edited, it gives one p element per line, styled only with the control's font, so
                // selection fonts, colours and images are lost. BeforeExport is raised only on
                // that rebuild, and changes made to its options have no effect here.
                if (Text == shownText) return html;
                BeforeExport?.Invoke(this, new DevExpress.XtraRichEdit.Export.BeforeExportEventArgs(new DevExpress.XtraRichEdit.Export.Html.HtmlDocumentExporterOptions()));
                var body = string.Join("", Text.Split('\n').Select(l => "<p>" + WebUtility.HtmlEncode(l.TrimEnd('\r')) + "</p>"));
                return $"<html><body style=\"font-family:{Font.Name};font-size:{Font.SizeInPoints}pt\">{body}</body></html>";
            }
            set
            {
                // DevExpress parses the HTML into a formatted document; here the box shows only
                // its text. For example, <body><p>a</p><p>b&amp;c</p></body> shows the two lines a
                // and b&c.
                html = value ?? "";
                Text = shownText = HtmlToText(html);
            }
        }

        internal static string HtmlToText(string html)
        {
            var body = Regex.Match(html, "<body[^>]*>(.*)</body>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            var s = body.Success ? body.Groups[1].Value : Regex.Replace(html, "<(head|style|script)[^>]*>.*?</\\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            s = Regex.Replace(s, "\\s*[\r\n]+\\s*", " ");
            s = Regex.Replace(s, "<br\\s*/?>|</p>|</div>|</li>|</tr>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, "<[^>]+>", "");
            return WebUtility.HtmlDecode(s).Trim('\n');
        }

        /// <summary>Loads a file; an MHT file gives its text/html part.</summary>
        public void LoadDocument(string fileName, DocumentFormat format)
        {
            // DevExpress reads Rtf, Doc and OpenXml files natively. Here every format except
            // PlainText and Mht is read as text and parsed as HTML. A plain-text file's content is
            // also kept as the HTML that HtmlText returns until the text is edited.
            var content = File.ReadAllText(fileName);
            if (format == DocumentFormat.Mht) content = Mht.HtmlPart(content);
            if (format == DocumentFormat.PlainText) Text = shownText = html = content;
            else HtmlText = content;
        }

        internal void ToggleStyle(FontStyle style)
        {
            var f = SelectionFont ?? Font;
            SelectionFont = new Font(f, f.Style ^ style);
        }

        internal void ChangeFontSize(float delta)
        {
            var f = SelectionFont ?? Font;
            SelectionFont = new Font(f.FontFamily, Math.Max(1, f.SizeInPoints + delta), f.Style);
        }
    }

    /// <summary>Reads the text/html part of a MIME HTML (MHT) file, decoding quoted-printable or base64 content.</summary>
    internal static class Mht
    {
        public static string HtmlPart(string mht)
        {
            var m = Regex.Match(mht, "Content-Type:\\s*text/html.*?\r?\n\r?\n(.*?)(\r?\n--|$)", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (!m.Success) return mht;
            var head = mht.Substring(m.Index, m.Groups[1].Index - m.Index);
            var body = m.Groups[1].Value;
            if (Regex.IsMatch(head, "Content-Transfer-Encoding:\\s*base64", RegexOptions.IgnoreCase))
                return Encoding.UTF8.GetString(Convert.FromBase64String(Regex.Replace(body, "\\s", "")));
            if (Regex.IsMatch(head, "Content-Transfer-Encoding:\\s*quoted-printable", RegexOptions.IgnoreCase))
            {
                body = Regex.Replace(body, "=\r?\n", "");
                var bytes = new List<byte>();
                for (var i = 0; i < body.Length; i++)
                {
                    if (body[i] == '=' && i + 2 < body.Length && Uri.IsHexDigit(body[i + 1]) && Uri.IsHexDigit(body[i + 2]))
                    { bytes.Add(Convert.ToByte(body.Substring(i + 1, 2), 16)); i += 2; }
                    else bytes.AddRange(Encoding.UTF8.GetBytes(body[i].ToString()));
                }
                return Encoding.UTF8.GetString(bytes.ToArray());
            }
            return body;
        }
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    public partial class DocumentRange { }

    public partial class Document
    {
        private readonly RichEditControl owner;
        internal Document(RichEditControl owner) { this.owner = owner; }
        public string HtmlText { get => owner.HtmlText; set => owner.HtmlText = value; }
        /// <summary>
        /// After this, HtmlText gives plain paragraphs rebuilt from the text, not the RTF's
        /// formatting as in DevExpress. If the new text happens to equal the text last shown, it
        /// gives the old HTML instead.
        /// </summary>
        public string RtfText { get => owner.Rtf; set { owner.Rtf = value; blocks.Clear(); } }
        public DocumentRange Range { get; } = new DocumentRange();
        /// <summary>
        /// Both arguments are ignored: DevExpress exports just the range and lets the provider
        /// place images and CSS, while this returns the whole document's HtmlText.
        /// </summary>
        public string GetHtmlText(DocumentRange range, IUriProvider provider) => owner.HtmlText;
        /// <summary>The unit of the section margins.</summary>
        public DevExpress.Office.DocumentUnit Unit { get; set; }
    }
}

namespace DevExpress.Office
{
    public enum DocumentUnit { Document, Inch, Millimeter, Centimeter, Point }
}

namespace DevExpress.XtraRichEdit.Export
{
    public class DocumentExporterOptions { }

    public class BeforeExportEventArgs : EventArgs
    {
        public BeforeExportEventArgs(DocumentExporterOptions options) { Options = options; }
        public DocumentExporterOptions Options { get; }
    }
}

namespace DevExpress.XtraRichEdit.Export.Html
{
    public class HtmlDocumentExporterOptions : DevExpress.XtraRichEdit.Export.DocumentExporterOptions
    {
        public Encoding Encoding { get; set; } = Encoding.UTF8;
    }
}

namespace DevExpress.Office.Utils
{
    public enum OfficeImageFormat { None, Bmp, Emf, Exif, Gif, Icon, Jpeg, MemoryBmp, Png, Tiff, Wmf }

    public class OfficeImage
    {
        public OfficeImage(Image image) { NativeImage = image; }
        public Image NativeImage { get; }
        public string Uri { get; set; }
        public OfficeImageFormat RawFormat =>
            NativeImage.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Png) ? OfficeImageFormat.Png :
            NativeImage.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Jpeg) ? OfficeImageFormat.Jpeg :
            NativeImage.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Gif) ? OfficeImageFormat.Gif : OfficeImageFormat.MemoryBmp;

        public byte[] GetImageBytes(OfficeImageFormat format)
        {
            using (var ms = new MemoryStream())
            {
                // Only Jpeg and Gif are kept. Any other requested format, Bmp or Tiff for example,
                // gives PNG bytes here, whereas DevExpress saves in the format asked for.
                NativeImage.Save(ms, format == OfficeImageFormat.Jpeg ? System.Drawing.Imaging.ImageFormat.Jpeg :
                    format == OfficeImageFormat.Gif ? System.Drawing.Imaging.ImageFormat.Gif : System.Drawing.Imaging.ImageFormat.Png);
                return ms.ToArray();
            }
        }
    }
}

namespace DevExpress.Office.Services
{
    public interface IUriProvider
    {
        string CreateCssUri(string rootUri, string styleText, string relativeUri);
        string CreateImageUri(string rootUri, DevExpress.Office.Utils.OfficeImage image, string relativeUri);
    }
}

namespace DevExpress.Office.Services.Implementation
{
    public class FileBasedUriProvider { }
}

namespace DevExpress.XtraRichEdit.Design
{
    public class RepositoryItemRichEditFontSizeEdit : RepositoryItemComboBox { public RichEditControl Control { get; set; } }
    public class RepositoryItemRichEditStyleEdit : RepositoryItemComboBox { public RichEditControl Control { get; set; } }
}

namespace DevExpress.XtraRichEdit.Forms.Design
{
    public class RepositoryItemBorderLineStyle : RepositoryItemComboBox { public RichEditControl Control { get; set; } }
    public class RepositoryItemBorderLineWeight : RepositoryItemComboBox { public RichEditControl Control { get; set; } }
}

namespace DevExpress.XtraRichEdit.UI
{
    /// <summary>Bar item bound to a rich edit control through the RichEditBarController; a click runs its command.</summary>
    public class RichEditCommandItem : BarButtonItem
    {
        internal RichEditControl Control;
        /// <summary>
        /// DevExpress takes an item's caption from its command; this builds it from the type name,
        /// so ToggleFontBoldItem reads Toggle Font Bold.
        /// </summary>
        public RichEditCommandItem() { Caption = Regex.Replace(GetType().Name.Replace("Item", ""), "\\B([A-Z])", " $1"); }
        protected internal override void OnClick()
        {
            if (Control != null) Execute(Control);
            base.OnClick();
        }
        protected virtual void Execute(RichEditControl control) { }
    }

    public class RichEditBarController : Component, ISupportInitialize
    {
        public RichEditBarController() { }
        public RichEditBarController(IContainer container) { container.Add(this); }
        public List<BarItem> BarItems { get; } = new List<BarItem>();
        public RichEditControl Control { get; set; }
        public void BeginInit() { }
        public void EndInit() { foreach (var i in BarItems.OfType<RichEditCommandItem>()) i.Control = Control; }
    }

    public class CommonBar : Bar { public RichEditControl Control { get; set; } }
    public class ClipboardBar : Bar { public RichEditControl Control { get; set; } }
    public class TableCellSizeBar : Bar { public RichEditControl Control { get; set; } }

    public class ChangeFontNameItem : BarEditItem { }
    public class ChangeFontSizeItem : BarEditItem { }
    public class ChangeStyleItem : BarEditItem { }
    public class SetParagraphHeadingLevelItem : RichEditCommandItem { public int OutlineLevel { get; set; } }
    public class AddParagraphsToTableOfContentItem : BarSubItem { }
    public class AddSpacingAfterParagraphItem : RichEditCommandItem { }
    public class AddSpacingBeforeParagraphItem : RichEditCommandItem { }
    public class ChangeFontBackColorItem : RichEditCommandItem { }
    public class ChangeFontColorItem : RichEditCommandItem { }
    public class ChangeParagraphLineSpacingItem : BarSubItem { }
    public class ChangeRangeEditingPermissionsItem : RichEditCommandItem { }
    public class ChangeSectionColumnsItem : BarSubItem { }
    public class ChangeSectionLineNumberingItem : BarSubItem { }
    public class ChangeSectionPageMarginsItem : BarSubItem { }
    public class ChangeSectionPageOrientationItem : BarSubItem { }
    public class ChangeSectionPaperKindItem : RichEditCommandItem { }
    public class ChangeTableBorderColorItem : RichEditCommandItem { }
    public class ChangeTextCaseItem : BarSubItem { }
    public class CheckSpellingItem : RichEditCommandItem { }
    public class ClearFormattingItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.SelectionFont = c.Font; }
    public class ClosePageHeaderFooterItem : RichEditCommandItem { }
    public class CopyItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.Copy(); }
    public class CutItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.Cut(); }
    public class DecreaseIndentItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.SelectionIndent = Math.Max(0, c.SelectionIndent - 20); }
    public class DeleteTableColumnsItem : RichEditCommandItem { }
    public class DeleteTableElementsItem : BarSubItem { }
    public class DeleteTableItem : RichEditCommandItem { }
    public class DeleteTableRowsItem : RichEditCommandItem { }
    public class EditPageFooterItem : RichEditCommandItem { }
    public class EditPageHeaderItem : RichEditCommandItem { }
    public class FileOpenItem : RichEditCommandItem { }
    public class FindItem : RichEditCommandItem { }
    public class FontSizeDecreaseItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.ChangeFontSize(-1); }
    public class FontSizeIncreaseItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.ChangeFontSize(1); }
    public class GoToNextHeaderFooterItem : RichEditCommandItem { }
    public class GoToPageFooterItem : RichEditCommandItem { }
    public class GoToPageHeaderItem : RichEditCommandItem { }
    public class GoToPreviousHeaderFooterItem : RichEditCommandItem { }
    public class IncreaseIndentItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.SelectionIndent += 20; }
    public class InsertBreakItem : BarSubItem { }
    public class InsertCaptionPlaceholderItem : BarSubItem { }
    public class InsertColumnBreakItem : RichEditCommandItem { }
    public class InsertEquationsCaptionItems : RichEditCommandItem { }
    public class InsertFiguresCaptionItems : RichEditCommandItem { }
    public class InsertHyperlinkItem : RichEditCommandItem { }
    public class InsertMergeFieldItem : RichEditCommandItem { }
    public class InsertPageBreakItem : RichEditCommandItem { }
    public class InsertPageCountItem : RichEditCommandItem { }
    public class InsertPageNumberItem : RichEditCommandItem { }
    public class InsertPictureItem : RichEditCommandItem { }
    public class InsertSectionBreakEvenPageItem : RichEditCommandItem { }
    public class InsertSectionBreakNextPageItem : RichEditCommandItem { }
    public class InsertSectionBreakOddPageItem : RichEditCommandItem { }
    public class InsertSymbolItem : RichEditCommandItem { }
    public class InsertTableColumnToLeftItem : RichEditCommandItem { }
    public class InsertTableColumnToRightItem : RichEditCommandItem { }
    public class InsertTableItem : RichEditCommandItem { }
    public class InsertTableOfContentsItem : RichEditCommandItem { }
    public class InsertTableOfEquationsItems : RichEditCommandItem { }
    public class InsertTableOfFiguresItems : RichEditCommandItem { }
    public class InsertTableOfFiguresPlaceholderItem : BarSubItem { }
    public class InsertTableOfTablesItems : RichEditCommandItem { }
    public class InsertTableRowAboveItem : RichEditCommandItem { }
    public class InsertTableRowBelowItem : RichEditCommandItem { }
    public class InsertTablesCaptionItems : RichEditCommandItem { }
    public class MakeTextLowerCaseItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.SelectedText = c.SelectedText.ToLower(); }
    public class MakeTextUpperCaseItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.SelectedText = c.SelectedText.ToUpper(); }
    public class MergeTableCellsItem : RichEditCommandItem { }
    public class PasteItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.Paste(); }
    /// <summary>
    /// DevExpress shows a dialog to choose the pasted format; this pastes exactly as PasteItem
    /// does.
    /// </summary>
    public class PasteSpecialItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.Paste(); }
    public class ProtectDocumentItem : RichEditCommandItem { }
    public class RedoItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.Redo(); }
    public class RemoveSpacingAfterParagraphItem : RichEditCommandItem { }
    public class RemoveSpacingBeforeParagraphItem : RichEditCommandItem { }
    public class ReplaceItem : RichEditCommandItem { }
    public class ResetTableCellsAllBordersItem : RichEditCommandItem { }
    public class SelectTableCellItem : RichEditCommandItem { }
    public class SelectTableColumnItem : RichEditCommandItem { }
    public class SelectTableElementsItem : BarSubItem { }
    public class SelectTableItem : RichEditCommandItem { }
    public class SelectTableRowItem : RichEditCommandItem { }
    public class SetDoubleParagraphSpacingItem : RichEditCommandItem { }
    public class SetLandscapePageOrientationItem : RichEditCommandItem { }
    public class SetModerateSectionPageMarginsItem : RichEditCommandItem { }
    public class SetNarrowSectionPageMarginsItem : RichEditCommandItem { }
    public class SetNormalSectionPageMarginsItem : RichEditCommandItem { }
    public class SetPortraitPageOrientationItem : RichEditCommandItem { }
    public class SetSectionLineNumberingContinuousItem : RichEditCommandItem { }
    public class SetSectionLineNumberingNoneItem : RichEditCommandItem { }
    public class SetSectionLineNumberingRestartNewPageItem : RichEditCommandItem { }
    public class SetSectionLineNumberingRestartNewSectionItem : RichEditCommandItem { }
    public class SetSectionOneColumnItem : RichEditCommandItem { }
    public class SetSectionThreeColumnsItem : RichEditCommandItem { }
    public class SetSectionTwoColumnsItem : RichEditCommandItem { }
    public class SetSesquialteralParagraphSpacingItem : RichEditCommandItem { }
    public class SetSingleParagraphSpacingItem : RichEditCommandItem { }
    public class SetWideSectionPageMarginsItem : RichEditCommandItem { }
    public class ShowAllFieldCodesItem : RichEditCommandItem { }
    public class ShowAllFieldResultsItem : RichEditCommandItem { }
    public class ShowColumnsSetupFormItem : RichEditCommandItem { }
    public class ShowDeleteTableCellsFormItem : RichEditCommandItem { }
    public class ShowFontFormItem : RichEditCommandItem { }
    public class ShowInsertTableCellsFormItem : RichEditCommandItem { }
    public class ShowLineNumberingFormItem : RichEditCommandItem { }
    public class ShowLineSpacingFormItem : RichEditCommandItem { }
    public class ShowParagraphFormItem : RichEditCommandItem { }
    public class ShowSplitTableCellsForm : RichEditCommandItem { }
    public class ShowTablePropertiesFormItem : RichEditCommandItem { }
    public class SplitTableItem : RichEditCommandItem { }
    public class SwitchToDraftViewItem : RichEditCommandItem { }
    public class SwitchToPrintLayoutViewItem : RichEditCommandItem { }
    public class SwitchToSimpleViewItem : RichEditCommandItem { }
    public class ToggleBulletedListItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.SelectionBullet = !c.SelectionBullet; }
    public class ToggleDifferentFirstPageItem : RichEditCommandItem { }
    public class ToggleDifferentOddAndEvenPagesItem : RichEditCommandItem { }
    public class ToggleFontBoldItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.ToggleStyle(FontStyle.Bold); }
    public class ToggleFontDoubleStrikeoutItem : RichEditCommandItem { }
    public class ToggleFontDoubleUnderlineItem : RichEditCommandItem { }
    public class ToggleFontItalicItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.ToggleStyle(FontStyle.Italic); }
    public class ToggleFontStrikeoutItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.ToggleStyle(FontStyle.Strikeout); }
    public class ToggleFontSubscriptItem : RichEditCommandItem { }
    public class ToggleFontSuperscriptItem : RichEditCommandItem { }
    public class ToggleFontUnderlineItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.ToggleStyle(FontStyle.Underline); }
    public class ToggleLinkToPreviousItem : RichEditCommandItem { }
    public class ToggleMultiLevelListItem : RichEditCommandItem { }
    public class ToggleNumberingListItem : RichEditCommandItem { }
    public class ToggleParagraphAlignmentCenterItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.SelectionAlignment = HorizontalAlignment.Center; }
    public class ToggleParagraphAlignmentJustifyItem : RichEditCommandItem { }
    public class ToggleParagraphAlignmentLeftItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.SelectionAlignment = HorizontalAlignment.Left; }
    public class ToggleParagraphAlignmentRightItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.SelectionAlignment = HorizontalAlignment.Right; }
    public class ToggleParagraphSuppressLineNumbersItem : RichEditCommandItem { }
    public class ToggleShowHorizontalRulerItem : RichEditCommandItem { }
    public class ToggleShowTableGridLinesItem : RichEditCommandItem { }
    public class ToggleShowVerticalRulerItem : RichEditCommandItem { }
    public class ToggleShowWhitespaceItem : RichEditCommandItem { }
    public class ToggleTableAutoFitContentsItem : RichEditCommandItem { }
    public class ToggleTableAutoFitItem : BarSubItem { }
    public class ToggleTableAutoFitWindowItem : RichEditCommandItem { }
    public class ToggleTableCellsAllBordersItem : RichEditCommandItem { }
    public class ToggleTableCellsBottomBorderItem : RichEditCommandItem { }
    public class ToggleTableCellsBottomCenterAlignmentItem : RichEditCommandItem { }
    public class ToggleTableCellsBottomLeftAlignmentItem : RichEditCommandItem { }
    public class ToggleTableCellsBottomRightAlignmentItem : RichEditCommandItem { }
    public class ToggleTableCellsInsideBorderItem : RichEditCommandItem { }
    public class ToggleTableCellsInsideHorizontalBorderItem : RichEditCommandItem { }
    public class ToggleTableCellsInsideVerticalBorderItem : RichEditCommandItem { }
    public class ToggleTableCellsLeftBorderItem : RichEditCommandItem { }
    public class ToggleTableCellsMiddleCenterAlignmentItem : RichEditCommandItem { }
    public class ToggleTableCellsMiddleLeftAlignmentItem : RichEditCommandItem { }
    public class ToggleTableCellsMiddleRightAlignmentItem : RichEditCommandItem { }
    public class ToggleTableCellsOutsideBorderItem : RichEditCommandItem { }
    public class ToggleTableCellsRightBorderItem : RichEditCommandItem { }
    public class ToggleTableCellsTopBorderItem : RichEditCommandItem { }
    public class ToggleTableCellsTopCenterAlignmentItem : RichEditCommandItem { }
    public class ToggleTableCellsTopLeftAlignmentItem : RichEditCommandItem { }
    public class ToggleTableCellsTopRightAlignmentItem : RichEditCommandItem { }
    public class ToggleTableFixedColumnWidthItem : RichEditCommandItem { }
    public class ToggleTextCaseItem : RichEditCommandItem { }
    public class ToggleViewMergedDataItem : RichEditCommandItem { }
    public class UndoItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.Undo(); }
    public class UnprotectDocumentItem : RichEditCommandItem { }
    public class UpdateTableOfContentsItem : RichEditCommandItem { }
    public class ZoomInItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.ZoomFactor = Math.Min(5f, c.ZoomFactor * 1.25f); }
    public class ZoomOutItem : RichEditCommandItem { protected override void Execute(RichEditControl c) => c.ZoomFactor = Math.Max(0.2f, c.ZoomFactor / 1.25f); }
}
