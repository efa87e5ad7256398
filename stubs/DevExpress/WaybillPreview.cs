// Stand-in for the DevExpress rich-edit member that the waybill preview calls beside those of XtraRichEdit.cs
// (DevExpress WinForms, not served by any registry).
namespace DevExpress.XtraRichEdit
{
    public partial class RichEditControl
    {
        public bool EnableToolTips { get; set; }
    }
}
