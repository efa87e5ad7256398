/*
 * Drives the client's invoice form against the server host. Run signs a fresh user in and saves
 * the documents through the client's access objects on the first tick. On later ticks it focuses
 * each document's row in the invoice log, clicks Edit and, once the invoice form shows, hands that
 * form and its saved document to the matching step. Steps run in the order the documents were
 * given, and each form is disposed after its step. Each test checks the boxes the client showed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Panel;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Server.Tests;
using Xunit;

namespace PELDEBEX.Client.Tests
{
    /// <summary>Invoices and estimates from the client's start: made through the client's access objects with a product
    /// and a payment, and opened in the invoice form (totals, payments, the payment method check on saving).</summary>
    [Collection("Server")]
    public class InvoiceScreenTests : ClientRun
    {
        public InvoiceScreenTests(ServerFixture server) : base(server)
        {
        }

        /// <summary>
        /// Signs a new user in through the client's start and, once the main window shows, makes the documents, each with a
        /// product line (2 x 50) and a payment of 40, through the client's access objects, then opens each in the invoice
        /// form from the invoice log (its row focused, the log's Edit clicked) and hands the form on. The message boxes
        /// shown are handed back.
        /// </summary>
        private List<string> Run(Action<FrmInvoiceBase, InvoiceBase>[] steps, params InvoiceBase[] documents)
        {
            // A name unique to the run keeps this user's term, currency and invoice numbers apart
            // from those of other tests on the same server.
            var user = "invoice" + Guid.NewGuid().ToString("N").Substring(0, 8);
            server.Login(user);
            var term = server.Host.Context.GetObject<IInvoiceTermDao>("InvoiceTermDao").Save(new InvoiceTerm { Name = user, DueDay = 30 });
            var currency = server.Host.Context.GetObject<ICurrencyDao>("CurrencyDao").Save(new Currency { CurrencyName = user, Code = "CAD", Symbol = "$", IsShow = true });
            var saved = new List<InvoiceBase>();
            // Set from the posted Edit click until its form shows, so later ticks do not click
            // Edit again for the same row.
            var opening = false;
            return Run(user, main =>
            {
                var db = ServerProvider.Server;
                // The first tick with the main window saves the documents once; from then on saved
                // is the queue, in order, of documents still to open.
                if (saved.Count == 0)
                {
                    var product = db.InvoiceProductDB.Save(new InvoiceProduct { Name = "Desk", UnitPrice = 50m });
                    foreach (var document in documents)
                    {
                        // The server's next number for the type, with the user's name appended;
                        // the log's row is found again by this number.
                        document.InvoiceNumber = db.InvoiceNumberDB.GetNewInvoiceNumber(document.Type) + user;
                        document.Date = DateTime.Today;
                        document.DueDate = DateTime.Today.AddDays(term.DueDay);
                        document.Term = term;
                        document.Currency = document.DisplayCurrency = currency;
                        document.ExchangeRate = 1;
                        // Single throws unless the type has exactly one default status, and the
                        // run then hands that failure on.
                        document.Status = InvoiceGlobal.InvoiceStatuses.Single(status => status.IsDefault && status.Type == document.Type);
                        document.Items.Add(new InvoiceItem { Name = product.Name, UnitPrice = product.UnitPrice, Quantity = 2 });
                        // The totals are set by hand to match the one line, 2 x 50 = 100; the
                        // payment of 40 leaves 60 open.
                        document.SubTotal = document.Total = 100m;
                        document.Payments.Add(new InvoicePayment { Date = DateTime.Today, Amount = 40m });
                        saved.Add(db.InvoiceBaseDB.SaveOrUpdate(document));
                    }
                    // The log screen is chosen now so its grid can load while the next ticks look
                    // for the rows.
                    Named<ListBox>(main, "lstScreens").SelectedItem = "Accounting.Modules.LogPanel";
                    return false;
                }
                // Each opened document leaves saved, so this counts up from zero. With two steps
                // and two documents, the first form gets steps[0] and the second, with one left,
                // steps[1]. Steps and documents must therefore be as many.
                var next = steps.Length - saved.Count;
                if (Application.OpenForms.OfType<FrmInvoiceBase>().FirstOrDefault(f => f.Visible) is FrmInvoiceBase form)
                {
                    steps[next](form, saved[0]);
                    // Disposing the form ends its modal loop, so the next document can be opened;
                    // once saved is empty, true ends the run.
                    form.Dispose();
                    saved.RemoveAt(0);
                    opening = false;
                    return saved.Count == 0;
                }
                // The log may not list the document yet, so its row is looked for again on each
                // tick.
                var row = Descendants(main).OfType<DataGridView>().SelectMany(g => g.Rows.Cast<DataGridViewRow>()).FirstOrDefault(r => (r.DataBoundItem as InvoiceBaseListView)?.InvoiceNumber == saved[0].InvoiceNumber);
                if (opening || row == null) return false;
                row.DataGridView.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                // The click is posted to the main window's loop, not made inside the step, so the
                // modal invoice form runs its loop there and the next ticks still reach it.
                main.BeginInvoke(new MethodInvoker(Descendants(main).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Text == "MsgEdit").PerformClick));
                opening = true;
                return false;
            });
        }

        /// <summary>
        /// The payments that the form's payment history grid is bound to, before any saving.
        /// </summary>
        private static IList<InvoicePayment> Payments(Control form) =>
            (IList<InvoicePayment>)Named<DevExpress.XtraGrid.GridControl>(Named<CtrlInvoiceBasePaymentHistory>(form, "m_ctrlPaymentHistory"), "m_gridControl").DataSource;

        /// <summary>Opens the payments tab, clicks the first payment's method cell as the mouse does (pressed and let go)
        /// and picks the method in the in-place list that the click shows over the cell.</summary>
        private static void ChoosePaymentMethod(FrmInvoiceBase form, string method)
        {
            // Choosing the tab shows the grid first, so that the cell's rectangle below comes from
            // a grid on screen.
            Named<DevExpress.XtraTab.XtraTabControl>(form, "m_tabMain").SelectedTabPage = Named<DevExpress.XtraTab.XtraTabPage>(form, "m_tabPageLogHistory");
            var grid = Named<DevExpress.XtraGrid.GridControl>(Named<CtrlInvoiceBasePaymentHistory>(form, "m_ctrlPaymentHistory"), "m_gridControl").Controls.OfType<DataGridView>().Single();
            var cell = grid.GetCellDisplayRectangle(grid.Columns["PaymentMethod"].Index, 0, false);
            // A press two pixels inside the first row's method cell, as the mouse makes, lets the
            // grid show its in-place list over the cell.
            foreach (var press in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(DataGridView).GetMethod(press, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0) });
            var list = grid.Controls.OfType<DevExpress.XtraEditors.ComboBoxEdit>().Single(editor => editor.Visible).Controls.OfType<ComboBox>().Single();
            // FindStringExact gives -1 for a name not in the list, which leaves nothing chosen.
            list.SelectedIndex = list.FindStringExact(method);
        }

        /// <summary>The invoice log, chosen in the main window's list of screens once two invoices are made, lists them.</summary>
        [Fact]
        public void TheInvoiceLogListsTheUsersInvoices()
        {
            var numbers = new List<string>();
            IList<string> listed = null;
            Action<FrmInvoiceBase, InvoiceBase> made = (form, saved) => numbers.Add(saved.InvoiceNumber);
            Action<FrmInvoiceBase, InvoiceBase> log = (form, saved) =>
            {
                made(form, saved);
                var main = Application.OpenForms.OfType<FrmMain>().Single();
                Named<ListBox>(main, "lstScreens").SelectedItem = "Accounting.Modules.LogPanel";
                var grid = Named<DevExpress.XtraGrid.GridControl>(Named<System.Windows.Forms.Panel>(main, "contentArea"), "m_grdMain").Controls.OfType<DataGridView>().Single();
                // This step runs while the second form is open. The log behind it is chosen again
                // and polled up to 100 times, 100 ms apart, with the client's messages pumped
                // between, until both numbers show.
                for (var i = 0; i < 100 && (listed == null || listed.Count < 2); i++, System.Threading.Thread.Sleep(100), Application.DoEvents())
                    listed = grid.Rows.Cast<DataGridViewRow>().Select(r => (r.DataBoundItem as InvoiceBaseListView)?.InvoiceNumber).Where(numbers.Contains).ToList();
            };

            var messages = Run(new[] { made, log }, new Invoice(), new Invoice());

            Assert.True(messages.Count == 0, string.Join("\n", messages));
            // The filter on numbers drops other users' invoices, and sorting makes the order of
            // the rows not matter.
            Assert.Equal(numbers.OrderBy(n => n), listed.OrderBy(n => n));
        }

        [Fact]
        public void AnInvoiceAndAnEstimateWithAProductAndAPaymentShowTheirTotalsInTheInvoiceForm()
        {
            var shown = new List<string>();
            Action<FrmInvoiceBase, InvoiceBase> read = (form, saved) =>
            {
                // The payments tab's row shows the payment's date in its Date column and its amount in its Amount column.
                Named<DevExpress.XtraTab.XtraTabControl>(form, "m_tabMain").SelectedTabPage = Named<DevExpress.XtraTab.XtraTabPage>(form, "m_tabPageLogHistory");
                var payment = Named<DevExpress.XtraGrid.GridControl>(Named<CtrlInvoiceBasePaymentHistory>(form, "m_ctrlPaymentHistory"), "m_gridControl").Controls.OfType<DataGridView>().Single().Rows[0];
                object Cell(string header) => payment.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible && c.OwningColumn.HeaderText == header)?.FormattedValue;
                // One line per document: the form's shown totals, the bound payment's amount, the
                // saved balance, and the row's shown date and amount.
                shown.Add($"{saved.Type} {Named<Control>(form, "_txtSubTotal").Text} {Named<Control>(form, "_txtTotal").Text} {Payments(form).Single().Amount:0.00} {saved.Balance:0.00} {Cell("Date")} {Cell("Amount")}");
            };

            var messages = Run(new[] { read, read }, new Invoice(), new Estimate());

            Assert.True(messages.Count == 0, string.Join("\n", messages));
            Assert.Equal(new[] { $"Invoice $100.00 $100.00 40.00 60.00 {DateTime.Today} $40.00", $"Estimate $100.00 $100.00 40.00 60.00 {DateTime.Today} $40.00" }, shown);
        }

        [Fact]
        public void APaymentWithNoMethodIsNotSavedUntilItsMethodIsChosen()
        {
            // A fresh method name, so FindStringExact finds exactly this method.
            var method = server.Host.Context.GetObject<IInvoicePaymentMethodDao>("InvoicePaymentMethodDao").Save(new InvoicePaymentMethod { Name = "Cheque" + Guid.NewGuid().ToString("N") });
            var memos = new List<string>();
            Action<FrmInvoiceBase, InvoiceBase> edit = (form, saved) =>
            {
                Named<DevExpress.XtraTab.XtraTabControl>(form, "m_tabMain").SelectedTabPage = Named<DevExpress.XtraTab.XtraTabPage>(form, "m_tpgMemo");
                Named<DevExpress.XtraEditors.MemoEdit>(Named<CtrlInvoiceMemo>(form, "m_ctrlMemo"), "m_txtComment").EditValue = "Deliver by noon";
                // The payment has no method yet, so this Apply saves nothing. The memo read back
                // is still null, and the box the client shows is noted and closed by the run.
                Named<Button>(form, "m_btnApply").PerformClick();
                memos.Add(ServerProvider.Server.InvoiceBaseDB.Get(saved.Id).Memo);
                ChoosePaymentMethod(form, method.Name);
                // With the method chosen, the second Apply saves the invoice with its memo.
                Named<Button>(form, "m_btnApply").PerformClick();
                memos.Add(ServerProvider.Server.InvoiceBaseDB.Get(saved.Id).Memo);
            };

            var messages = Run(new[] { edit }, new Invoice());

            // Only the refusal of the first Apply shows a box.
            Assert.True(messages.Count == 1, string.Join("\n", messages));
            Assert.Contains("MSG_INVOICE_PAYMENT_METHOD_BLANK", messages[0]);
            Assert.Equal(new[] { null, "Deliver by noon" }, memos);
        }
    }
}
