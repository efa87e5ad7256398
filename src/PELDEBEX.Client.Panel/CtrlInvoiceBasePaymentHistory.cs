/*
 * Shows an invoice's payments in an editable grid where the user can add rows, pick a payment
 * method and delete rows. Bind wraps the entity's Payments list in a BindingList and makes it the
 * grid's data source. That list is null until Bind runs, so the handlers that read it depend on
 * Bind having been called first. New rows default to today's date and the unpaid remainder of the
 * invoice total. Every edit raises PropertyChanged with "ViewModel". The payment-method column is
 * unbound and shows the method's name, and the value column is formatted in the invoice's
 * currency.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    public partial class CtrlInvoiceBasePaymentHistory : CtrlInvoiceBasePaymentHistoryBase
    {
        /// <summary>
        /// Copied from the entity's Total in Bind, and used to work out the remaining balance.
        /// </summary>
        public decimal TotalPrice;

        /// <summary>
        /// Wraps the entity's Payments list, so adding and removing rows here changes that list.
        /// </summary>
        BindingList<InvoicePayment> m_paymentList;
		private InvoiceBase m_invoiceBase;

        public CtrlInvoiceBasePaymentHistory()
        {
            // Controls must exist before ConstructUI and ConstructUILogic touch them and hook
            // their events.
            InitializeComponent();
			ConstructUI();
			ConstructBindingLogic();
			ConstructUILogic();
        }

		private void ConstructUI()
		{
            SuspendLayout();
			// Saved grid layouts leave out data-related settings.
			m_gridView.OptionsLayout.StoreDataSettings = false;
			ChangeUILanguage();
			ResumeLayout();
			PerformLayout();
		}

        private void ConstructBindingLogic()
        {
        }

		private void ConstructUILogic()
		{
			m_gridView.CellValueChanging += GridView_CellValueChanging;
			m_cbeRepositoryItemPaymentMethod.SelectedIndexChanged += RepositoryItemPaymentMethodComboBox_SelectedIndexChanged;
			m_cbeRepositoryItemPaymentMethod.QueryCloseUp += RepositoryItemPaymentMethodComboBox_QueryCloseUp;
			m_cbeRepositoryItemPaymentMethod.QueryPopUp += RepositoryItemPaymentMethodComboBox_QueryPopUp;
			m_gridView.CustomUnboundColumnData += GridView_CustomUnboundColumnData;
			m_gridView.CustomColumnDisplayText += GridView_CustomColumnDisplayText;
			m_rbiDelete.Click += RepositoryItemButton_Delete_Click;
		}

		public override void Bind(InvoiceBaseViewModel viewModel)
        {
			m_invoiceBase = viewModel.Entity;
			m_paymentList = new BindingList<InvoicePayment>(viewModel.Entity.Payments);
            // The handler is attached before AllowNew is set, so rows added from the grid's
            // new-item row are payments built by PaymentList_AddingNew.
            m_paymentList.AddingNew += PaymentList_AddingNew;
			m_paymentList.AllowNew = true;
			m_gridControl.DataSource = m_paymentList;

            TotalPrice = viewModel.Entity.Total;

            // Clearing first keeps a repeated Bind from duplicating the methods; if the global
            // list is null, the combo stays empty.
            m_cbeRepositoryItemPaymentMethod.Items.Clear();
            if(InvoiceGlobal.InvoicePaymentMethods != null)
            {
                m_cbeRepositoryItemPaymentMethod.Items.AddRange(InvoiceGlobal.InvoicePaymentMethods.ToList());
            }
        }

		protected override void OnLanguageChanged()
		{
			base.OnLanguageChanged();
			m_gcPaymentMethod.Caption = LanguageService.GetString("PaymentMethod");
			m_gcAmount.Caption = LanguageService.GetString("Comment");
			m_gcValue.Caption = LanguageService.GetString("Amount");
			m_gcDate.Caption = LanguageService.GetString("Date");
		}

        private void PaymentList_AddingNew(object sender, AddingNewEventArgs e)
        {
			var newPayment = new InvoicePayment();
            // On an empty list the sum is 0, so the new row gets the full total. With a total of
            // 100 and payments of 30 and 20, the new amount is 50. If the payments exceed the
            // total, the new amount is negative.
            var paidTotal = m_paymentList.Sum(payment => payment.Amount);

			newPayment.Date = DateTime.Today;
            newPayment.Amount = TotalPrice - paidTotal;
            e.NewObject = newPayment;
			OnPropertyChanged("ViewModel");
		}

        private void GridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
			OnPropertyChanged("ViewModel");
		}

		private void RepositoryItemPaymentMethodComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_gridView.FocusedRowHandle == -1)
				return;

			var comboBox = sender as ComboBoxEdit;
			var paymentMethod = comboBox?.SelectedItem as InvoicePaymentMethod;

			if (paymentMethod == null)
			{
				return;
			}

			var paymentRow = m_gridView.GetFocusedRow() as InvoicePayment;

			if (paymentRow == null)
			{
				return;
			}
			
			// The unbound column's data handler only supplies values, so the chosen method is
			// written to the row here.
			paymentRow.PaymentMethod = paymentMethod;

			OnPropertyChanged("ViewModel");
		}

		private void RepositoryItemPaymentMethodComboBox_QueryCloseUp(object sender, CancelEventArgs e)
		{
			if (m_gridView.GetFocusedRow() as InvoicePayment == null)
			{
				return;
			}

			// The handle is read before CloseEditor so the same row can be refreshed, which
			// repaints the method name.
			var rowHandle = m_gridView.FocusedRowHandle;
			m_gridView.CloseEditor();

			m_gridView.RefreshRow(rowHandle);
		}

		private void RepositoryItemPaymentMethodComboBox_QueryPopUp(object sender, CancelEventArgs e)
		{
            var paidTotal = m_paymentList.Sum(payment => payment.Amount);

			// The popup is blocked only when nothing remains to pay and the focused row is not a
			// payment, as on the new-item row.
			if (TotalPrice - paidTotal <= 0 && m_gridView.GetFocusedRow() as InvoicePayment == null)
			{
				e.Cancel = true;
			}
		}

		private void GridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			if (e.Column == m_gcPaymentMethod && e.IsGetData)
			{
				var payment = e.Row as InvoicePayment;
				// A row with no method leaves the cell empty.
				if (payment?.PaymentMethod == null)
				{
					return;
				}
				e.Value = payment.PaymentMethod.Name;
			}
		}

		private void GridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			if (e.Column == m_gcValue && e.Value != null)
            {
                // Uses the bound invoice's currency, display currency and exchange rate, so Bind
                // must have run.
                e.DisplayText = InvoiceUtil.GetCurrencyString(m_invoiceBase.Currency, (decimal)e.Value, m_invoiceBase.DisplayCurrency, m_invoiceBase.ExchangeRate);
            }
		}

		private void RepositoryItemButton_Delete_Click(object sender, EventArgs e)
		{
			var focusedRowHandle = m_gridView.FocusedRowHandle;
			if (focusedRowHandle == -1)
				return;

			// View handles follow the sort order, so the handle is mapped to the list index. A
			// negative index means there is no list item to remove.
			var dataSourceIndex = m_gridView.ViewRowHandleToDataSourceIndex(focusedRowHandle);
			if (dataSourceIndex < 0)
				return;

			m_paymentList.RemoveAt(dataSourceIndex);
			OnPropertyChanged("ViewModel");
		}

        public IList<InvoicePayment> GetPayments()
        {
            // Returns the live list, not a copy. It is null before Bind.
            return m_paymentList;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
