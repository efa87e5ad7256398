/*
 * Keeps at most one custom-report window open per roster Id, in a static dictionary whose every
 * access is wrapped in a timed lock on one sync object. ShowCustomReport reloads and raises the
 * window already open for the roster, or builds, registers and shows a new one, modal or not.
 * Closing a registered window runs OnFormClosed, which disposes it and removes its entry, and
 * CloseAllCustomReports closes every registered window and clears the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Framework.Roster.EventArgs;
using PELDEBEX.Client.Panel;
using PELDEBEX.Client.Global;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Utils.Common;

namespace RosterReportWindows
{
    internal class CustomReportWindowCache
    {
        private static readonly IDictionary<Guid, Form> _forms = new Dictionary<Guid, Form>();
        private static readonly object _syncRoot = new object();

        // public method
        // ==============================
        public static void ShowCustomReport(CustomReportArgs e, bool modal = false)
        {
            using (TimedLock.Lock(_syncRoot))
            {
                // A cached window is reloaded with the current roster and order type before being
                // raised, so repeating the request with a different OrderType updates that window
                // instead of opening a second one.
                if (_forms.ContainsKey(e.Roster.Id))
                {
                    var f = (FrmCustomReportRoster)_forms[e.Roster.Id];
                    f.LoadCustomReport(e.Roster, e.OrderType);
                    Common.CenterFormStartPosition(f, Global.FrmMain);
                    f.BringToFront();
                    return;
                }

                var frm = new FrmCustomReportRoster();
                frm.LoadCustomReport(e.Roster, e.OrderType);
                // A roster with an empty Id gets an untracked window with no entry and no Closed
                // handler, so it is never reused and CloseAllCustomReports does not close it.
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

        // close all forms
        public static void CloseAllCustomReports()
        {
            using (TimedLock.Lock(_syncRoot))
            {
                foreach (var f in _forms.Values.ToList())
                {
                    f.Close();
                }
                _forms.Clear();
            }
        }

        // static event
        // ==============================
        private static void OnFormClosed(object sender, System.EventArgs e)
        {
            using (TimedLock.Lock(_syncRoot))
            {
                var id = Guid.Empty;
                foreach (var kvp in _forms)
                {
                    if (kvp.Value == sender)
                    {
                        id = kvp.Key;
                        break;
                    }
                }
                // If the sender is not in the map, id stays empty and the handler does nothing.
                if (id != Guid.Empty)
                {
                    _forms[id].Dispose();
                    _forms.Remove(id);
                }
            }
        }
    }
}
