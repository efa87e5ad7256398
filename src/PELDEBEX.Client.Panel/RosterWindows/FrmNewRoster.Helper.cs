/*
 * Keeps at most one new-roster window per non-empty roster id in a static map guarded by one lock.
 * A repeat request recenters and raises the open window; each tracked window's Closed handler
 * disposes it and drops its entry, and close-all closes every tracked window before clearing the
 * map.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PELDEBEX.Client.Framework.Roster.EventArgs;
using PELDEBEX.Client.Panel;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Utils.Common;

namespace RosterWindows;

internal class RosterWindowManager
{
	private static readonly IDictionary<Guid, Form> OpenedForms = new Dictionary<Guid, Form>();
	private static readonly object Lock = new();

	public static void ShowNewRoster(ComposeNewRosterArgs e, bool boShowModal)
	{
		using (TimedLock.Lock(Lock))
		{
			if (OpenedForms.ContainsKey(e.RosterId))
			{
				var open = (FrmNewRoster)OpenedForms[e.RosterId];
				Common.CenterFormStartPosition(open, PELDEBEX.Client.Global.Global.FrmMain);
				open.BringToFront();
				return;
			}

			var frm = new FrmNewRoster();

			frm.LoadCreateRoster(e);

			// Empty ids are never tracked, so each such request opens a fresh window that
			// duplicate checks and close-all never reach.
			if (e.RosterId != Guid.Empty)
			{
				OpenedForms[e.RosterId] = frm;
				frm.Closed += HandleFrmClosed;
			}
			
			Common.CenterFormStartPosition(frm, PELDEBEX.Client.Global.Global.FrmMain);


			if (boShowModal)
			{
				frm.ShowDialog();
			}
			else
			{
				frm.Show();
			}
		}
	}

	public static void CloseAllRosterForms()
	{
		using (TimedLock.Lock(Lock))
		{
			// Iterates over a copy because closing a form can run the Closed handler, which
			// removes entries from the map.
			foreach (var form in new List<Form>(OpenedForms.Values))
			{
				form.Close();
			}

			OpenedForms.Clear();
		}
	}

	private static void HandleFrmClosed(object sender, EventArgs e)
	{
		using (TimedLock.Lock(Lock))
		{
			var rosterId = Guid.Empty;
			foreach (var kvp in OpenedForms)
			{
				if (kvp.Value != sender) continue;
				rosterId = kvp.Key;
				break;
			}

			// A sender not found in the map leaves it unchanged.
			if (rosterId == Guid.Empty) return;

			OpenedForms[rosterId].Dispose();
			OpenedForms.Remove(rosterId);
		}
	}
}
