/*
 * Keeps at most one add-member window per roster id, so a second request for the same roster
 * re-centres the open window instead of creating another. All access to the shared static map goes
 * through one lock. A tracked form's Closed event removes and disposes its entry, and CloseAll
 * closes every tracked window. Windows opened with an empty roster id are shown but never tracked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PELDEBEX.Client.Framework.Roster.EventArgs;
using PELDEBEX.Client.Panel;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Utils.Common;

namespace AddRosterWindows
{
	/// <summary>
	/// Use to control show FrmAddRosterMember
	/// </summary>
	internal class AddRosterWindowManager
	{
		private static readonly IDictionary<Guid, Form> Dictionary;

		private static readonly object Lock = new object();

		static AddRosterWindowManager()
		{
			Dictionary = new Dictionary<Guid, Form>();
		}

		/// <summary>
		/// Show AddRosterMember
		/// </summary>
		public static void ShowAddRosterMember(AddRosterMemberArgs rosterArgs, bool isModel)
		{
			using (TimedLock lockName = TimedLock.Lock(Lock))
			{
				// An already open window is only re-centred over the main form; the passed args
				// are not loaded into it again.
				if (Dictionary.ContainsKey(rosterArgs.RosterId))
				{
					var theForm = (FrmAddRosterMember)Dictionary[rosterArgs.RosterId];
					Common.CenterFormStartPosition(theForm, PELDEBEX.Client.Global.Global.FrmMain);
					return;
				}

				var frmAdd = new FrmAddRosterMember();
				frmAdd.LoadAddRoster(rosterArgs);

				if (rosterArgs.RosterId != Guid.Empty)
				{
					Dictionary[rosterArgs.RosterId] = frmAdd;
					frmAdd.Closed += OnFormClosed;
				}

				Common.CenterFormStartPosition(frmAdd, PELDEBEX.Client.Global.Global.FrmMain);

				if (isModel)
				{
					frmAdd.ShowDialog();
				}
				else
				{
					frmAdd.Show();
				}
			}
		}

		/// <summary>
		/// Handles when the form is closed
		/// </summary>
		private static void OnFormClosed(object sender, EventArgs e)
		{
			using (TimedLock.Lock(Lock))
			{
				// Find the form where the Roster ID
				var foundRosterId = Guid.Empty;
				foreach (var kvp in Dictionary)
				{
					// The entry is found by reference to the form that raised the event;
					// Guid.Empty can mark "not found" because empty ids are never stored.
					if (kvp.Value != sender)
					{
						continue;
					}

					foundRosterId = kvp.Key;
					break;
				}

				// Remove the form from the registered forms
				if (foundRosterId != Guid.Empty)
				{
					Dictionary[foundRosterId].Dispose();
					Dictionary.Remove(foundRosterId);
				}
			}
		}

		/// <summary>
		/// Close every opened Add Roster Member
		/// </summary>
		public static void CloseAll()
		{
			using (TimedLock.Lock(Lock))
			{
				// The values are copied first because each Close raises Closed, whose handler
				// removes the entry and would otherwise change the map during the loop.
				foreach (var form in new List<Form>(Dictionary.Values))
				{
					form.Close();
				}
				Dictionary.Clear();
			}
		}
	}
}
