/*
 * Lets a test drive a modal dialog from inside its own message loop: Drive starts a WinForms timer
 * and then makes the blocking show call, and a tick runs the test's action on the first visible
 * form of the wanted type. All, Named and Click find controls by type or name anywhere under a
 * root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PELDEBEX.Client.Framework.Tests
{
    /// <summary>Drives a modal dialog: once a visible form of type TForm is open, acts on it as a user would.</summary>
    internal static class Ui
    {
        public static TResult Drive<TForm, TResult>(Func<TResult> show, Action<TForm> act) where TForm : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                // The timer stops before act runs, so an act that opens another modal dialog is
                // not entered again by later ticks.
                timer.Stop();
                act(form);
            };
            timer.Start();
            try { return show(); }
            finally { timer.Dispose(); }
        }

        public static IEnumerable<T> All<T>(Control root) where T : Control =>
            root.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(All<T>(c)));

        public static T Named<T>(Control root, string name) where T : Control => All<T>(root).First(c => c.Name == name);

        public static void Click(Control root, string buttonName) => Named<Button>(root, buttonName).PerformClick();
    }
}
