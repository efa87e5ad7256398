/*
 * Shows invoices and estimates in a read-only grid, filters rows by the current show option, fills
 * doughnut charts from the rows on screen, and offers turning one selected estimate into an
 * invoice. The constructor runs the designer setup first, then sets icons and currency formats,
 * binds columns to field names, and only then attaches handlers. The InvoiceShowOption value is
 * the shared state: IsVisible filters rows by it, SetVisibleShowInvoiceOption sets menu checks and
 * chart visibility from it, and RefreshChart decides which charts to fill from it. Charts are
 * recomputed when top content is created, after updates, on grid filter changes and when the
 * option menu is clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using System.Linq;
using DevExpress.XtraCharts;

namespace PELDEBEX.Client.Panel
{
    public partial class CtrlInvoiceBaseBasePanel : CtrlInvoiceBaseBasePanelBase
    {
        /// <summary>
        /// First currency marked IsDefault, or null when the currency list is null or has no
        /// default; only used to build summary and legend formats.
        /// </summary>
        protected Currency m_defaultCurrency;
        /// <summary>
        /// Backing field for InvoiceShowOption; it is only read and written through that virtual
        /// property.
        /// </summary>
        private InvoiceShowOption m_invoiceShowOption;
        public CtrlInvoiceBaseBasePanel()
        {
            // Must come first, because every following step touches controls that
            // InitializeComponent creates.
            InitializeComponent();
            AfterInitializeComponents();
            SetCustomBinding();
            AddEvents();
        }
        /// <summary>
        /// Extend gridview and control initializations
        /// </summary>
        private void AfterInitializeComponents()
        {
            SuspendLayout();
            m_mnuCreatedByMe.Checked = CreatedByMe;
            m_mnuSharedToMe.Checked = SharedWithMe;
            // Runs with whatever InvoiceShowOption holds at construction, so the menu checks and
            // chart visibility start in step with it.
            SetVisibleShowInvoiceOption();
            m_mnuShowEstimate.ImageIndex = ControlIconList.Estimate;
            m_mnuShowInvoice.ImageIndex = ControlIconList.Invoice;
            m_mnuShowTop.ImageIndex = ControlIconList.Chart;
            m_mnuConvert.ImageIndex = ControlIconList.Invoice;
            // Stays disabled until SetButtons sees exactly one selected row whose focused row is
            // an estimate.
            m_mnuConvert.Enabled = false;
            m_defaultCurrency = PropertyGlobal.Currencies?.FirstOrDefault(m => m.IsDefault);
            if (m_defaultCurrency != null)
            {
                // Custom numeric format with three sections: positive, negative, zero. The symbol
                // appears only in the positive section, so with symbol "$" a value of 1234.5 shows
                // as "$1,234.5" and -1234.5 as "(1,234.5)".
                var sCurrencySymbol = "{0:" + m_defaultCurrency.Symbol + "#,#.#;(#,#.#); ''0}";
                gcgvTotal.SummaryItem.DisplayFormat = sCurrencySymbol;
                gvcEmptyBalance.SummaryItem.DisplayFormat = sCurrencySymbol;

                // Legend patterns use the "{V:...}" value placeholder instead of the "{0:...}"
                // wrapper, with the same symbol and sections.
                m_chartPayments.Series[0].LegendTextPattern = "{V:" + m_defaultCurrency.Symbol + "#,#.#;(#,#.#); ''0}";
                // Series[0] is the single series the designer attaches to each chart.
                m_chartEstimateTotal.Series[0].LegendTextPattern = "{V:" + m_defaultCurrency.Symbol + "#,#.#;(#,#.#); ''0}";
            }
            ResumeLayout();
            PerformLayout();
        }
        private void SetCustomBinding()
        {
            // These names must match the properties of the bound rows; the display-text handler
            // also reads a "Currency" field by name from the same source.
            gvcStatus.FieldName = "Status";
            gvcInvoiceNumber.FieldName = "InvoiceNumber";
            gvcDate.FieldName = "Date";
            gvcDueDate.FieldName = "DueDate";
            gvcFirstName.FieldName = "FirstName";
            gvcLastName.FieldName = "LastName";
            gvcCompanyName.FieldName = "CompanyName";
            gvcEmptyBalance.FieldName = "Balance";
            gcgvTotal.FieldName = "Total";

        }
        private void AddEvents()
        {
            m_grvMain.CustomColumnDisplayText += m_grvMain_CustomColumnDisplayText;
            m_grvMain.ColumnFilterChanged += m_grvMain_ColumnFilterChanged;
            // Rebuilds the Total footer format from the first row's currency whenever the bound
            // list changes.
            m_bdsListView.ListChanged += new ListChangedEventHandler(m_bdsListView_ListChanged);
            m_mnuConvert.ItemClick += m_mnu_ItemClick;
            m_mnuShowInvoice.ItemClick += m_mnuSortShow_ItemClick;
            m_mnuShowEstimate.ItemClick += m_mnuSortShow_ItemClick;
            m_mnuShowBothInvoice.ItemClick += m_mnuSortShow_ItemClick;
        }

        protected override IList<ItemType> AllowedDropTypes
        {
            get
            {
                // A new list is built on every read, so callers can't change the allowed set.
                return new List<ItemType>
						   {
								ItemType.Category,
								ItemType.Company,
								ItemType.Contact,
								ItemType.Image,
								ItemType.Channel,
								ItemType.SubScription,
								ItemType.Reseller
						   };
            }
        }
        protected virtual InvoiceShowOption InvoiceShowOption
        {
            get { return m_invoiceShowOption; }
            set { m_invoiceShowOption = value; }
        }
        protected override IEntityDB<InvoiceBase, InvoiceBaseListView> EntityDB
        {
            get { return ServerProvider.Server.InvoiceBaseDB; }
        }
        protected override string EntityName
        {
            get { return ItemName.Invoice; }
        }
        protected override string EntityNamePlural
        {
            get
            {
                return ItemName.InvoicePlural;
            }
        }
        protected override ItemType CurrentItemType
        {
            get
            {
                return ItemType.Invoice;
            }
        }
        /// <summary>
        /// Row passes only if the base filter accepts it and its Type matches the option:
        /// EstimateAndInvoice admits both types, InvoiceOnly only invoices, EstimateOnly only
        /// estimates. The &amp;&amp; pairs bind tighter than ||, so each type test applies only to
        /// its own option; any other option value gives false.
        /// </summary>
        protected override bool IsVisible(InvoiceBaseListView listView)
        {
            if (base.IsVisible(listView))
            {
                if (InvoiceShowOption == InvoiceShowOption.EstimateAndInvoice
                    || (InvoiceShowOption == InvoiceShowOption.InvoiceOnly) && listView.Type == InvoiceType.Invoice
                    || (InvoiceShowOption == InvoiceShowOption.EstimateOnly) && listView.Type == InvoiceType.Estimate)
                    return true;
            }
            return false;
        }
        protected override Image GetIcon(InvoiceBaseListView listView)
        {
            // A null row falls through to the invoice icon.
            if (listView != null && listView.Type == InvoiceType.Estimate)
                return ControlIconList.ImageList.Images[ControlIconList.Estimate];
            return ControlIconList.ImageList.Images[ControlIconList.Invoice];
        }
        protected override InvoiceBaseListViewModel CreateListViewModel(ListResponse<InvoiceBaseListView> listViews)
        {
            return new InvoiceBaseListViewModel(listViews);
        }
        protected override void Edit(InvoiceBaseListView listView)
        {
            // Nothing happens for a null row; otherwise the edit action is dispatched with the
            // row's Id.
            if (listView == null)
                return;

            Actions.PerformAction("Accounting.Modules.Editor", Actions.Edit,
                this, new IdEventArgs(listView.Id));
        }

        protected override void CreateTopContent()
        {
            RefreshChart();
        }
        protected override void OnUpdated()
        {
            RefreshChart();
        }
        /// <summary>
        /// Set add,edit,delete buttons status
        /// </summary>
        protected override void SetButtons()
        {
            // The base buttons are set first; the convert item is then decided on top of them.
            base.SetButtons();

            m_barManager.BeginUpdate();
            try
            {
                // Needs exactly one selected row, and then checks the focused row; zero or several
                // selected rows always disable convert.
                if (m_grvMain.SelectedRowsCount == 1)
                {
                    var rowId = GetRow(m_grvMain.FocusedRowHandle);
                    if (rowId != null && rowId.Type == InvoiceType.Estimate)
                    {
                        m_mnuConvert.Enabled = true;
                        // Returning here still runs the finally block, so EndUpdate always
                        // balances BeginUpdate.
                        return;
                    }
                }
                m_mnuConvert.Enabled = false;

            }
            finally
            {
                m_barManager.EndUpdate();
            }
        }

        #region private methods
        /// <summary>
        /// Refresh chart
        /// </summary>
        private void RefreshChart()
        {
            // Skipped while the top panel is hidden, which is always the case in Both mode, so
            // charts are only filled for a single-type view.
            if (!m_pnlTop.Visible)
                return;
            var invoices = new List<InvoiceBaseListView>();
            // Collects rows at handles 0 to RowCount-1, i.e. what the grid currently shows after
            // filtering, not the whole data source.
            for (int i = 0; i < m_grvMain.RowCount; i++)
            {
                invoices.Add((InvoiceBaseListView)m_grvMain.GetRow(i));
            }
            if (InvoiceShowOption == InvoiceShowOption.InvoiceOnly)
            {
                var total = invoices.Sum(m => m.Total);
                var balance = invoices.Sum(m => m.Balance);
                var financial = total - balance;
                // Point 0 gets the paid part and point 1 the outstanding part. Example: two
                // invoices with totals 600 and 400 and balances 100 and 200 give total 1000,
                // balance 300, financial 700, so point 0 is 700 and point 1 is 300; the third
                // point is left as set in the designer.
                m_chartPayments.Series[0].Points[0].Values[0] = (double)financial;
                m_chartPayments.Series[0].Points[1].Values[0] = (double)balance;
                m_chartPayments.RefreshData();
                var paidCount = invoices.Count(m => m.Status.Id == InvoiceConstants.InvoicePaidId);
                var unPaidCount = invoices.Count(m => m.Status.Id == InvoiceConstants.InvoiceUnPaidId);
                var partialCount = invoices.Count(m => m.Status.Id == InvoiceConstants.InvoicePartialId);
                var overdueCount = invoices.Count(m => m.Status.Id == InvoiceConstants.InvoiceOverdueId);
                // Counts go in the order paid, partial, unpaid, overdue to points 0 to 3; a status
                // id matching none of the four constants is counted nowhere.
                m_chartInvoiceStatus.Series[0].Points[0].Values[0] = paidCount;
                m_chartInvoiceStatus.Series[0].Points[1].Values[0] = partialCount;
                m_chartInvoiceStatus.Series[0].Points[2].Values[0] = unPaidCount;
                m_chartInvoiceStatus.Series[0].Points[3].Values[0] = overdueCount;
                m_chartInvoiceStatus.RefreshData();
            }
            else if (InvoiceShowOption == InvoiceShowOption.EstimateOnly)
            {

                // Only the two estimate status ids are counted; estimates with other status ids
                // are left out of both charts.
                var notOverdueCount = invoices.Count(m => m.Status.Id == InvoiceConstants.EstimateNotOverdueId);
                var overdueCount = invoices.Count(m => m.Status.Id == InvoiceConstants.EstimateOverdueId);
                m_chartEstimateStatus.Series[0].Points[0].Values[0] = notOverdueCount;
                m_chartEstimateStatus.Series[0].Points[1].Values[0] = overdueCount;
                m_chartEstimateStatus.RefreshData();

                // Same two status ids, this time summing Total per group for the value chart.
                var notOverdueTotal = invoices.Where(m => m.Status.Id == InvoiceConstants.EstimateNotOverdueId)
                    .Sum(m => m.Total);
                var overdueTotal = invoices.Where(m => m.Status.Id == InvoiceConstants.EstimateOverdueId)
                    .Sum(m => m.Total);
                m_chartEstimateTotal.Series[0].Points[0].Values[0] = (double)notOverdueTotal;
                m_chartEstimateTotal.Series[0].Points[1].Values[0] = (double)overdueTotal;
                m_chartEstimateTotal.RefreshData();
            }
        }
        /// <summary>
        /// Handled the case entity list change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_bdsListView_ListChanged(object sender, ListChangedEventArgs e)
        {
            // With an empty list the previous format is kept.
            if (m_bdsListView.List.Count > 0)
            {
                var listView = m_bdsListView.List[0] as InvoiceBaseListView;
                if (listView != null && gcgvTotal.Summary.Count > 0)
                {
                    // Only the Total footer follows the first row's currency; when that row has no
                    // currency the null-conditional yields null and the format has no symbol.
                    // Balance keeps the default-currency format.
                    gcgvTotal.Summary[0].DisplayFormat = "{0:" + listView.Currency?.Symbol + "#,#.#;(#,#.#); ''0}";
                }
            }

        }
        private void m_mnuSortShow_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only check items are handled; the three show items all route here.
            var item = e.Item as BarCheckItem;
            if (item == null)
                return;
            if (item == m_mnuShowInvoice)
                InvoiceShowOption = InvoiceShowOption.InvoiceOnly;
            else if (item == m_mnuShowEstimate)
                InvoiceShowOption = InvoiceShowOption.EstimateOnly;
            else if (item == m_mnuShowBothInvoice)
                InvoiceShowOption = InvoiceShowOption.EstimateAndInvoice;

            // The option is set before these calls so each sees the new value.
            // SetVisibleShowInvoiceOption must run before RefreshChart, because RefreshChart
            // returns early when the top panel is hidden.
            SaveFilterConfig();
            SetVisibleShowInvoiceOption();
            RefreshData();
            RefreshChart();
        }
        /// <summary>
        /// Set custom view for the the checked options
        /// </summary>
        private void SetVisibleShowInvoiceOption()
        {
            // If no item matches the option, the submenu ends with an empty caption and image
            // index -1.
            string caption = "";
            int icon = -1;

            // Exactly one of the three items is checked when the option equals one of the three
            // values.
            m_mnuShowInvoice.Checked = InvoiceShowOption == InvoiceShowOption.InvoiceOnly;
            m_mnuShowEstimate.Checked = InvoiceShowOption == InvoiceShowOption.EstimateOnly;
            m_mnuShowBothInvoice.Checked = InvoiceShowOption == InvoiceShowOption.EstimateAndInvoice;

            if (m_mnuShowInvoice.Checked)
            {
                caption = m_mnuShowInvoice.Caption;
                icon = m_mnuShowInvoice.ImageIndex;
                m_mnuShowTop.Visibility = BarItemVisibility.Always;
                m_mnuShowTop.Enabled = true;
                // In single-type modes the panel follows the Summary toggle's checked state, and
                // only the two charts for that type are shown.
                m_pnlTop.Visible = m_mnuShowTop.Checked;
                m_chartPayments.Visible = true;
                m_chartInvoiceStatus.Visible = true;
                m_chartEstimateStatus.Visible = false;
                m_chartEstimateTotal.Visible = false;
            }
            else if (m_mnuShowEstimate.Checked)
            {
                caption = m_mnuShowEstimate.Caption;
                icon = m_mnuShowEstimate.ImageIndex;
                m_mnuShowTop.Visibility = BarItemVisibility.Always;
                m_mnuShowTop.Enabled = true;
                m_pnlTop.Visible = m_mnuShowTop.Checked;
                m_chartPayments.Visible = false;
                m_chartInvoiceStatus.Visible = false;
                m_chartEstimateStatus.Visible = true;
                m_chartEstimateTotal.Visible = true;
            }
            else if (m_mnuShowBothInvoice.Checked)
            {
                caption = m_mnuShowBothInvoice.Caption;
                icon = m_mnuShowBothInvoice.ImageIndex;
                // Both mode hides the Summary toggle and the panel; chart visibilities are left as
                // they were.
                m_mnuShowTop.Visibility = BarItemVisibility.Never;
                m_mnuShowTop.Enabled = false;
                m_pnlTop.Visible = false;
            }
            m_mnuChkShowInvoiceOption.Caption = caption;
            m_mnuChkShowInvoiceOption.ImageIndex = icon;

        }
        /// <summary>
        /// Custom column display text
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_grvMain_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Per-row formatting uses each row's own currency, unlike the footer summaries, which
            // use one currency for all rows.
            if (e.Column == gcgvTotal || e.Column == gvcEmptyBalance)
            {
                // The currency is read from the list source row by field name, so it works even
                // though no column shows it; e.Value is cast to decimal, so the bound field must
                // hold a decimal.
                var total = (Currency)m_grvMain.GetListSourceRowCellValue(e.ListSourceRowIndex, "Currency");
                e.DisplayText = InvoiceUtil.GetCurrencyString(total, (decimal)e.Value);
            }
        }
        private void m_grvMain_ColumnFilterChanged(object sender, EventArgs e)
        {
            RefreshChart();
        }

        private void m_mnu_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Windows.Forms.Cursor current = System.Windows.Forms.Cursor.Current;
            // The wait cursor is restored in the finally block even when the conversion throws.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                // Only the convert item does anything here.
                if (e.Item == m_mnuConvert)
                {
                    ConvertToSalesOrder();
                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = current;
            }
        }

        #endregion

        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            // Caption and hint get the same translated text.
            m_mnuConvert.Caption = m_mnuConvert.Hint = LanguageService.GetString("ConvertToInvoice");
            m_mnuShowTop.Caption = m_mnuShowTop.Hint = LanguageService.GetString("Summary");
            gvcStatus.Caption = InvoiceFieldsConfig.InstanceOf().Status.ToString();
            gvcInvoiceNumber.Caption = InvoiceFieldsConfig.InstanceOf().InvoiceNumber.ToString();
            gvcDate.Caption = InvoiceFieldsConfig.InstanceOf().Date.ToString();
            gvcDueDate.Caption = InvoiceFieldsConfig.InstanceOf().DueDate.ToString();
            gvcFirstName.Caption = InvoiceFieldsConfig.InstanceOf().FirstName.ToString();
            gvcLastName.Caption = InvoiceFieldsConfig.InstanceOf().LastName.ToString();
            gvcCompanyName.Caption = InvoiceFieldsConfig.InstanceOf().CompanyName.ToString();
            gvcEmptyBalance.Caption = InvoiceFieldsConfig.InstanceOf().Balance.ToString();
            gcgvTotal.Caption = InvoiceFieldsConfig.InstanceOf().Total.ToString();
            m_mnuShowEstimate.Caption = ItemName.EstimatePlural;
            m_mnuShowInvoice.Caption = ItemName.InvoicePlural;
            m_mnuShowBothInvoice.Caption = LanguageService.GetString("Both");
            // Called last so the submenu caption is copied from the freshly translated item
            // captions.
            SetVisibleShowInvoiceOption();
        }

    }
}
