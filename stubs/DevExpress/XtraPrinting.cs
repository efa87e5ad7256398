// Stand-in for DevExpress.XtraPrinting and XtraPrintingLinks (DevExpress WinForms, not served by any registry): the
// printing system prints a control's text through System.Drawing.Printing and shows it in the WinForms print preview;
// ExecCommand closes the preview (ClosePreview) or prints (Print, PrintDirect).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting
{
    public enum PrintingSystemCommand { Gallery, StopPageBuilding, ClosePreview, Print, PrintDirect, Open, Customize, Save }
    public enum CommandVisibility { None, All }

    public class PrintingSystem : IDisposable
    {
        internal PrintPreviewDialog Preview;

        public event EventHandler EndPrint;

        public PrintDocument Document { get; } = new PrintDocument();

        /// <summary>The WinForms print preview has no command bar to hide commands from.</summary>
        public void SetCommandVisibility(PrintingSystemCommand command, CommandVisibility value) { }

        public void ExecCommand(PrintingSystemCommand command)
        {
            if (command == PrintingSystemCommand.ClosePreview) Preview?.Close();
            else if (command == PrintingSystemCommand.Print || command == PrintingSystemCommand.PrintDirect) Document.Print();
        }

        internal void OnEndPrint() => EndPrint?.Invoke(this, EventArgs.Empty);

        public void Dispose() => Document.Dispose();
    }
}

namespace DevExpress.XtraPrintingLinks
{
    using DevExpress.XtraPrinting;

    /// <summary>Prints the component's text, page by page.</summary>
    /// <summary>Prints the component's text, page by page (the base of DevExpress.XtraPrinting.PrintableComponentLink).</summary>
    public class PrintableComponentLinkBase
    {
        private string remaining;

        public PrintableComponentLinkBase(PrintingSystem printingSystem)
        {
            PrintingSystem = printingSystem;
            printingSystem.Document.BeginPrint += (s, e) => remaining = (Component as Control)?.Text ?? "";
            printingSystem.Document.PrintPage += PrintPage;
            printingSystem.Document.EndPrint += (s, e) => printingSystem.OnEndPrint();
        }

        public PrintingSystem PrintingSystem { get; }
        public IComponent Component { get; set; }

        public void CreateDocument() => remaining = (Component as Control)?.Text ?? "";

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            var font = (Component as Control)?.Font ?? SystemFonts.DefaultFont;
            // A form feed ends the page.
            var end = remaining.IndexOf('\f');
            var page = end < 0 ? remaining : remaining.Substring(0, end);
            e.Graphics.MeasureString(page, font, e.MarginBounds.Size, StringFormat.GenericTypographic, out int chars, out _);
            e.Graphics.DrawString(page.Substring(0, chars), font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
            remaining = remaining.Substring(chars == end ? chars + 1 : chars);
            e.HasMorePages = remaining.Length > 0;
        }

        public void ShowRibbonPreview(object lookAndFeel)
        {
            using (PrintingSystem.Preview = new PrintPreviewDialog { Document = PrintingSystem.Document })
                PrintingSystem.Preview.ShowDialog();
        }
    }
}

namespace DevExpress.XtraPrinting
{
    /// <summary>The printable link of a control, as DevExpress.XtraPrinting names it.</summary>
    public class PrintableComponentLink : DevExpress.XtraPrintingLinks.PrintableComponentLinkBase
    {
        public PrintableComponentLink(PrintingSystem printingSystem) : base(printingSystem) { }
    }
}
