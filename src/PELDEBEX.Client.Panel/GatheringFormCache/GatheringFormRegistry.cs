/*
 * Tracks open new-gathering forms by roster id, so each roster has at most one tracked form, and a
 * repeat request recenters and raises the existing one. All dictionary access takes the one static
 * lock object. Forms for an empty roster id are shown but not tracked. Closing a tracked form
 * disposes it and removes its entry.
 */
namespace GatheringFormCache
{
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;
  using PELDEBEX.Client.Access.Proxy;
  using PELDEBEX.Client.Framework.Gathering.EventArgs;
  using PELDEBEX.Client.Global;
  using PELDEBEX.Client.Panel;
  using PELDEBEX.Library.FormLibrary;
  using PELDEBEX.Utils.Common;

  internal class GatheringFormRegistry
  {
    private static readonly IDictionary<Guid, Form> OpenForms;
    private static readonly object SyncRoot;

    private static IClientImpl Server
    {
      get
      {
        return ServerProvider.Server;
      }
    }

    public static void OpenGatheringForm(ComposeNewGatheringArgs args, bool modal)
    {
      using (TimedLock timedLock = TimedLock.Lock(SyncRoot))
      {
        // A hit returns without calling LoadCreateGathering, so the new args are not applied to
        // the existing form.
        if (OpenForms.ContainsKey(args.RosterId))
        {
          FrmNewGathering existingForm = (FrmNewGathering)OpenForms[args.RosterId];
          Common.CenterFormStartPosition(existingForm, Global.FrmMain);
          existingForm.BringToFront();
          return;
        }

        FrmNewGathering form = new FrmNewGathering();
        form.LoadCreateGathering(args);
        // Guid.Empty means no roster. Such forms are not stored, so several can be open at once
        // and CloseAllForms does not reach them.
        if (args.RosterId != Guid.Empty)
        {
          OpenForms[args.RosterId] = form;
          form.Closed += new EventHandler(OnFormClosed);
        }

        Common.CenterFormStartPosition(form, Global.FrmMain);

        // A modal form returns here only after it closes.
        if (modal)
        {
          form.ShowDialog(args.Owner);
          return;
        }

        form.Show(args.Owner);
      }
    }

    public static void CloseAllForms()
    {
      using (TimedLock timedLock = TimedLock.Lock(SyncRoot))
      {
        // The loop runs over a copy because each Close raises Closed, whose handler removes the
        // entry from OpenForms. Clear then drops anything left.
        foreach (Form form in new List<Form>(OpenForms.Values))
        {
          form.Close();
        }

        OpenForms.Clear();
      }
    }

    private static void OnFormClosed(object sender, EventArgs e)
    {
      using (TimedLock timedLock = TimedLock.Lock(SyncRoot))
      {
        Guid rosterId = Guid.Empty;
        // The handler receives only the form, so the key is found by reference. A form that is not
        // found leaves rosterId empty, and nothing happens.
        foreach (KeyValuePair<Guid, Form> entry in OpenForms)
        {
          if (entry.Value == sender)
          {
            rosterId = entry.Key;
            break;
          }
        }

        if (rosterId != Guid.Empty)
        {
          OpenForms[rosterId].Dispose();
          OpenForms.Remove(rosterId);
        }
      }
    }

    static GatheringFormRegistry()
    {
      OpenForms = new Dictionary<Guid, Form>();
      SyncRoot = new object();
    }
  }
}
