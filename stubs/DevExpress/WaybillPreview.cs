// Stand-in for the DevExpress rich-edit members that the waybill preview calls (DevExpress WinForms, not served by any
// registry): the document's measuring unit, and the export to PDF, which writes the control's text as a plain PDF
// (Helvetica, one line of text a line, a new page every 60 lines).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace DevExpress.Office
{
    public enum DocumentUnit { Document, Inch, Millimeter, Centimeter, Point }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    public partial class Document
    {
        /// <summary>The unit that the document's sizes and margins are read in.</summary>
        public DevExpress.Office.DocumentUnit Unit { get; set; }
    }
}

namespace DevExpress.XtraRichEdit
{
    public partial class RichEditControl
    {
        public bool EnableToolTips { get; set; }

        /// <summary>Writes the shown text to a PDF file.</summary>
        public void ExportToPdf(string fileName)
        {
            const int linesPerPage = 60;
            var lines = Text.Replace("\r", "").Split('\n');
            var pages = Enumerable.Range(0, System.Math.Max(1, (lines.Length + linesPerPage - 1) / linesPerPage))
                .Select(p => lines.Skip(p * linesPerPage).Take(linesPerPage).ToList()).ToList();
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((_, i) => (4 + 2 * i) + " 0 R")) + "] /Count " + pages.Count + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };
            foreach (var page in pages)
            {
                var content = new StringBuilder("BT /F1 10 Tf 12 TL 50 800 Td\n");
                foreach (var line in page)
                    content.Append('(').Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
                content.Append("ET");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (objects.Count + 2) + " 0 R >>");
                objects.Add("<< /Length " + Encoding.GetEncoding(1252).GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream");
            }
            var encoding = Encoding.GetEncoding(1252);
            using (var stream = File.Create(fileName))
            {
                var offsets = new List<long>();
                void Write(string s) { var bytes = encoding.GetBytes(s); stream.Write(bytes, 0, bytes.Length); }
                Write("%PDF-1.4\n");
                for (var i = 0; i < objects.Count; i++)
                {
                    offsets.Add(stream.Position);
                    Write((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
                }
                var xref = stream.Position;
                Write("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
                foreach (var offset in offsets) Write(offset.ToString("D10", CultureInfo.InvariantCulture) + " 00000 n \n");
                Write("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            }
        }
    }
}
