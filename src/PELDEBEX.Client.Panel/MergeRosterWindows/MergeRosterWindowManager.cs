/*
 * Tracks merge and duplicate windows in one static map keyed by roster id and guarded by one lock,
 * so at most one window of either kind is open per roster, and a repeat request re-centres the
 * open window. A tracked form removes and disposes its own entry through its Closed event.
 * CloseAll closes all tracked forms, and a form for an empty roster id is shown without being
 * tracked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PELDEBEX.Client.Framework.Roster;
using PELDEBEX.Client.Panel;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Utils.Common;

namespace MergeRosterWindows
{
	/// <summary>
	/// Use to control show FrmMergeRoster and FrmDuplicateRoster
	/// </summary>
	internal class MergeRosterWindowManager
	{
		private static readonly IDictionary<Guid, Form> Dictionary;

		private static readonly object Lock = new object();

		static MergeRosterWindowManager()
		{
			Dictionary = new Dictionary<Guid, Form>();
		}

		/// <summary>
		/// Show MergeRoster
		/// </summary>
		public static void ShowMergeRoster(MergeRosterArgs rosterArgs, bool isModel)
		{
			using (TimedLock lockName = TimedLock.Lock(Lock))
			{
				// Both show methods share this map, so an open merge window for a roster also
				// stops a duplicate window for that roster from opening, and the other way round.
				if (Dictionary.ContainsKey(rosterArgs.RosterId))
				{
					// There is no cast here, so whichever kind of form is open is the one
					// re-centred.
					var theForm = Dictionary[rosterArgs.RosterId];
					Common.CenterFormStartPosition(theForm, PELDEBEX.Client.Global.Global.FrmMain);
					return;
				}

				var frmMerge = new FrmMergeRoster();
				frmMerge.LoadMergeRoster(rosterArgs);

				if (rosterArgs.RosterId != Guid.Empty)
				{
					Dictionary[rosterArgs.RosterId] = frmMerge;
					frmMerge.Closed += OnFormClosed;
				}

				Common.CenterFormStartPosition(frmMerge, PELDEBEX.Client.Global.Global.FrmMain);

				if (isModel)
				{
					frmMerge.ShowDialog();
					// Once the dialog returns, the form is disposed here; for a form with an empty
					// roster id this is its only disposal, because such forms are never in the
					// map.
					frmMerge.Dispose();
				}
				else
				{
					frmMerge.Show();
				}
			}
		}

		/// <summary>
		/// Show DuplicateRoster
		/// </summary>
		public static void ShowDuplicateRoster(MergeRosterArgs rosterArgs, bool isModel)
		{
			using (TimedLock lockName = TimedLock.Lock(Lock))
			{
				if (Dictionary.ContainsKey(rosterArgs.RosterId))
				{
					var theForm = Dictionary[rosterArgs.RosterId];
					Common.CenterFormStartPosition(theForm, PELDEBEX.Client.Global.Global.FrmMain);
					return;
				}

				var frmMerge = new FrmDuplicateRoster();
				frmMerge.LoadMergeRoster(rosterArgs);

				if (rosterArgs.RosterId != Guid.Empty)
				{
					Dictionary[rosterArgs.RosterId] = frmMerge;
					frmMerge.Closed += OnFormClosed;
				}

				Common.CenterFormStartPosition(frmMerge, PELDEBEX.Client.Global.Global.FrmMain);

				if (isModel)
				{
					frmMerge.ShowDialog();
					frmMerge.Dispose();
				}
				else
				{
					frmMerge.Show();
				}
			}
		}

		/// <summary>
		/// Close every opened Merge Roster
		/// </summary>
		public static void CloseAll()
		{
			using (TimedLock.Lock(Lock))
			{
				// The values are copied first because Close leads to OnFormClosed, which removes
				// entries while the loop would still be reading the map.
				foreach (var form in new List<Form>(Dictionary.Values))
				{
					form.Close();
				}
				Dictionary.Clear();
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
					// The sender is found by reference; Guid.Empty marks "not found", which works
					// because empty ids are never stored.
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
	}
}
