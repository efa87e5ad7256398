using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using PELDEBEX.ServerCluster.Server.Tests;

namespace PELDEBEX.Client.Tests
{
    /// <summary>The client tests' start: the client (its Program.Main) against the server host, signed in and driven from
    /// timers on its own thread, as a person drives it.</summary>
    public abstract class ClientRun
    {
        protected readonly ServerFixture server;

        protected ClientRun(ServerFixture server)
        {
            this.server = server;
        }

        protected static IEnumerable<Control> Descendants(Control root) => root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        protected static T Named<T>(Control root, string name) where T : Control => Descendants(root).OfType<T>().First(c => c.Name == name);

        /// <summary>Clicks the tool bar item with the mouse at its point on the screen: the mouse moves there, is pressed and let
        /// go on the control that its window shows at that point (the item's strip, unless the strip hides the item there).</summary>
        protected static void ClickWithMouse(ToolStripItem item)
        {
            var point = item.Owner.PointToScreen(new Point(item.Bounds.X + item.Bounds.Width / 2, item.Bounds.Y + item.Bounds.Height / 2));
            var shown = ShownAt(item.Owner, point);
            var at = shown.PointToClient(point);
            foreach (var press in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(press, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(shown, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
        }

        /// <summary>The control that the window of this control shows at the point on the screen (the innermost one there).</summary>
        protected static Control ShownAt(Control control, Point point)
        {
            var shown = control.TopLevelControl;
            for (Control child; (child = shown.GetChildAtPoint(shown.PointToClient(point), GetChildAtPointSkip.Invisible)) != null;) shown = child;
            return shown;
        }

        /// <summary>A box that the client shows: its message boxes, the error window of its exception handler, a plain
        /// MessageBox.</summary>
        private static bool IsBox(Form form) =>
            form is DevExpress.XtraEditors.XtraMessageBoxForm || form is Library.FormLibrary.frmError || form.GetType().DeclaringType == typeof(MessageBox);

        /// <summary>A box's message (a plain MessageBox draws its own), else its caption and texts.</summary>
        private static string Noted(Form box) => box is DevExpress.XtraEditors.XtraMessageBoxForm
            ? Descendants(box).OfType<Label>().First().Text
            : string.Join(" ", new[] { box.Text, box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) as string }
                .Concat(Descendants(box).Select(c => c.Text)).Where(t => !string.IsNullOrEmpty(t)).Distinct());

        /// <summary>
        /// Starts the client, signs the user in (or lets signIn answer the sign-in window) and, once the main window shows,
        /// runs the step from the client's loop on each tick until it answers true, throws (handed on once the client has
        /// ended) or the seconds have passed. A box that shows meanwhile is noted in boxes and answered with the first of
        /// the answers that it offers, else closed; the step waits while one is open. Then every window of the client is
        /// closed, modal ones first and the main window last (a question is answered No), and, should the loop still run,
        /// it is told to quit: under Mono a main window closed inside a modal loop never ends it. The boxes are handed back.
        /// </summary>
        protected List<string> Run(string user, Func<FrmMain, bool> step, int seconds = 60, DialogResult[] answers = null, Action<FrmLogin> signIn = null, List<string> boxes = null)
        {
            boxes ??= new List<string>();
            var answered = new HashSet<Form>();
            Exception failure = null;
            var ending = false;
            var stepping = false;
            var endingTicks = 0;
            var watch = Stopwatch.StartNew();
            // Two timers: under Mono a timer does not tick again inside its own tick, so while a step waits on a modal
            // window the closer still answers it and ends the run.
            var closer = new Timer { Interval = 200 };
            var driver = new Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                var forms = Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired && !f.IsDisposed).ToList();
                foreach (var box in forms.Where(IsBox))
                {
                    MethodInvoker action = box.Close;
                    if (answered.Add(box))
                    {
                        boxes.Add(Noted(box));
                        var answer = Descendants(box).OfType<Button>().FirstOrDefault(b => (ending ? new[] { DialogResult.No } : answers)?.Contains(b.DialogResult) == true);
                        if (answer != null) action = answer.PerformClick;
                    }
                    else if (!box.Visible) continue;
                    Post(box, action);
                }
                if (!ending && watch.Elapsed < TimeSpan.FromSeconds(seconds)) return;
                ending = true;
                // Modal windows first, then the others, the main window last (alone, it ends the loop as a person's close does).
                var modal = forms.Where(f => f.Modal && !IsBox(f)).Reverse().ToList();
                var others = forms.Where(f => !(f is FrmMain)).ToList();
                (modal.Count > 0 ? modal : others.Count > 0 ? others : forms).ForEach(f => Post(f, f.Close));
                // Once no window is left (or a window has not closed for five seconds) the loop is told to quit, each second.
                if (forms.Count == 0 && endingTicks % 5 == 0)
                    Application.ExitThread();
                else if (endingTicks > 25 && endingTicks % 5 == 0)
                    Post(forms[0], Application.ExitThread);
                endingTicks++;
            };
            driver.Tick += (s, e) =>
            {
                if (ending || Application.OpenForms.Cast<Form>().Any(f => !f.InvokeRequired && f.Visible && IsBox(f))) return;
                if (Application.OpenForms.OfType<FrmLogin>().FirstOrDefault(f => f.Visible) is FrmLogin login)
                {
                    (signIn ?? (l => SignIn(l, user, "pw")))(login);
                    return;
                }
                var main = Application.OpenForms.OfType<FrmMain>().FirstOrDefault(f => f.Visible);
                if (main == null || stepping) return;
                // The step runs from the client's loop, as a click does: a modal window that it opens then runs its own loop
                // there (under Mono one opened inside a timer's tick does not end when closed).
                stepping = true;
                main.BeginInvoke(new MethodInvoker(() =>
                {
                    try
                    {
                        ending = ending || step(main);
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                        ending = true;
                    }
                    stepping = false;
                }));
            };
            CloseEarlierWindows();
            closer.Start();
            driver.Start();
            Program.Main(new[] { "--Server", server.Client.BaseAddress.ToString() });
            driver.Dispose();
            closer.Dispose();
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
            return boxes;
        }

        /// <summary>Closes, each on its own thread, the windows that an earlier client left open on a thread of their own (the
        /// background manager's progress window, FormLibrary's AsyncProgress, shown as that client closed) and waits (ten seconds at
        /// most) until they are gone: with a second thread using X11, the next client hung once its main window showed.</summary>
        protected static void CloseEarlierWindows()
        {
            var waited = Stopwatch.StartNew();
            for (List<Form> earlier; (earlier = Application.OpenForms.Cast<Form>().Where(f => f.InvokeRequired).ToList()).Count > 0 && waited.Elapsed < TimeSpan.FromSeconds(10);)
            {
                earlier.ForEach(f => Post(f, f.Close));
                System.Threading.Thread.Sleep(200);
            }
        }

        /// <summary>Posts the action to the window's loop (a window that it opens then runs its own loop there, where the
        /// closer still ticks), unless the window is gone by then.</summary>
        private static void Post(Form form, MethodInvoker action)
        {
            if (form.IsHandleCreated) form.BeginInvoke(new MethodInvoker(() => { if (!form.IsDisposed) action(); }));
        }

        /// <summary>Types the user and password into the sign-in window and clicks OK.</summary>
        protected static void SignIn(FrmLogin login, string user, string password)
        {
            Named<TextBox>(login, "txtUser").Text = user;
            Named<TextBox>(login, "txtPassword").Text = password;
            Named<Button>(login, "btnOK").PerformClick();
        }
    }
}
