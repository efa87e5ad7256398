using System;
using System.Collections.Generic;
using System.Linq;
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
    /// and a payment, and opened in the invoice form (totals, payments).</summary>
    [Collection("Server")]
    public class InvoiceScreenTests
    {
        private readonly ServerFixture server;

        public InvoiceScreenTests(ServerFixture server)
        {
            this.server = server;
        }

        private static T Named<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).First();

        private static void Until(Func<bool> done)
        {
            for (var end = DateTime.Now.AddSeconds(30); !done() && DateTime.Now < end;)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        [Fact]
        public void AnInvoiceAndAnEstimateWithAProductAndAPaymentShowTheirTotalsInTheInvoiceForm()
        {
            var user = "invoice" + Guid.NewGuid().ToString("N").Substring(0, 8);
            server.Login(user);
            var term = server.Host.Context.GetObject<IInvoiceTermDao>("InvoiceTermDao").Save(new InvoiceTerm { Name = user, DueDay = 30 });
            var currency = server.Host.Context.GetObject<ICurrencyDao>("CurrencyDao").Save(new Currency { CurrencyName = user, Code = "CAD", Symbol = "$", IsShow = true });
            var totals = new Dictionary<InvoiceType, string>();
            var payments = 0;
            var dialogs = new List<string>();
            var closer = new Timer { Interval = 300 };
            closer.Tick += (s, e) =>
            {
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !(f is FrmLogin)).ToList())
                {
                    dialogs.Add(string.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text)));
                    dialog.Close();
                }
            };
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var signIn = Application.OpenForms.OfType<FrmLogin>().FirstOrDefault(f => f.Visible);
                if (signIn != null)
                {
                    Named<TextBox>(signIn, "txtUser").Text = user;
                    Named<TextBox>(signIn, "txtPassword").Text = "pw";
                    Named<Button>(signIn, "btnOK").PerformClick();
                    return;
                }
                var main = Application.OpenForms.OfType<FrmMain>().FirstOrDefault(f => f.Visible);
                if (main == null) return;
                timer.Stop();
                var step = "start";
                try
                {
                    var db = ServerProvider.Server;
                    var product = db.InvoiceProductDB.Save(new InvoiceProduct { Name = "Desk " + user, UnitPrice = 50m });
                    foreach (InvoiceBase document in new InvoiceBase[] { new Invoice(), new Estimate() })
                    {
                        document.InvoiceNumber = db.InvoiceNumberDB.GetNewInvoiceNumber(document.Type) + user;
                        document.Date = DateTime.Today;
                        document.DueDate = DateTime.Today.AddDays(term.DueDay);
                        document.Term = term;
                        document.Currency = document.DisplayCurrency = currency;
                        document.ExchangeRate = 1;
                        document.FirstName = "Ann";
                        document.Status = InvoiceGlobal.InvoiceStatuses.Single(status => status.IsDefault && status.Type == document.Type);
                        document.Items.Add(new InvoiceItem { Name = product.Name, UnitPrice = product.UnitPrice, Quantity = 2 });
                        document.SubTotal = document.Total = 100m;
                        document.Payments.Add(new InvoicePayment { Date = DateTime.Today, Amount = 40m });
                        step = "save " + document.Type;
                        var saved = db.InvoiceBaseDB.SaveOrUpdate(document);
                        step = "edit";

                        Actions.PerformAction("Accounting.Modules.Editor", Actions.Edit, this, new IdEventArgs(saved.Id));
                        var form = Application.OpenForms.OfType<FrmInvoiceBase>().Last();
                        totals[saved.Type] = Named<Control>(form, "_txtTotal").Text;
                        payments += ((System.Collections.ICollection)Named<DevExpress.XtraGrid.GridControl>(Named<CtrlInvoiceBasePaymentHistory>(form, "m_ctrlPaymentHistory"), "m_gridControl").DataSource).Count;
                        form.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    dialogs.Add(step + ": " + ex);
                }
                finally
                {
                    main.Close();
                }
            };
            closer.Start();
            timer.Start();

            Program.Main(new[] { "--Server", server.Client.BaseAddress.ToString() });
            timer.Dispose();
            closer.Dispose();

            Assert.True(dialogs.Count == 0, string.Join("\n", dialogs));
            Assert.Equal("$100.00", totals[InvoiceType.Invoice]);
            Assert.Equal("$100.00", totals[InvoiceType.Estimate]);
            Assert.Equal(2, payments);
        }
    }
}
