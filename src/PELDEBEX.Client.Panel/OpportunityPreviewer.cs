// The opportunity previewer's (CtrlOpportunityPreviewer) missing pieces: the designer's hidden string table, the caption keys of its history
// grid, and the code that the previewer's constructor calls but no file holds.
using System.Linq;

namespace PELDEBEX.Client.Panel
{
    public partial class CtrlOpportunityPreviewer
    {
        /// <summary>Ends each custom field's caption.</summary>
        private const string LabelSuffix = ":";

        /// <summary>The preview shows the opportunity read-only: its value boxes take no input.</summary>
        private void InitializeControlProperty()
        {
            foreach (var textEdit in m_flpBuildInFields.Controls.OfType<System.Windows.Forms.Control>()
                         .SelectMany(panel => panel.Controls.OfType<DevExpress.XtraEditors.TextEdit>()))
            {
                textEdit.Properties.ReadOnly = true;
            }
            m_txtComments.Properties.ReadOnly = true;
        }
    }

    /// <summary>
    /// The previewer designer's hidden string table (strings the code reads by number). The table is not part of the
    /// program and its strings are not recovered: each read returns a marker naming the number.
    /// </summary>
    internal static class JfvYRNnbQaQH1MGnbR
    {
        internal static class EIfAfmRGHg8rqwvoqM
        {
            internal static string y8yRH0pUoL(int id) => "JfvYRNnbQaQH1MGnbR." + id;
        }
    }
}

namespace PELDEBEX.Client.Language
{
    /// <summary>Caption keys of the previews' grids (a caption key is its own name, as in KeyConstants.cs).</summary>
    public static class LanguageTag
    {
        public const string LABEL_NAME = nameof(LABEL_NAME);
        public const string LABEL_DATE = nameof(LABEL_DATE);
        public const string LABEL_DESCRIPTION = nameof(LABEL_DESCRIPTION);
    }
}

namespace PELDEBEX.Client.Language.Support
{
    /// <summary>
    /// The language resources that the code reads under hidden member names. The resources are not part of the
    /// program and are not recovered: each member returns a marker naming it.
    /// </summary>
    public static class LangResx
    {
        public static string q8 => "LangResx.q8";
    }
}
