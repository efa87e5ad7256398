/*
 * Keeps at most one print-label window open per roster Id, in a static dictionary guarded by a
 * timed lock on one shared object. ShowPrintLabel either raises the window already open for the
 * roster or creates, registers and shows a new one. A registered window's Closed event runs
 * OnFormClosed, which disposes it and drops its entry, and CloseAllPrintLabels closes every
 * registered window and empties the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Panel;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Utils.Common;
using System.Windows.Forms;
using PELDEBEX.Client.Framework.Roster.EventArgs;

namespace PrintLabelWindows
{
    internal class PrintLabelWindowCache
    {
        private static readonly IDictionary<Guid, Form> _forms = new Dictionary<Guid, Form>();
        private static readonly object _syncRoot = new object();

        // public method
        // ==============================
        public static void ShowPrintLabel(PrintLabelArgs e, bool modal = false)
        {
            using (TimedLock.Lock(_syncRoot))
            {
                // An open window for this roster is only recentred over the main form and raised,
                // so its data is not refreshed and the modal flag is ignored.
                if (_forms.TryGetValue(e.Roster.Id, out Form frmBase))
                {
                    var f = (FrmPrintLabel)frmBase;
                    Common.CenterFormStartPosition(f, Global.FrmMain);
                    f.BringToFront();
                    return;
                }

                var frm = new FrmPrintLabel();
                frm.SetData(e.Roster);
                // Windows for an empty roster Id are never stored or hooked to OnFormClosed, so
                // each such call opens a separate, untracked window.
                if (e.Roster.Id != Guid.Empty)
                {
                    _forms[e.Roster.Id] = frm;
                    frm.Closed += OnFormClosed;
                }
                Common.CenterFormStartPosition(frm, Global.FrmMain);

                if (modal)
                {
                    frm.ShowDialog();
                    return;
                }

                frm.Show();
            }
        }

        public static void CloseAllPrintLabels()
        {
            using (TimedLock.Lock(_syncRoot))
            {
                // Iterate over a copy because closing a form can run OnFormClosed, which removes
                // entries from the dictionary.
                foreach (var f in _forms.Values.ToList())
                {
                    f.Close();
                }
                _forms.Clear();
            }
        }

        // static event
        private static void OnFormClosed(object sender, EventArgs e)
        {
            using (TimedLock.Lock(_syncRoot))
            {
                // Guid.Empty means the sender was not found here, and it cannot match a real key
                // because empty Ids are never stored.
                var id = Guid.Empty;
                foreach (var kvp in _forms)
                {
                    if (kvp.Value == sender)
                    {
                        id = kvp.Key;
                        break;
                    }
                }
                if (id != Guid.Empty)
                {
                    _forms[id].Dispose();
                    _forms.Remove(id);
                }
            }
        }
    }
}
