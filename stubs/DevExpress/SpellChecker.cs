// Stand-in for DevExpress.XtraSpellChecker (DevExpress WinForms, not served by any registry): holds the checker's
// settings for the controls it is attached to; no dictionary ships, so nothing is marked.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraSpellChecker
{
    public enum SpellCheckMode { OnDemand, AsYouType }

    public class OptionsSpelling { }

    public class SpellChecker : Component
    {
        private readonly Dictionary<Control, OptionsSpelling> options = new Dictionary<Control, OptionsSpelling>();
        public SpellChecker() { }
        public SpellChecker(IContainer container) { container.Add(this); }
        public Control ParentContainer { get; set; }
        public SpellCheckMode SpellCheckMode { get; set; }
        public void SetSpellCheckerOptions(Control control, OptionsSpelling value) => options[control] = value;
    }
}
