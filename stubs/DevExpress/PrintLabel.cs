// Stand-in for the DevExpress rich-edit members that the roster's print-label window (PELDEBEX.Client.Panel) uses (DevExpress WinForms,
// not served by any registry).
namespace DevExpress.XtraRichEdit.UI
{
    /// <summary>Saves the document to a file the user picks.</summary>
    public class FileSaveItem : RichEditCommandItem
    {
        protected override void Execute(RichEditControl control)
        {
            using (var dialog = new System.Windows.Forms.SaveFileDialog { Filter = "Rich Text|*.rtf" })
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) control.SaveFile(dialog.FileName);
        }
    }

    /// <summary>Prints the document.</summary>
    public class PrintItem : RichEditCommandItem
    {
        protected override void Execute(RichEditControl control)
        {
            var link = new DevExpress.XtraPrinting.PrintableComponentLink(new DevExpress.XtraPrinting.PrintingSystem()) { Component = control };
            link.CreateDocument();
            link.ShowRibbonPreview(null);
        }
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    using System.Collections.Generic;
    using System.Linq;

    public enum TableLayoutType { Autofit, Fixed }
    public enum WidthType { None, Auto, Fixed }
    public enum HeightType { Auto, AtLeast, Exact }
    public enum BorderLineStyle { None, Single }
    public enum HeaderFooterType { First, Odd, Even }

    /// <summary>A place in a document: its end, or a table cell.</summary>
    public class DocumentPosition
    {
        internal TableCell Cell;
    }

    public partial class DocumentRange
    {
        public DocumentPosition Start { get; internal set; } = new DocumentPosition();
        public DocumentPosition End { get; internal set; } = new DocumentPosition();
    }

    /// <summary>
    /// The document as blocks of text and tables, shown in the control as plain text: a table row's cells side by side,
    /// a page break as a form feed.
    /// </summary>
    public partial class Document
    {
        private readonly List<object> blocks = new List<object>();
        private List<Section> sections;

        public List<Section> Sections => sections ??= new List<Section> { new Section() };
        public CharacterProperties DefaultCharacterProperties => new CharacterProperties(owner);
        public TableCollection Tables => new TableCollection(this);
        public DocumentPosition CaretPosition => new DocumentPosition();

        /// <summary>
        /// Text is appended to the end of the document, or to a cell's text, whatever place the
        /// position names, and the control's text is rebuilt from all blocks; DevExpress inserts at
        /// the position.
        /// </summary>
        public DocumentRange InsertText(DocumentPosition position, string text)
        {
            if (position.Cell != null) position.Cell.Text += text;
            else blocks.Add(text);
            owner.Text = string.Concat(blocks.Select(block => block as string ?? ((Table)block).ToText()));
            return new DocumentRange { Start = position, End = position };
        }

        internal Table Add(Table table)
        {
            blocks.Add(table);
            return table;
        }
    }

    public class CharacterProperties
    {
        private readonly RichEditControl owner;
        internal CharacterProperties(RichEditControl owner) { this.owner = owner; }
        public string FontName { get => owner.Font.Name; set => owner.Font = new System.Drawing.Font(value, owner.Font.Size, owner.Font.Style); }
        public float? FontSize { get => owner.Font.Size; set => owner.Font = new System.Drawing.Font(owner.Font.FontFamily, value ?? owner.Font.Size, owner.Font.Style); }
        /// <summary>
        /// Setting this replaces the whole style, so italic or underline is lost; in DevExpress
        /// Bold changes only the weight.
        /// </summary>
        public bool? Bold { get => owner.Font.Bold; set => owner.Font = new System.Drawing.Font(owner.Font, value == true ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular); }
    }

    public class TableCollection
    {
        private readonly Document document;
        internal TableCollection(Document document) { this.document = document; }
        /// <summary>
        /// The position is ignored and the table goes to the end; it shows in the control only once
        /// the next InsertText rebuilds the text, unlike DevExpress, which inserts it at once at
        /// the position.
        /// </summary>
        public Table Create(DocumentPosition position, int rowCount, int columnCount) => document.Add(new Table(rowCount, columnCount));
    }

    public class Table
    {
        internal Table(int rowCount, int columnCount)
        {
            Rows = Enumerable.Range(0, rowCount).Select(r => new TableRow(columnCount)).ToList();
        }

        public List<TableRow> Rows { get; }
        public TableCell this[int row, int column] => Rows[row].Cells[column];
        public TableLayoutType TableLayout { get; set; }
        public WidthType PreferredWidthType { get; set; }
        public TableBorders Borders { get; } = new TableBorders();
        public TableStyle Style { get; } = new TableStyle();

        /// <summary>Each row as lines, the cells' lines side by side separated by tabs.</summary>
        internal string ToText() => string.Concat(Rows.Select(row =>
        {
            var lines = row.Cells.Select(cell => (cell.Text ?? "").Split('\n')).ToList();
            return string.Concat(Enumerable.Range(0, lines.Max(l => l.Length)).Select(i => string.Join("\t", lines.Select(l => i < l.Length ? l[i].TrimEnd('\r') : "")) + "\n"));
        }));
    }

    public class TableRow
    {
        internal TableRow(int columnCount) { Cells = Enumerable.Range(0, columnCount).Select(c => new TableCell()).ToList(); }
        public List<TableCell> Cells { get; }
    }

    public class TableCell
    {
        internal string Text;
        public TableCell() { Range = new DocumentRange { Start = new DocumentPosition { Cell = this } }; }
        public DocumentRange Range { get; }
        public float Height { get; set; }
        public HeightType HeightType { get; set; }
        public float TopPadding { get; set; }
        public float BottomPadding { get; set; }
        public float LeftPadding { get; set; }
        public float RightPadding { get; set; }
        public WidthType PreferredWidthType { get; set; }
        public float PreferredWidth { get; set; }
    }

    public class TableBorder { public BorderLineStyle LineStyle { get; set; } }

    public class TableBorders
    {
        public TableBorder Top { get; } = new TableBorder();
        public TableBorder Left { get; } = new TableBorder();
        public TableBorder Right { get; } = new TableBorder();
        public TableBorder Bottom { get; } = new TableBorder();
        public TableBorder InsideHorizontalBorder { get; } = new TableBorder();
        public TableBorder InsideVerticalBorder { get; } = new TableBorder();
    }

    public class TableStyle { public float LeftIndent { get; set; } }

    /// <summary>A page's size and margins, in documents (1/300 inch), and its header.</summary>
    public class Section
    {
        public SectionPage Page { get; } = new SectionPage();
        public SectionMargins Margins { get; } = new SectionMargins();
        public bool DifferentFirstPage { get; set; }
        public SubDocument Header { get; private set; }
        /// <summary>
        /// The type is ignored and each call starts a new, empty header in place of the last;
        /// DevExpress keeps one header per type.
        /// </summary>
        public SubDocument BeginUpdateHeader(HeaderFooterType type) => Header = new SubDocument();
        public void EndUpdateHeader(SubDocument header) { }
    }

    public class SectionPage
    {
        public DevExpress.Drawing.Printing.DXPaperKind PaperKind { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class SectionMargins
    {
        public float Top { get; set; }
        public float Bottom { get; set; }
        public float Left { get; set; }
        public float Right { get; set; }
    }

    /// <summary>A header's text; a field stands as its code in braces.</summary>
    public class SubDocument
    {
        public System.Text.StringBuilder Text { get; } = new System.Text.StringBuilder();
        public FieldCollection Fields => new FieldCollection(this);
        /// <summary>
        /// The offset is ignored, unlike DevExpress.
        /// </summary>
        public DocumentPosition CreatePosition(int start) => new DocumentPosition();

        public DocumentRange InsertText(DocumentPosition position, string text)
        {
            Text.Append(text);
            return new DocumentRange();
        }
    }

    public class FieldCollection
    {
        private readonly SubDocument document;
        internal FieldCollection(SubDocument document) { this.document = document; }
        public void Create(DocumentPosition position, string code) => document.Text.Append("{" + code + "}");
        /// <summary>
        /// Empty here, so fields stay as their codes in braces; DevExpress computes their results.
        /// </summary>
        public void Update() { }
    }
}

namespace DevExpress.XtraRichEdit.Commands
{
    /// <summary>Ends the page at the caret: a form feed, where the printing stand-in starts a new page.</summary>
    public class InsertPageBreakCommand
    {
        private readonly RichEditControl control;
        public InsertPageBreakCommand(RichEditControl control) { this.control = control; }
        public void Execute() => control.Document.InsertText(control.Document.CaretPosition, "\f");
    }
}

namespace DevExpress.Drawing.Printing
{
    public enum DXPaperKind { Custom = 0, Letter = 1 }
}

namespace DevExpress.Office.Utils
{
    public static class Units
    {
        /// <summary>Documents are 1/300 inch.</summary>
        public static float InchesToDocumentsF(float inches) => inches * 300;
    }
}
