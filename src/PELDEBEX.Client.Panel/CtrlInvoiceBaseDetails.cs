/*
 * Shows and edits one invoice: display currency and exchange rate, status, recipient, reference,
 * term and dates, an editable grid of line items, and the invoice-level tax, discount and totals.
 * The constructor builds the controls, binds the header editors to m_bdsEntity and wires the event
 * handlers. Bind then fills every lookup from the global lists, wraps the entity's items in a
 * BindingList for the grid, restores the saved taxes, discount and display currency, and
 * recalculates. Most edit paths end in CalculateTotalPrice, which writes SubTotal, Tax and Total
 * back onto the invoice, fills the read-only amount boxes and then raises the TotalPrice change.
 * The _invoice and _bindItems fields are set only in Bind, so the handlers that dereference them
 * expect Bind to have run first.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using BaseView = DevExpress.XtraGrid.Views.Base.BaseView;

namespace PELDEBEX.Client.Panel
{
    public class CtrlInvoiceBaseDetails : CtrlInvoiceBaseDetailsBase
    {
        #region Fields

        /// <summary>
        /// Number of decimals for quantities, read from the invoice template settings; it drives
        /// both the spin editor mask and the grid display text.
        /// </summary>
        private int _quantityDecimalPlaces;
        /// <summary>
        /// True while Bind is filling the controls, so the discount and tax change handlers do not
        /// recalculate or raise events on half-loaded data.
        /// </summary>
        private bool _hasLoadData;
        /// <summary>
        /// The invoice being edited; totals, tax and display currency are written straight onto it.
        /// </summary>
        private InvoiceBase? _invoice;
        /// <summary>
        /// Wraps the entity's Items list, so rows added or removed in the grid change that list
        /// itself.
        /// </summary>
        private BindingList<InvoiceItem>? _bindItems;

        #endregion

        #region Controls

        private IContainer? components = null;
        private TableLayoutPanel _tableLayoutPanel;
        private PanelControl m_pnlContactInformation;
        private LabelControl _lblCompanyName;
        private LabelControl _lblCompany;
        private LabelControl _lblAttention;
        private LabelControl _lblTo;
        private PanelControl m_pnlItemList;
        /// <summary>
        /// Popup hosting the per-row tax checklist and its OK button, opened from the tax column
        /// editor.
        /// </summary>
        private PopupContainerControl _ppcTaxLookup;
        private SimpleButton _btnPopup;
        private CheckedListBoxControl _chkTaxList;
        protected GridControl m_gridControl;
        private GridView m_gridView;
        protected GridColumn m_colIcon;
        private RepositoryItemPictureEdit _repositoryItemIconEdit;
        private GridColumn _colName;
        /// <summary>
        /// Holds the known products followed by one trailing "Addproducts" string that opens the
        /// add-product dialog.
        /// </summary>
        private RepositoryItemComboBox _repositoryItemProductLookup;
        private GridColumn _colDescription;
        private GridColumn _colPrice;
        private GridColumn _colQuantity;
        private RepositoryItemSpinEdit _repositoryItemQuantityEdit;
        private GridColumn _colTax;
        private RepositoryItemPopupContainerEdit _repositoryItemTaxLookup;
        private GridColumn _colTotal;
        private GridColumn _colDelete;
        private RepositoryItemButtonEdit _repositoryItemButtonDelete;
        private GridColumn _colId;
        private PanelControl m_pnlStatus;
        private LabelControl _txtStatus;
        private RadioGroup _rdgStatus;
        private LabelControl _lblStatus;
        private PanelControl m_pnlAmount;
        private LabelControl _lblTotal;
        /// <summary>
        /// Invoice-level tax choices, used for the tax amount only under TaxPerInvoice.
        /// </summary>
        private CheckedComboBoxEdit _checkedComboBoxTax;
        private LabelControl _lblDiscountAmount;
        private TextEdit _txtTotal;
        private TextEdit _txtDiscount;
        private LabelControl _lblTaxAmount;
        private TextEdit _txtTax;
        private LabelControl _lblSubTotal;
        private TextEdit _txtSubTotal;
        private LabelControl _lblDiscount;
        private LabelControl _lblTax;
        private ImageComboBoxEdit _ddbDiscount;
        private PanelControl m_pnlInvoiceInformation;
        private ComboBoxEdit _ddlTerm;
        private LabelControl _lblTerm;
        private DateEdit _dteInvoiceDate;
        private DateEdit _dteDueDate;
        private LabelControl _lblDueDate;
        private LabelControl _lblInvoiceDate;
        private LabelControl _lblRef;
        private TextEdit _txtRef;
        private PanelControl m_pnlDisplayCurrency;
        private TextEdit _txtExchangeRate;
        private LabelControl _lblExchangeRate;
        private ComboBoxEdit _ddlDisplayCurrency;
        private LabelControl _lblDisplayCurrency;

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first because the later steps set properties, bindings and
        /// handlers on the controls it creates.
        /// </summary>
        public CtrlInvoiceBaseDetails()
        {
            InitializeComponent();
            InitializeLayout();
            InitializeDataBindings();
            InitializeEvents();
        }

        #endregion

        #region Initialize methods

        private void InitializeLayout()
        {
            SuspendLayout();

            // configure the grid view
            m_gridView.OptionsLayout.StoreDataSettings = false;

            // Setup numeric edit
            _quantityDecimalPlaces = InvoiceSettingConfig.InvoiceSetting.InvoiceTemplateSetting!.QuantityDecimalDigits;
            // For example, 3 configured digits give the mask "n3", replacing the designer's "n2".
            _repositoryItemQuantityEdit.Mask.EditMask = string.Format("n{0}", _quantityDecimalPlaces);

            ChangeUILanguage();

            ResumeLayout();
            PerformLayout();
        }

        private void InitializeDataBindings()
        {
            // OnPropertyChanged pushes each edit into the bound entity right away rather than when
            // the editor loses focus.
            _ddlDisplayCurrency.DataBindings.Add("Text", m_bdsEntity, "DisplayCurrency", true, DataSourceUpdateMode.OnPropertyChanged);
            _txtRef.DataBindings.Add("Text", m_bdsEntity, "InvoiceNumber", true, DataSourceUpdateMode.OnPropertyChanged);
            _ddlTerm.DataBindings.Add("Text", m_bdsEntity, "Term", true, DataSourceUpdateMode.OnPropertyChanged);
            _dteInvoiceDate.DataBindings.Add("Text", m_bdsEntity, "Date", true, DataSourceUpdateMode.OnPropertyChanged);
            _dteDueDate.DataBindings.Add("Text", m_bdsEntity, "DueDate", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void InitializeEvents()
        {
            _repositoryItemProductLookup.SelectedIndexChanged += ProductLookup_SelectedIndexChanged;
            m_gridView.CellValueChanged += GridView_CellValueChanged;
            _checkedComboBoxTax.EditValueChanged += DdlTax_EditValueChanged;
            _ddbDiscount.SelectedValueChanged += Discount_EditValueChanged;
            _ddlTerm.SelectedValueChanged += Term_EditValueChanged;
            _repositoryItemTaxLookup.QueryPopUp += TaxLookup_OnQueryPopUp;
            _repositoryItemProductLookup.QueryCloseUp += ProductLookup_OnQueryCloseUp;
            _btnPopup.Click += Popup_Button_OnClick;
            m_gridView.CustomUnboundColumnData += GridView_CustomUnboundColumnData;
            m_gridView.CustomColumnDisplayText += GridView_CustomColumnDisplayText;
            _repositoryItemTaxLookup.QueryResultValue += TaxLookup_OnQueryResultValue;
            _repositoryItemButtonDelete.Click += ButtonDelete_OnClick;
            _ddlDisplayCurrency.SelectedIndexChanged += DisplayCurrency_SelectedIndexChanged;
        }

        #endregion

        #region Public methods

        public void SetDefaultFocus()
        {
            m_gridControl.Focus();
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Removes the focused row from the bound list and recalculates totals.
        /// </summary>
        private void ButtonDelete_OnClick(object? sender, EventArgs e)
        {
            int rowHandle = m_gridView.FocusedRowHandle;
            if (rowHandle == -1)
                return;

            // View row handles follow the grid's sort order, so the row is mapped to its index in
            // the data source before removal; a negative result means the row has no data source
            // entry and nothing is removed.
            int dataRowHandle = m_gridView.ViewRowHandleToDataSourceIndex(rowHandle);
            if (dataRowHandle < 0)
                return;

            _bindItems!.RemoveAt(dataRowHandle);
            CalculateTotalPrice();
            OnPropertyChanged("TotalPrice");
        }

        /// <summary>
        /// Runs when the tax popup closes: the focused row's taxes are replaced by the items
        /// checked in the popup list.
        /// </summary>
        private void TaxLookup_OnQueryResultValue(object? sender, QueryResultValueEventArgs e)
        {
            InvoiceItem? invoiceItem = m_gridView.GetFocusedRow() as InvoiceItem;
            if (invoiceItem is null)
                return;

            invoiceItem.Taxes.Clear();

            foreach (Tax tax in _chkTaxList.Items.GetCheckedValues().Cast<Tax>())
            {
                invoiceItem.Taxes.Add(new InvoiceItemTax {Tax = tax});
            }

            int rowHandle = m_gridView.FocusedRowHandle;

            // Closing the editor and refreshing the row makes the unbound tax column rebuild its
            // text from the new tax list.
            m_gridView.CloseEditor();
            m_gridView.RefreshRow(rowHandle);
            CalculateTotalPrice();
            OnPropertyChanged("TotalPrice");
        }

        /// <summary>
        /// Price and total cells are converted and formatted by InvoiceUtil for the display
        /// currency and exchange rate; quantity uses the configured digits, so 2.5 with 3 digits
        /// shows as "2.500".
        /// </summary>
        private void GridView_CustomColumnDisplayText(object? sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == _colPrice && e.Value is not null)
            {
                // Price
                e.DisplayText = InvoiceUtil.GetCurrencyString(_invoice!.Currency, (decimal) e.Value, _invoice.DisplayCurrency, _invoice.ExchangeRate);
            }
            else if (e.Column == _colQuantity && e.Value is not null)
            {
                // Quantity
                e.DisplayText = ((decimal) e.Value).ToString($"n{_quantityDecimalPlaces}");
            }
            else if (e.Column == _colTotal && e.Value is not null)
            {
                // Total
                e.DisplayText = InvoiceUtil.GetCurrencyString(_invoice!.Currency, (decimal) e.Value, _invoice.DisplayCurrency, _invoice.ExchangeRate);
            }
        }

        /// <summary>
        /// Supplies the two unbound columns that read from the item: the name comes from
        /// InvoiceItem.Name, and the tax column joins every tax as "Name (Rate)".
        /// </summary>
        private void GridView_CustomUnboundColumnData(object? sender, CustomColumnDataEventArgs e)
        {
            if (e.Column == _colName && e.IsGetData)
            {
                InvoiceItem? invoiceItem = e.Row as InvoiceItem;
                if (invoiceItem is null)
                    return;

                e.Value = invoiceItem.Name;
            }

            if (e.Column == _colTax && e.IsGetData)
            {
                StringBuilder sb = new StringBuilder();

                IList<InvoiceItemTax>? taxes = (e.Row as InvoiceItem)?.Taxes;
                if (taxes is null)
                    return;

                foreach (InvoiceItemTax invoiceItemTax in taxes)
                {
                    sb.Append($"{invoiceItemTax.Tax.Name} ({invoiceItemTax.Tax.Rate})\n\r");
                }

                // Each entry ends with "\n\r", so the last two characters are cut; taxes VAT at 5
                // and Local at 2 give "VAT (5)\n\rLocal (2)". With no taxes the result is an empty
                // string.
                e.Value = sb.Length > 0
                    ? sb.ToString(0, sb.Length - 2)
                    : sb.ToString();
            }
        }

        /// <summary>
        /// The popup's OK button closes it, which in turn raises QueryResultValue and applies the
        /// checked taxes.
        /// </summary>
        private void Popup_Button_OnClick(object? sender, EventArgs e)
        {
            _ppcTaxLookup.OwnerEdit.ClosePopup();
        }

        /// <summary>
        /// Commits the product editor and redraws the focused row once the product dropdown closes.
        /// </summary>
        private void ProductLookup_OnQueryCloseUp(object? sender, CancelEventArgs e)
        {
            InvoiceItem? invoiceItem = m_gridView.GetFocusedRow() as InvoiceItem;
            if (invoiceItem is null)
                return;

            int rowHandle = m_gridView.FocusedRowHandle;
            m_gridView.CloseEditor();
            m_gridView.RefreshRow(rowHandle);
        }

        /// <summary>
        /// Before the tax popup opens, the checklist is synced to the focused row: matching entries
        /// are checked, taxes not in the list are added as checked, and entries not on the row are
        /// unchecked.
        /// </summary>
        private void TaxLookup_OnQueryPopUp(object? sender, CancelEventArgs e)
        {
            InvoiceItem? invoiceItem = m_gridView.GetFocusedRow() as InvoiceItem;
            if (invoiceItem is null)
                return;

            foreach (InvoiceItemTax invoiceItemTax in invoiceItem.Taxes)
            {
                bool found = false;

                foreach (CheckedListBoxItem chkItem in _chkTaxList.Items)
                {
                    Tax? tax = chkItem.Value as Tax;
                    if (tax is null)
                        return;

                    // Taxes are matched by name and rate, not by reference, so an equal tax from
                    // another source still matches.
                    if (tax.Name == invoiceItemTax.Tax.Name && tax.Rate == invoiceItemTax.Tax.Rate)
                    {
                        chkItem.CheckState = CheckState.Checked;
                        found = true;

                        break;
                    }
                }

                if (!found)
                {
                    _chkTaxList.Items.Add(invoiceItemTax.Tax, $"{invoiceItemTax.Tax.Name} ({invoiceItemTax.Tax.Rate})", CheckState.Checked, true);
                }
            }

            foreach (CheckedListBoxItem tax in _chkTaxList.Items)
            {
                Tax? value = tax.Value as Tax;
                if (value is null)
                    return;

                // Second pass: an entry stays checked only if the row holds a tax with the same
                // name and rate.
                if (!invoiceItem.Taxes.Any(m => m.Tax.Name == value.Name && m.Tax.Rate == value.Rate))
                {
                    tax.CheckState = CheckState.Unchecked;
                }
            }
        }

        /// <summary>
        /// Picking the invoice currency sets the rate to 1; any other currency fetches a rate
        /// asynchronously before discount labels, totals and grid text are redrawn.
        /// </summary>
        private async void DisplayCurrency_SelectedIndexChanged(object? sender, EventArgs e)
        {
            if (_ddlDisplayCurrency.SelectedIndex == -1)
                return;

            if (_ddlDisplayCurrency.SelectedItem is not Currency displayCurrency)
                return;

            _invoice!.DisplayCurrency = displayCurrency;

            if (_invoice.DisplayCurrency == _invoice.Currency)
            {
                _txtExchangeRate.Text = "1";
                _invoice.ExchangeRate = 1;
            }
            else
            {
                // The selection can change while this awaits, so after it the chosen currency is
                // compared again with the invoice's current one.
                double exchangeRate = await InvoiceUtil.GetExchangeRateAsync(_invoice.Currency, _invoice.DisplayCurrency);

                // A negative rate means no rate was had (InvoiceUtil); the current rate stays.
                if (_invoice.DisplayCurrency != displayCurrency || exchangeRate < 0)
                    return;

                _invoice.ExchangeRate = (decimal) exchangeRate;
                // The rate is kept as a decimal on the invoice and shown with eight decimals,
                // matching the "n8" mask of the rate box.
                _txtExchangeRate.Text = ((decimal) exchangeRate).ToString("n8");
            }

            // Amount discounts show converted values in their labels, so these are rebuilt before
            // totals and the grid are redrawn in the new currency.
            ChangeDiscountItems();
            CalculateTotalPrice();
            m_gridView.RefreshData();
        }

        /// <summary>
        /// A term with DueDay 0 or more fixes the due date, for example invoice date plus 30 days,
        /// and locks the editor; a negative DueDay lets the user pick the date.
        /// </summary>
        private void Term_EditValueChanged(object? sender, EventArgs e)
        {
            InvoiceTerm? term = _ddlTerm.SelectedItem as InvoiceTerm;
            if (term is null)
                return;

            if (term.DueDay >= 0)
            {
                _dteDueDate.Enabled = false;
                _invoice!.DueDate = _invoice.Date.AddDays(term.DueDay);
            }
            else
            {
                _dteDueDate.Enabled = true;
            }
        }

        /// <summary>
        /// Fills the focused row from the chosen product, or from a new product made in the add
        /// dialog when the last "Addproducts" entry is picked.
        /// </summary>
        private void ProductLookup_SelectedIndexChanged(object? sender, EventArgs e)
        {
            if (m_gridView.FocusedRowHandle == -1)
                return;

            bool dirty = false;
            InvoiceProduct product;
            ComboBoxEdit? comboBoxEdit = sender as ComboBoxEdit;

            // The last index is the "Addproducts" entry appended after the products.
            if (comboBoxEdit?.SelectedIndex == comboBoxEdit?.Properties.Items.Count - 1)
            {
                // The last item is "Addproducts"
                FrmAddProduct dialog = new FrmAddProduct();

                Common.CenterFormStartPosition(dialog, ParentForm);

                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    // Cancelling the dialog removes the selected rows when the line is still empty,
                    // so the line that triggered the add does not stay half-filled.
                    if (m_gridView.GetFocusedRow() is not InvoiceItem current || string.IsNullOrEmpty(current.Name))
                        m_gridView.DeleteSelectedRows();
                    CalculateTotalPrice();
                    OnPropertyChanged("TotalPrice");
                    return;
                }

                // dirty marks that the product is new, so it is added to the lookup list after the
                // row is filled.
                product = dialog.InvoiceProduct;
                dirty = true;
            }
            else
            {
                // Anything in the list that is not an InvoiceProduct, such as the sentinel string,
                // is ignored here.
                if (comboBoxEdit!.SelectedItem is not InvoiceProduct p)
                    return;

                product = p;
            }

            InvoiceItem? invoiceItem = m_gridView.GetFocusedRow() as InvoiceItem;
            if (invoiceItem is null)
                return;

            // Product fields are copied onto the item and the quantity is reset to 1.
            invoiceItem.Name = product.Name;
            invoiceItem.Description = product.Description;
            invoiceItem.UnitPrice = product.UnitPrice;
            invoiceItem.Quantity = 1;
            
            // Set default taxes
            if (InvoiceSettingConfig.InvoiceSetting.InvoiceTaxOption == InvoiceTaxOption.TaxPerLineItem)
            {
                // Under per-line taxes, the row's taxes are replaced by every global tax marked
                // IsDefault.
                invoiceItem.Taxes.Clear();
                foreach (Tax tax in PropertyGlobal.Taxes.Where(ee => ee.IsDefault).ToList())
                {
                    invoiceItem.Taxes.Add(new InvoiceItemTax {Tax = tax});
                }
            }

            m_gridView.CloseEditor();
            CalculateTotalPrice();
            OnPropertyChanged("TotalPrice");

            if (dirty)
            {
                // The sentinel is removed and added again after the new product, so "Addproducts"
                // stays the last item, as the index test above needs.
                _repositoryItemProductLookup.Items.RemoveAt(_repositoryItemProductLookup.Items.Count - 1);
                _repositoryItemProductLookup.Items.Add(product);
                _repositoryItemProductLookup.Items.Add("Addproducts");
            }
        }

        /// <summary>
        /// Any cell edit, such as price or quantity, recalculates the invoice totals.
        /// </summary>
        private void GridView_CellValueChanged(object? sender, CellValueChangedEventArgs e)
        {
            CalculateTotalPrice();
            OnPropertyChanged("TotalPrice");
        }

        /// <summary>
        /// Computes subtotal, discount, tax and total onto _invoice and fills the amount boxes.
        /// Example: items 200, a 10 percent discount gives 20, leaving 180; invoice taxes of 5 and
        /// 10 give 15 percent, so tax is 27 and total 207. Returns without change before Bind has
        /// set the item list.
        /// </summary>
        private void CalculateTotalPrice()
        {
            if (_bindItems is null)
                return;

            // The subtotal is the sum of each item's SubTotal as computed by InvoiceItem.
            _invoice!.SubTotal = _bindItems.Sum(invoiceItem => invoiceItem.SubTotal);

            // Rates of every checked invoice-level tax are summed, but the sum is used only under
            // TaxPerInvoice.
            decimal taxRate = 0;
            foreach (Tax tax in _checkedComboBoxTax.Properties.Items.GetCheckedValues().Cast<Tax>())
            {
                taxRate += tax.Rate;
            }

            _txtSubTotal.Text = InvoiceUtil.GetCurrencyString(_invoice.Currency, _invoice.SubTotal, _invoice.DisplayCurrency, _invoice.ExchangeRate);

            ImageComboBoxItem? iDiscount = _ddbDiscount.SelectedItem as ImageComboBoxItem;
            InvoiceDiscount? discount = null;

            if (iDiscount is not null)
            {
                discount = iDiscount.Value as InvoiceDiscount;
            }

            decimal discountAmount = 0;

            if (discount is not null)
            {
                if (discount.Type == InvoiceDiscountType.Percentage)
                {
                    // A percentage discount is taken from the subtotal, so a value of 10 on 200
                    // gives 20.
                    discountAmount = _invoice.SubTotal * (discount.Value / 100m);
                }
                else if (discount.Type == InvoiceDiscountType.Amount)
                {
                    discountAmount = discount.Value;
                }
            }

            _txtDiscount.Text = InvoiceUtil.GetCurrencyString(_invoice.Currency, discountAmount, _invoice.DisplayCurrency, _invoice.ExchangeRate);

            decimal subTotalWithDiscount = _invoice.SubTotal - discountAmount;

            // A discount larger than the subtotal, such as 250 off 200, leaves 0 rather than a
            // negative base for tax.
            if (subTotalWithDiscount < 0)
                subTotalWithDiscount = 0;

            if (InvoiceSettingConfig.InvoiceSetting.InvoiceTaxOption == InvoiceTaxOption.TaxPerInvoice)
            {
                // Invoice-level tax is charged on the discounted subtotal.
                _invoice.Tax = subTotalWithDiscount * (taxRate / 100);
            }
            else
            {
                // Otherwise tax is the sum of each item's own Tax, and the invoice discount does
                // not lower it.
                _invoice.Tax = _bindItems.Sum(invoiceItem => invoiceItem.Tax);
            }

            _txtTax.Text = InvoiceUtil.GetCurrencyString(_invoice.Currency, _invoice.Tax, _invoice.DisplayCurrency, _invoice.ExchangeRate);

            _invoice.Total = subTotalWithDiscount + _invoice.Tax;

            this._txtTotal.Text = InvoiceUtil.GetCurrencyString(_invoice.Currency, _invoice.Total, _invoice.DisplayCurrency, _invoice.ExchangeRate);
        }

        /// <summary>
        /// Returns the total as last stored by CalculateTotalPrice; it reads _invoice, so it needs
        /// Bind to have run.
        /// </summary>
        public decimal TotalPrice => _invoice!.Total;

        /// <summary>
        /// Skipped while Bind is loading, since Bind recalculates once at its end.
        /// </summary>
        private void Discount_EditValueChanged(object? sender, EventArgs e)
        {
            if (_hasLoadData)
                return;

            CalculateTotalPrice();
            OnPropertyChanged("Discount");
        }

        private void DdlTax_EditValueChanged(object? sender, EventArgs e)
        {
            if (_hasLoadData)
                return;

            CalculateTotalPrice();
            OnPropertyChanged("Tax");
        }

        /// <summary>
        /// Gives the grid's new-item row a fresh InvoiceItem to fill.
        /// </summary>
        private void MasterInvoiceItemList_AddingNew(object? sender, AddingNewEventArgs e)
        {
            e.NewObject = new InvoiceItem();
        }

        #endregion

        /// <summary>
        /// Order matters: lookups are filled before the entity is read so saved values can be
        /// matched against them, and _hasLoadData stays true until every selection is restored so
        /// change handlers do not recalculate midway.
        /// </summary>
        public override void Bind(InvoiceBaseViewModel viewModel)
        {
            _hasLoadData = true;

            // Column visibility comes from InvoiceItemFieldsConfig; the tax column is set again
            // below from the tax option.
            _colName.Visible = InvoiceItemFieldsConfig.InstanceOf().Title.IsVisible;
            _colDescription.Visible = InvoiceItemFieldsConfig.InstanceOf().Description.IsVisible;
            _colPrice.Visible = InvoiceItemFieldsConfig.InstanceOf().UnitPrice.IsVisible;
            _colQuantity.Visible = InvoiceItemFieldsConfig.InstanceOf().Quantity.IsVisible;
            _colTax.Visible = InvoiceItemFieldsConfig.InstanceOf().Tax.IsVisible;
            _colTotal.Visible = InvoiceItemFieldsConfig.InstanceOf().Price.IsVisible;

            // Initialize _repositoryItemProductLookup
            this._repositoryItemProductLookup.Items.Clear();
            // The "Addproducts" sentinel is added after the products so it is always the last
            // item.
            this._repositoryItemProductLookup.Items.AddRange(InvoiceGlobal.InvoiceProducts.ToList());
            this._repositoryItemProductLookup.Items.Add("Addproducts");

            // Initialize _checkedComboBoxTax
            _checkedComboBoxTax.Properties.Items.Clear();
            // The row popup list and the invoice-level combo are filled from the same global tax
            // list with the same "Name (Rate)" text.
            _chkTaxList.Items.Clear();

            foreach (Tax tax in PropertyGlobal.Taxes)
            {
                _chkTaxList.Items.Add(tax, string.Format("{0} ({1})", tax.Name, tax.Rate));
                _checkedComboBoxTax.Properties.Items.Add(tax, string.Format("{0} ({1})", tax.Name, tax.Rate));
            }

            // Initialize invoice terms
            this._ddlTerm.Properties.Items.Clear();

            foreach (InvoiceTerm invoiceTerm in InvoiceGlobal.InvoiceTerms)
            {
                _ddlTerm.Properties.Items.Add(invoiceTerm);
            }

            // Initialize _ddbDiscount
            this._ddbDiscount.Properties.Items.Clear();

            foreach (InvoiceDiscount discount in InvoiceGlobal.InvoiceDiscounts)
            {
                this._ddbDiscount.Properties.Items.Add(new ImageComboBoxItem(discount));
            }

            // Initialize _ddlDisplayCurrency
            this._ddlDisplayCurrency.Properties.Items.Clear();

            foreach (Currency currency in PropertyGlobal.Currencies)
            {
                // Only currencies marked IsShow or IsDefault are offered.
                if (currency.IsShow || currency.IsDefault)
                {
                    _ddlDisplayCurrency.Properties.Items.Add(currency);
                }
            }

            // Initialize Binding contacts
            if (viewModel?.Entity is not InvoiceBase entity)
                return;

            // TaxPerInvoice shows the invoice tax picker and hides the tax column; TaxPerLineItem
            // does the reverse.
            if (InvoiceSettingConfig.InvoiceSetting.InvoiceTaxOption == InvoiceTaxOption.TaxPerInvoice)
            {
                _lblTax.Visible = true;
                _checkedComboBoxTax.Visible = true;

                _colTax.Visible = false;
            }
            else if (InvoiceSettingConfig.InvoiceSetting.InvoiceTaxOption == InvoiceTaxOption.TaxPerLineItem)
            {
                _lblTax.Visible = false;
                _checkedComboBoxTax.Visible = false;

                _colTax.Visible = true;
            }

            _invoice = entity;

            // AllowNew lets the grid's new-item row add entries, which AddingNew fills with a new
            // InvoiceItem.
            _bindItems = new BindingList<InvoiceItem>(entity.Items)
            {
                AllowNew = true
            };
            _bindItems.AddingNew += MasterInvoiceItemList_AddingNew;
            m_gridControl.DataSource = _bindItems;

            _txtStatus.Text = entity.Status?.Name;

            // Display Currency
            if (entity.DisplayCurrency is not null)
            {
                bool found = false;

                // Currencies are matched by Id; a saved display currency missing from the list is
                // looked up in the global currencies, added, and selected.
                foreach (Currency displayCurrency in _ddlDisplayCurrency.Properties.Items)
                {
                    if (entity.DisplayCurrency.Id == displayCurrency.Id)
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    Currency? currency = PropertyGlobal.Currencies.SingleOrDefault(e => e.Id == _invoice.DisplayCurrency.Id);

                    if (currency is not null)
                    {
                        _ddlDisplayCurrency.Properties.Items.Add(currency);
                        _ddlDisplayCurrency.SelectedItem = currency;
                    }
                }
            }

            // Bind contact information
            BindContactInformation(entity);

            // Bind Taxes
            foreach (InvoiceTax tax in entity.Taxes)
            {
                // Saved invoice taxes are checked by name and rate; any not offered are added as
                // checked items.
                bool found = false;

                foreach (CheckedListBoxItem chkItem in _checkedComboBoxTax.Properties.Items)
                {
                    Tax? t = chkItem.Value as Tax;
                    if (t is null)
                        return;

                    if (t.Name == tax.Tax.Name && t.Rate == tax.Tax.Rate)
                    {
                        chkItem.CheckState = CheckState.Checked;
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    _checkedComboBoxTax.Properties.Items.Add(tax.Tax, $"{tax.Tax.Name} ({tax.Tax.Rate})", CheckState.Checked, true);
                }
            }

            // Bind discount
            if (entity.Discount is not null)
            {
                // The saved discount is matched by name, type and value; if none matches, it is
                // added as a new item and selected.
                bool found = false;

                foreach (ImageComboBoxItem cd in _ddbDiscount.Properties.Items)
                {
                    InvoiceDiscount? discount = cd.Value as InvoiceDiscount;

                    if (discount is not null &&
                        discount.Name == entity.Discount.Name &&
                        discount.Type == entity.Discount.Type &&
                        discount.Value == entity.Discount.Value)
                    {
                        _ddbDiscount.SelectedItem = cd;
                        found = true;

                        break;
                    }
                }

                if (!found)
                {
                    ImageComboBoxItem newItem = new ImageComboBoxItem(entity.Discount);
                    _ddbDiscount.Properties.Items.Add(newItem);
                    _ddbDiscount.SelectedItem = newItem;
                }
            }

            // Cleared before the final recalculation so later user changes trigger it again.
            _hasLoadData = false;

            ChangeDiscountItems();
            CalculateTotalPrice();

            _txtStatus.Text = entity.Status?.Name;

            // The base Bind runs last, after the controls hold the entity's values.
            base.Bind(viewModel);
        }

        /// <summary>
        /// Rebuilds each discount's label: percentage shows "Name (Value)", amount shows "Name-"
        /// with the value converted to the display currency, other types show the name only.
        /// </summary>
        private void ChangeDiscountItems()
        {
            foreach (ImageComboBoxItem image in _ddbDiscount.Properties.Items)
            {
                InvoiceDiscount? discount = image.Value as InvoiceDiscount;
                if (discount is null)
                    return;

                switch (discount.Type)
                {
                    case InvoiceDiscountType.Percentage:
                    {
                        image.Description = string.Format("{0} ({1})", discount.Name, discount.Value);
                        break;
                    }

                    case InvoiceDiscountType.Amount:
                    {
                        image.Description = discount.Name + "-" + InvoiceUtil.GetCurrencyString(_invoice!.Currency, discount.Value, _invoice.DisplayCurrency, _invoice.ExchangeRate);
                        break;
                    }

                    default:
                    {
                        image.Description = discount.Name;
                        break;
                    }
                }
            }
        }

        private void BindContactInformation(InvoiceBase e)
        {
            _lblAttention.Text = GetFullName(e);
            _lblCompanyName.Text = e.CompanyName;
        }

        /// <summary>
        /// Joins Prefix, FirstName, MiddleName and LastName with single spaces, skipping blank
        /// parts; Prefix "P", no first name, MiddleName "M" and LastName "L" give "P M L".
        /// </summary>
        private string GetFullName(InvoiceBase entity)
        {
            StringBuilder fullName = new StringBuilder();

            if (!string.IsNullOrWhiteSpace(entity.Prefix))
            {
                fullName.Append(entity.Prefix);
            }

            if (!string.IsNullOrWhiteSpace(entity.FirstName))
            {
                if (fullName.Length != 0)
                {
                    fullName.Append(' ');
                }

                fullName.Append(entity.FirstName);
            }

            if (!string.IsNullOrWhiteSpace(entity.MiddleName))
            {
                if (fullName.Length != 0)
                {
                    fullName.Append(' ');
                }

                fullName.Append(entity.MiddleName);
            }

            if (!string.IsNullOrWhiteSpace(entity.LastName))
            {
                if (fullName.Length != 0)
                {
                    fullName.Append(' ');
                }

                fullName.Append(entity.LastName);
            }

            return fullName.ToString();
        }

        /// <summary>
        /// Returns the selected discount, or null when none is selected.
        /// </summary>
        public InvoiceDiscount? GetDiscount()
        {
            ImageComboBoxItem? iDiscount = _ddbDiscount.SelectedItem as ImageComboBoxItem;
            InvoiceDiscount? discount = null;

            if (iDiscount is not null)
            {
                discount = iDiscount.Value as InvoiceDiscount;
            }

            return discount;
        }

        /// <summary>
        /// Builds a new InvoiceTax list from the checked invoice-level taxes, so callers get a list
        /// they can change without touching the combo.
        /// </summary>
        public System.Collections.Generic.IList<InvoiceTax> GetTaxes()
        {
            System.Collections.Generic.List<InvoiceTax> result = new System.Collections.Generic.List<InvoiceTax>();

            foreach (Tax tax in _checkedComboBoxTax.Properties.Items.GetCheckedValues().Cast<Tax>())
            {
                result.Add(new InvoiceTax {Tax = tax});
            }

            return result;
        }

        /// <summary>
        /// Base text is set first, then each label and column caption is read from LanguageService
        /// by its key.
        /// </summary>
        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            _lblDisplayCurrency.Text = LanguageService.GetString("OI_Currency");
            _lblExchangeRate.Text = LanguageService.GetString("OI_ExchangeRate");
            this._lblStatus.Text = LanguageService.GetString("OI_Status");
            this._lblTo.Text = LanguageService.GetString("OI_To");
            this._lblCompany.Text = LanguageService.GetString("OI_Company");
            this._lblRef.Text = LanguageService.GetString("OI_IdorNumber");
            _lblTerm.Text = LanguageService.GetString("OI_Terms");
            _lblInvoiceDate.Text = LanguageService.GetString("OI_InvoiceDate");
            _lblDueDate.Text = LanguageService.GetString("OI_DueDate");

            this._colName.Caption = LanguageService.GetString("OI_Title");
            this._colDescription.Caption = LanguageService.GetString("OI_Description");
            this._colPrice.Caption = LanguageService.GetString("OI_UnitPrice");
            this._colQuantity.Caption = LanguageService.GetString("OI_Quantity");
            this._colTotal.Caption = LanguageService.GetString("OI_Price");
            this._colTax.Caption = LanguageService.GetString("OI_Taxes");

            _lblTax.Text = LanguageService.GetString("OI_Tax");
            this._lblDiscount.Text = LanguageService.GetString("OI_Discount");
            this._lblSubTotal.Text = LanguageService.GetString("OI_SubTotal");
            _lblTaxAmount.Text = LanguageService.GetString("OI_Taxes");
            _lblDiscountAmount.Text = LanguageService.GetString("OI_DiscountAmount");
            _lblTotal.Text = LanguageService.GetString("OI_Total");
        }

        /// <summary>
        /// Releases the container's components before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Lays six panels in a three-column table: currency in row 0, status in row 1, recipient
        /// and invoice details side by side in row 2, the item grid across row 3, and amounts in
        /// the right column of row 4. The icon, name, tax and delete columns are unbound; the Id
        /// column is never made visible.
        /// </summary>
        private void InitializeComponent()
        {
            _tableLayoutPanel = new TableLayoutPanel();
            m_pnlContactInformation = new PanelControl();
            _lblCompanyName = new LabelControl();
            _lblCompany = new LabelControl();
            _lblAttention = new LabelControl();
            _lblTo = new LabelControl();
            m_pnlItemList = new PanelControl();
            _ppcTaxLookup = new PopupContainerControl();
            _btnPopup = new SimpleButton();
            _chkTaxList = new CheckedListBoxControl();
            m_gridControl = new GridControl();
            m_gridView = new GridView();
            m_colIcon = new GridColumn();
            _repositoryItemIconEdit = new RepositoryItemPictureEdit();
            _colName = new GridColumn();
            _repositoryItemProductLookup = new RepositoryItemComboBox();
            _colDescription = new GridColumn();
            _colPrice = new GridColumn();
            _colQuantity = new GridColumn();
            _repositoryItemQuantityEdit = new RepositoryItemSpinEdit();
            _colTax = new GridColumn();
            _repositoryItemTaxLookup = new RepositoryItemPopupContainerEdit();
            _colTotal = new GridColumn();
            _colDelete = new GridColumn();
            _repositoryItemButtonDelete = new RepositoryItemButtonEdit();
            _colId = new GridColumn();
            m_pnlStatus = new PanelControl();
            _txtStatus = new LabelControl();
            _rdgStatus = new RadioGroup();
            _lblStatus = new LabelControl();
            m_pnlAmount = new PanelControl();
            _lblTotal = new LabelControl();
            _checkedComboBoxTax = new CheckedComboBoxEdit();
            _lblDiscountAmount = new LabelControl();
            _txtTotal = new TextEdit();
            _txtDiscount = new TextEdit();
            _lblTaxAmount = new LabelControl();
            _txtTax = new TextEdit();
            _lblSubTotal = new LabelControl();
            _txtSubTotal = new TextEdit();
            _lblDiscount = new LabelControl();
            _lblTax = new LabelControl();
            _ddbDiscount = new ImageComboBoxEdit();
            m_pnlInvoiceInformation = new PanelControl();
            _ddlTerm = new ComboBoxEdit();
            _lblTerm = new LabelControl();
            _dteInvoiceDate = new DateEdit();
            _dteDueDate = new DateEdit();
            _lblDueDate = new LabelControl();
            _lblInvoiceDate = new LabelControl();
            _lblRef = new LabelControl();
            _txtRef = new TextEdit();
            m_pnlDisplayCurrency = new PanelControl();
            _txtExchangeRate = new TextEdit();
            _lblExchangeRate = new LabelControl();
            _ddlDisplayCurrency = new ComboBoxEdit();
            _lblDisplayCurrency = new LabelControl();
            ((ISupportInitialize) m_bdsViewModel).BeginInit();
            ((ISupportInitialize) m_bdsEntity).BeginInit();
            _tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize) m_pnlContactInformation).BeginInit();
            m_pnlContactInformation.SuspendLayout();
            ((ISupportInitialize) m_pnlItemList).BeginInit();
            m_pnlItemList.SuspendLayout();
            ((ISupportInitialize) _ppcTaxLookup).BeginInit();
            _ppcTaxLookup.SuspendLayout();
            ((ISupportInitialize) _chkTaxList).BeginInit();
            ((ISupportInitialize) m_gridControl).BeginInit();
            ((ISupportInitialize) m_gridView).BeginInit();
            ((ISupportInitialize) _repositoryItemIconEdit).BeginInit();
            ((ISupportInitialize) _repositoryItemProductLookup).BeginInit();
            ((ISupportInitialize) _repositoryItemQuantityEdit).BeginInit();
            ((ISupportInitialize) _repositoryItemTaxLookup).BeginInit();
            ((ISupportInitialize) _repositoryItemButtonDelete).BeginInit();
            ((ISupportInitialize) m_pnlStatus).BeginInit();
            m_pnlStatus.SuspendLayout();
            ((ISupportInitialize) _rdgStatus.Properties).BeginInit();
            ((ISupportInitialize) m_pnlAmount).BeginInit();
            m_pnlAmount.SuspendLayout();
            ((ISupportInitialize) _checkedComboBoxTax.Properties).BeginInit();
            ((ISupportInitialize) _txtTotal.Properties).BeginInit();
            ((ISupportInitialize) _txtDiscount.Properties).BeginInit();
            ((ISupportInitialize) _txtTax.Properties).BeginInit();
            ((ISupportInitialize) _txtSubTotal.Properties).BeginInit();
            ((ISupportInitialize) _ddbDiscount.Properties).BeginInit();
            ((ISupportInitialize) m_pnlInvoiceInformation).BeginInit();
            m_pnlInvoiceInformation.SuspendLayout();
            ((ISupportInitialize) _ddlTerm.Properties).BeginInit();
            ((ISupportInitialize) _dteInvoiceDate.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize) _dteInvoiceDate.Properties).BeginInit();
            ((ISupportInitialize) _dteDueDate.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize) _dteDueDate.Properties).BeginInit();
            ((ISupportInitialize) _txtRef.Properties).BeginInit();
            ((ISupportInitialize) m_pnlDisplayCurrency).BeginInit();
            m_pnlDisplayCurrency.SuspendLayout();
            ((ISupportInitialize) _txtExchangeRate.Properties).BeginInit();
            ((ISupportInitialize) _ddlDisplayCurrency.Properties).BeginInit();
            SuspendLayout();
            //
            // _tableLayoutPanel
            //
            _tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _tableLayoutPanel.ColumnCount = 3;
            _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            _tableLayoutPanel.Controls.Add(m_pnlContactInformation, 0, 2);
            _tableLayoutPanel.Controls.Add(m_pnlItemList, 0, 3);
            _tableLayoutPanel.Controls.Add(m_pnlStatus, 0, 1);
            _tableLayoutPanel.Controls.Add(m_pnlAmount, 2, 4);
            _tableLayoutPanel.Controls.Add(m_pnlInvoiceInformation, 2, 2);
            _tableLayoutPanel.Controls.Add(m_pnlDisplayCurrency, 0, 0);
            _tableLayoutPanel.Dock = DockStyle.Fill;
            _tableLayoutPanel.Location = new Point(0, 0);
            _tableLayoutPanel.Name = "_tableLayoutPanel";
            _tableLayoutPanel.Padding = new Padding(15);
            _tableLayoutPanel.RowCount = 7;
            _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 120F));
            _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 163F));
            _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 200F));
            _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 0F));
            _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            _tableLayoutPanel.Size = new Size(596, 597);
            _tableLayoutPanel.TabIndex = 1;
            //
            // m_pnlContactInformation
            //
            m_pnlContactInformation.Controls.Add(_lblCompanyName);
            m_pnlContactInformation.Controls.Add(_lblCompany);
            m_pnlContactInformation.Controls.Add(_lblAttention);
            m_pnlContactInformation.Controls.Add(_lblTo);
            m_pnlContactInformation.Dock = DockStyle.Fill;
            m_pnlContactInformation.Location = new Point(18, 98);
            m_pnlContactInformation.Name = "m_pnlContactInformation";
            m_pnlContactInformation.Size = new Size(269, 114);
            m_pnlContactInformation.TabIndex = 1;
            //
            // _lblCompanyName
            //
            _lblCompanyName.AutoSizeMode = LabelAutoSizeMode.Vertical;
            _lblCompanyName.Location = new Point(95, 27);
            _lblCompanyName.Name = "_lblCompanyName";
            _lblCompanyName.Size = new Size(171, 13);
            _lblCompanyName.TabIndex = 9;
            _lblCompanyName.Text = "...";
            //
            // _lblCompany
            //
            _lblCompany.Location = new Point(9, 27);
            _lblCompany.Name = "_lblCompany";
            _lblCompany.Size = new Size(75, 13);
            _lblCompany.TabIndex = 8;
            _lblCompany.Text = "Company";
            //
            // _lblAttention
            //
            _lblAttention.Location = new Point(95, 8);
            _lblAttention.Name = "_lblAttention";
            _lblAttention.Size = new Size(6, 13);
            _lblAttention.TabIndex = 7;
            _lblAttention.Text = "...";
            //
            // _lblTo
            //
            _lblTo.Location = new Point(9, 8);
            _lblTo.Name = "_lblTo";
            _lblTo.Size = new Size(46, 13);
            _lblTo.TabIndex = 6;
            _lblTo.Text = "To";
            //
            // m_pnlItemList
            //
            _tableLayoutPanel.SetColumnSpan(m_pnlItemList, 3);
            m_pnlItemList.Controls.Add(_ppcTaxLookup);
            m_pnlItemList.Controls.Add(m_gridControl);
            m_pnlItemList.Dock = DockStyle.Fill;
            m_pnlItemList.Location = new Point(18, 218);
            m_pnlItemList.Name = "m_pnlItemList";
            m_pnlItemList.Size = new Size(560, 157);
            m_pnlItemList.TabIndex = 1;
            //
            // _ppcTaxLookup
            //
            _ppcTaxLookup.Controls.Add(_btnPopup);
            _ppcTaxLookup.Controls.Add(_chkTaxList);
            _ppcTaxLookup.Location = new Point(44, 61);
            _ppcTaxLookup.Name = "_ppcTaxLookup";
            _ppcTaxLookup.Size = new Size(174, 91);
            _ppcTaxLookup.TabIndex = 19;
            //
            // _btnPopup
            //
            _btnPopup.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _btnPopup.Location = new Point(96, 63);
            _btnPopup.Name = "_btnPopup";
            _btnPopup.Size = new Size(75, 23);
            _btnPopup.TabIndex = 20;
            _btnPopup.Text = "OK";
            //
            // _chkTaxList
            //
            _chkTaxList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _chkTaxList.CheckOnClick = true;
            _chkTaxList.Cursor = Cursors.Default;
            _chkTaxList.Location = new Point(3, 3);
            _chkTaxList.Name = "_chkTaxList";
            _chkTaxList.Size = new Size(168, 56);
            _chkTaxList.TabIndex = 19;
            //
            // m_gridControl
            //
            m_gridControl.AllowDrop = true;
            m_gridControl.Dock = DockStyle.Fill;
            m_gridControl.Location = new Point(2, 2);
            m_gridControl.MainView = m_gridView;
            m_gridControl.Name = "m_gridControl";
            m_gridControl.RepositoryItems.AddRange(new RepositoryItem[]
            {
                _repositoryItemIconEdit,
                _repositoryItemProductLookup,
                _repositoryItemButtonDelete,
                _repositoryItemTaxLookup,
                _repositoryItemQuantityEdit
            });
            m_gridControl.Size = new Size(556, 153);
            m_gridControl.TabIndex = 4;
            m_gridControl.ViewCollection.AddRange(new BaseView[] {m_gridView});
            //
            // m_gridView
            //
            m_gridView.Columns.AddRange(new GridColumn[]
            {
                m_colIcon,
                _colName,
                _colDescription,
                _colPrice,
                _colQuantity,
                _colTax,
                _colTotal,
                _colDelete,
                _colId
            });
            m_gridView.GridControl = m_gridControl;
            m_gridView.Name = "m_gridView";
            m_gridView.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            m_gridView.OptionsCustomization.AllowFilter = false;
            m_gridView.OptionsMenu.EnableColumnMenu = false;
            m_gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            m_gridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            m_gridView.OptionsView.ShowGroupPanel = false;
            m_gridView.OptionsView.ShowIndicator = false;
            //
            // m_colIcon
            //
            m_colIcon.Caption = "Icon";
            m_colIcon.ColumnEdit = _repositoryItemIconEdit;
            m_colIcon.FieldName = "m_colIcon";
            m_colIcon.ImageAlignment = StringAlignment.Center;
            m_colIcon.Name = "m_colIcon";
            m_colIcon.OptionsColumn.AllowEdit = false;
            m_colIcon.OptionsColumn.AllowFocus = false;
            m_colIcon.OptionsColumn.AllowGroup = DefaultBoolean.False;
            m_colIcon.OptionsColumn.AllowIncrementalSearch = false;
            m_colIcon.OptionsColumn.AllowMove = false;
            m_colIcon.OptionsColumn.AllowShowHide = false;
            m_colIcon.OptionsColumn.AllowSize = false;
            m_colIcon.OptionsColumn.AllowSort = DefaultBoolean.False;
            m_colIcon.OptionsColumn.FixedWidth = true;
            m_colIcon.OptionsColumn.ReadOnly = true;
            m_colIcon.OptionsColumn.ShowCaption = false;
            m_colIcon.OptionsFilter.AllowFilter = false;
            m_colIcon.UnboundType = UnboundColumnType.Object;
            m_colIcon.Width = 25;
            //
            // _repositoryItemIconEdit
            //
            _repositoryItemIconEdit.Name = "_repositoryItemIconEdit";
            _repositoryItemIconEdit.ZoomAccelerationFactor = 1D;
            //
            // _colName
            //
            _colName.Caption = "Title";
            _colName.ColumnEdit = _repositoryItemProductLookup;
            _colName.FieldName = "_colName";
            _colName.FilterMode = ColumnFilterMode.DisplayText;
            _colName.Name = "_colName";
            _colName.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            _colName.UnboundType = UnboundColumnType.Object;
            _colName.Visible = true;
            _colName.VisibleIndex = 0;
            _colName.Width = 214;
            //
            // _repositoryItemProductLookup
            //
            _repositoryItemProductLookup.Buttons.AddRange(new EditorButton[] {new EditorButton(ButtonPredefines.Combo)});
            _repositoryItemProductLookup.Name = "_repositoryItemProductLookup";
            //
            // _colDescription
            //
            _colDescription.Caption = "Description";
            _colDescription.FieldName = "Description";
            _colDescription.Name = "_colDescription";
            _colDescription.Visible = true;
            _colDescription.VisibleIndex = 1;
            _colDescription.Width = 303;
            //
            // _colPrice
            //
            _colPrice.Caption = "Unit Price";
            _colPrice.FieldName = "UnitPrice";
            _colPrice.Name = "_colPrice";
            _colPrice.Visible = true;
            _colPrice.VisibleIndex = 2;
            _colPrice.Width = 165;
            //
            // _colQuantity
            //
            _colQuantity.Caption = "Qty";
            _colQuantity.ColumnEdit = _repositoryItemQuantityEdit;
            _colQuantity.FieldName = "Quantity";
            _colQuantity.Name = "_colQuantity";
            _colQuantity.Visible = true;
            _colQuantity.VisibleIndex = 3;
            _colQuantity.Width = 56;
            //
            // _repositoryItemQuantityEdit
            //
            _repositoryItemQuantityEdit.AutoHeight = false;
            _repositoryItemQuantityEdit.Mask.EditMask = "n2";
            _repositoryItemQuantityEdit.Name = "_repositoryItemQuantityEdit";
            //
            // _colTax
            //
            _colTax.Caption = "Taxes";
            _colTax.ColumnEdit = _repositoryItemTaxLookup;
            _colTax.FieldName = "_colTax";
            _colTax.Name = "_colTax";
            _colTax.UnboundType = UnboundColumnType.String;
            _colTax.Visible = true;
            _colTax.VisibleIndex = 4;
            _colTax.Width = 367;
            //
            // _repositoryItemTaxLookup
            //
            _repositoryItemTaxLookup.AutoHeight = false;
            _repositoryItemTaxLookup.Buttons.AddRange(new EditorButton[] {new EditorButton(ButtonPredefines.Combo)});
            _repositoryItemTaxLookup.Name = "_repositoryItemTaxLookup";
            _repositoryItemTaxLookup.PopupControl = _ppcTaxLookup;
            //
            // _colTotal
            //
            _colTotal.Caption = "Price";
            _colTotal.FieldName = "Total";
            _colTotal.Name = "_colTotal";
            _colTotal.OptionsColumn.AllowEdit = false;
            _colTotal.Visible = true;
            _colTotal.VisibleIndex = 5;
            _colTotal.Width = 162;
            //
            // _colDelete
            //
            _colDelete.Caption = "Delete";
            _colDelete.ColumnEdit = _repositoryItemButtonDelete;
            _colDelete.FieldName = "_colDelete";
            _colDelete.Name = "_colDelete";
            _colDelete.OptionsColumn.AllowGroup = DefaultBoolean.False;
            _colDelete.OptionsColumn.AllowIncrementalSearch = false;
            _colDelete.OptionsColumn.AllowMove = false;
            _colDelete.OptionsColumn.AllowShowHide = false;
            _colDelete.OptionsColumn.AllowSize = false;
            _colDelete.OptionsColumn.AllowSort = DefaultBoolean.False;
            _colDelete.OptionsColumn.FixedWidth = true;
            _colDelete.OptionsColumn.ShowCaption = false;
            _colDelete.OptionsFilter.AllowFilter = false;
            _colDelete.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            _colDelete.UnboundType = UnboundColumnType.Object;
            _colDelete.Visible = true;
            _colDelete.VisibleIndex = 6;
            _colDelete.Width = 20;
            //
            // _repositoryItemButtonDelete
            //
            _repositoryItemButtonDelete.AutoHeight = false;
            _repositoryItemButtonDelete.Buttons.AddRange(new EditorButton[] {new EditorButton(ButtonPredefines.Delete)});
            _repositoryItemButtonDelete.Name = "_repositoryItemButtonDelete";
            //
            // _colId
            //
            _colId.Caption = "Id";
            _colId.FieldName = "Id";
            _colId.Name = "_colId";
            //
            // m_pnlStatus
            //
            _tableLayoutPanel.SetColumnSpan(m_pnlStatus, 3);
            m_pnlStatus.Controls.Add(_txtStatus);
            m_pnlStatus.Controls.Add(_rdgStatus);
            m_pnlStatus.Controls.Add(_lblStatus);
            m_pnlStatus.Dock = DockStyle.Fill;
            m_pnlStatus.Location = new Point(18, 58);
            m_pnlStatus.Name = "m_pnlStatus";
            m_pnlStatus.Size = new Size(560, 34);
            m_pnlStatus.TabIndex = 5;
            //
            // _txtStatus
            //
            _txtStatus.Location = new Point(95, 10);
            _txtStatus.Name = "_txtStatus";
            _txtStatus.Size = new Size(20, 13);
            _txtStatus.TabIndex = 6;
            _txtStatus.Text = "None";
            //
            // _rdgStatus
            //
            _rdgStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _rdgStatus.EditValue = false;
            _rdgStatus.Enabled = false;
            _rdgStatus.Location = new Point(529, 5);
            _rdgStatus.Name = "_rdgStatus";
            _rdgStatus.Properties.Appearance.BackColor = Color.Transparent;
            _rdgStatus.Properties.Appearance.Options.UseBackColor = true;
            _rdgStatus.Properties.BorderStyle = BorderStyles.NoBorder;
            _rdgStatus.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new RadioGroupItem(),
                new RadioGroupItem()
            });
            _rdgStatus.Properties.ItemsLayout = RadioGroupItemsLayout.Flow;
            _rdgStatus.Size = new Size(26, 22);
            _rdgStatus.TabIndex = 5;
            _rdgStatus.Visible = false;
            //
            // _lblStatus
            //
            _lblStatus.Location = new Point(9, 10);
            _lblStatus.Name = "_lblStatus";
            _lblStatus.Size = new Size(31, 13);
            _lblStatus.TabIndex = 4;
            _lblStatus.Text = "Status";
            //
            // m_pnlAmount
            //
            m_pnlAmount.Controls.Add(_lblTotal);
            m_pnlAmount.Controls.Add(_checkedComboBoxTax);
            m_pnlAmount.Controls.Add(_lblDiscountAmount);
            m_pnlAmount.Controls.Add(_txtTotal);
            m_pnlAmount.Controls.Add(_txtDiscount);
            m_pnlAmount.Controls.Add(_lblTaxAmount);
            m_pnlAmount.Controls.Add(_txtTax);
            m_pnlAmount.Controls.Add(_lblSubTotal);
            m_pnlAmount.Controls.Add(_txtSubTotal);
            m_pnlAmount.Controls.Add(_lblDiscount);
            m_pnlAmount.Controls.Add(_lblTax);
            m_pnlAmount.Controls.Add(_ddbDiscount);
            m_pnlAmount.Dock = DockStyle.Fill;
            m_pnlAmount.Location = new Point(308, 381);
            m_pnlAmount.Name = "m_pnlAmount";
            m_pnlAmount.Size = new Size(270, 194);
            m_pnlAmount.TabIndex = 12;
            //
            // _lblTotal
            //
            _lblTotal.Location = new Point(9, 160);
            _lblTotal.Name = "_lblTotal";
            _lblTotal.Size = new Size(24, 13);
            _lblTotal.TabIndex = 13;
            _lblTotal.Text = "Total";
            //
            // _checkedComboBoxTax
            //
            _checkedComboBoxTax.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _checkedComboBoxTax.Location = new Point(104, 5);
            _checkedComboBoxTax.Name = "_checkedComboBoxTax";
            _checkedComboBoxTax.Properties.Buttons.AddRange(new EditorButton[] {new EditorButton(ButtonPredefines.Combo)});
            _checkedComboBoxTax.Properties.EditValueType = EditValueTypeCollection.List;
            _checkedComboBoxTax.Properties.SelectAllItemVisible = false;
            _checkedComboBoxTax.Size = new Size(161, 20);
            _checkedComboBoxTax.TabIndex = 5;
            //
            // _lblDiscountAmount
            //
            _lblDiscountAmount.Location = new Point(9, 122);
            _lblDiscountAmount.Name = "_lblDiscountAmount";
            _lblDiscountAmount.Size = new Size(41, 13);
            _lblDiscountAmount.TabIndex = 13;
            _lblDiscountAmount.Text = "Discount";
            //
            // _txtTotal
            //
            _txtTotal.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _txtTotal.Location = new Point(104, 157);
            _txtTotal.Name = "_txtTotal";
            _txtTotal.Properties.Appearance.BackColor = Color.White;
            _txtTotal.Properties.Appearance.Options.UseBackColor = true;
            _txtTotal.Properties.NullText = "0";
            _txtTotal.Properties.ReadOnly = true;
            _txtTotal.Size = new Size(161, 20);
            _txtTotal.TabIndex = 10;
            //
            // _txtDiscount
            //
            _txtDiscount.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _txtDiscount.Location = new Point(104, 119);
            _txtDiscount.Name = "_txtDiscount";
            _txtDiscount.Properties.Appearance.BackColor = Color.White;
            _txtDiscount.Properties.Appearance.Options.UseBackColor = true;
            _txtDiscount.Properties.NullText = "0";
            _txtDiscount.Properties.ReadOnly = true;
            _txtDiscount.Size = new Size(161, 20);
            _txtDiscount.TabIndex = 9;
            //
            // _lblTaxAmount
            //
            _lblTaxAmount.Location = new Point(9, 96);
            _lblTaxAmount.Name = "_lblTaxAmount";
            _lblTaxAmount.Size = new Size(18, 13);
            _lblTaxAmount.TabIndex = 11;
            _lblTaxAmount.Text = "Taxes";
            //
            // _txtTax
            //
            _txtTax.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _txtTax.Location = new Point(104, 93);
            _txtTax.Name = "_txtTax";
            _txtTax.Properties.Appearance.BackColor = Color.White;
            _txtTax.Properties.Appearance.Options.UseBackColor = true;
            _txtTax.Properties.NullText = "0";
            _txtTax.Properties.ReadOnly = true;
            _txtTax.Size = new Size(161, 20);
            _txtTax.TabIndex = 8;
            //
            // _lblSubTotal
            //
            _lblSubTotal.Location = new Point(9, 70);
            _lblSubTotal.Name = "_lblSubTotal";
            _lblSubTotal.Size = new Size(45, 13);
            _lblSubTotal.TabIndex = 9;
            _lblSubTotal.Text = "SubTotal";
            //
            // _txtSubTotal
            //
            _txtSubTotal.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _txtSubTotal.Location = new Point(104, 67);
            _txtSubTotal.Name = "_txtSubTotal";
            _txtSubTotal.Properties.Appearance.BackColor = Color.White;
            _txtSubTotal.Properties.Appearance.Options.UseBackColor = true;
            _txtSubTotal.Properties.NullText = "0";
            _txtSubTotal.Properties.ReadOnly = true;
            _txtSubTotal.Size = new Size(161, 20);
            _txtSubTotal.TabIndex = 7;
            //
            // _lblDiscount
            //
            _lblDiscount.Location = new Point(9, 31);
            _lblDiscount.Name = "_lblDiscount";
            _lblDiscount.Size = new Size(67, 13);
            _lblDiscount.TabIndex = 7;
            _lblDiscount.Text = "Discount Type";
            //
            // _lblTax
            //
            _lblTax.Location = new Point(9, 5);
            _lblTax.Name = "_lblTax";
            _lblTax.Size = new Size(29, 13);
            _lblTax.TabIndex = 5;
            _lblTax.Text = "Tax";
            //
            // _ddbDiscount
            //
            _ddbDiscount.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _ddbDiscount.Location = new Point(104, 28);
            _ddbDiscount.Name = "_ddbDiscount";
            _ddbDiscount.Properties.Buttons.AddRange(new EditorButton[] {new EditorButton(ButtonPredefines.Combo)});
            _ddbDiscount.Properties.PopupSizeable = true;
            _ddbDiscount.Size = new Size(161, 20);
            _ddbDiscount.TabIndex = 6;
            //
            // m_pnlInvoiceInformation
            //
            m_pnlInvoiceInformation.Controls.Add(_ddlTerm);
            m_pnlInvoiceInformation.Controls.Add(_lblTerm);
            m_pnlInvoiceInformation.Controls.Add(_dteInvoiceDate);
            m_pnlInvoiceInformation.Controls.Add(_dteDueDate);
            m_pnlInvoiceInformation.Controls.Add(_lblDueDate);
            m_pnlInvoiceInformation.Controls.Add(_lblInvoiceDate);
            m_pnlInvoiceInformation.Controls.Add(_lblRef);
            m_pnlInvoiceInformation.Controls.Add(_txtRef);
            m_pnlInvoiceInformation.Dock = DockStyle.Fill;
            m_pnlInvoiceInformation.Location = new Point(308, 98);
            m_pnlInvoiceInformation.Name = "m_pnlInvoiceInformation";
            m_pnlInvoiceInformation.Size = new Size(270, 114);
            m_pnlInvoiceInformation.TabIndex = 6;
            //
            // _ddlTerm
            //
            _ddlTerm.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _ddlTerm.Location = new Point(104, 31);
            _ddlTerm.Name = "_ddlTerm";
            _ddlTerm.Properties.Buttons.AddRange(new EditorButton[] {new EditorButton(ButtonPredefines.Combo)});
            _ddlTerm.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            _ddlTerm.Size = new Size(161, 20);
            _ddlTerm.TabIndex = 1;
            //
            // _lblTerm
            //
            _lblTerm.Location = new Point(9, 34);
            _lblTerm.Name = "_lblTerm";
            _lblTerm.Size = new Size(29, 13);
            _lblTerm.TabIndex = 15;
            _lblTerm.Text = "Terms";
            //
            // _dteInvoiceDate
            //
            _dteInvoiceDate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _dteInvoiceDate.EditValue = null;
            _dteInvoiceDate.Location = new Point(104, 57);
            _dteInvoiceDate.Name = "_dteInvoiceDate";
            _dteInvoiceDate.Properties.Buttons.AddRange(new EditorButton[] {new EditorButton(ButtonPredefines.Combo)});
            _dteInvoiceDate.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {new EditorButton(ButtonPredefines.Combo)});
            _dteInvoiceDate.Size = new Size(161, 20);
            _dteInvoiceDate.TabIndex = 2;
            //
            // _dteDueDate
            //
            _dteDueDate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _dteDueDate.EditValue = null;
            _dteDueDate.Location = new Point(104, 83);
            _dteDueDate.Name = "_dteDueDate";
            _dteDueDate.Properties.Buttons.AddRange(new EditorButton[] {new EditorButton(ButtonPredefines.Combo)});
            _dteDueDate.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {new EditorButton(ButtonPredefines.Combo)});
            _dteDueDate.Size = new Size(161, 20);
            _dteDueDate.TabIndex = 3;
            //
            // _lblDueDate
            //
            _lblDueDate.Location = new Point(9, 86);
            _lblDueDate.Name = "_lblDueDate";
            _lblDueDate.Size = new Size(36, 13);
            _lblDueDate.TabIndex = 7;
            _lblDueDate.Text = "Due Date";
            //
            // _lblInvoiceDate
            //
            _lblInvoiceDate.Location = new Point(9, 60);
            _lblInvoiceDate.Name = "_lblInvoiceDate";
            _lblInvoiceDate.Size = new Size(39, 13);
            _lblInvoiceDate.TabIndex = 5;
            _lblInvoiceDate.Text = "Date";
            //
            // _lblRef
            //
            _lblRef.Location = new Point(9, 8);
            _lblRef.Name = "_lblRef";
            _lblRef.Size = new Size(43, 13);
            _lblRef.TabIndex = 4;
            _lblRef.Text = "Number";
            //
            // _txtRef
            //
            _txtRef.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _txtRef.Location = new Point(104, 5);
            _txtRef.Name = "_txtRef";
            _txtRef.Properties.ReadOnly = true;
            _txtRef.Size = new Size(161, 20);
            _txtRef.TabIndex = 0;
            //
            // m_pnlDisplayCurrency
            //
            _tableLayoutPanel.SetColumnSpan(m_pnlDisplayCurrency, 3);
            m_pnlDisplayCurrency.Controls.Add(_txtExchangeRate);
            m_pnlDisplayCurrency.Controls.Add(_lblExchangeRate);
            m_pnlDisplayCurrency.Controls.Add(_ddlDisplayCurrency);
            m_pnlDisplayCurrency.Controls.Add(_lblDisplayCurrency);
            m_pnlDisplayCurrency.Dock = DockStyle.Fill;
            m_pnlDisplayCurrency.Location = new Point(18, 18);
            m_pnlDisplayCurrency.Name = "m_pnlDisplayCurrency";
            m_pnlDisplayCurrency.Size = new Size(560, 34);
            m_pnlDisplayCurrency.TabIndex = 13;
            //
            // _txtExchangeRate
            //
            _txtExchangeRate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _txtExchangeRate.Location = new Point(396, 7);
            _txtExchangeRate.Name = "_txtExchangeRate";
            _txtExchangeRate.Properties.Mask.EditMask = "n8";
            _txtExchangeRate.Properties.Mask.MaskType = MaskType.Numeric;
            _txtExchangeRate.Properties.NullText = "0";
            _txtExchangeRate.Size = new Size(159, 20);
            _txtExchangeRate.TabIndex = 11;
            //
            // _lblExchangeRate
            //
            _lblExchangeRate.Location = new Point(301, 10);
            _lblExchangeRate.Name = "_lblExchangeRate";
            _lblExchangeRate.Size = new Size(73, 13);
            _lblExchangeRate.TabIndex = 7;
            _lblExchangeRate.Text = "Exchange Rate";
            //
            // _ddlDisplayCurrency
            //
            _ddlDisplayCurrency.Location = new Point(95, 7);
            _ddlDisplayCurrency.Name = "_ddlDisplayCurrency";
            _ddlDisplayCurrency.Properties.Buttons.AddRange(new EditorButton[] {new EditorButton(ButtonPredefines.Combo)});
            _ddlDisplayCurrency.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            _ddlDisplayCurrency.Size = new Size(150, 20);
            _ddlDisplayCurrency.TabIndex = 6;
            //
            // _lblDisplayCurrency
            //
            _lblDisplayCurrency.Location = new Point(9, 10);
            _lblDisplayCurrency.Name = "_lblDisplayCurrency";
            _lblDisplayCurrency.Size = new Size(81, 13);
            _lblDisplayCurrency.TabIndex = 5;
            _lblDisplayCurrency.Text = "Display Currency";
            //
            // CtrlInvoiceBaseDetails
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_tableLayoutPanel);
            Name = "CtrlInvoiceBaseDetails";
            ((ISupportInitialize) m_bdsViewModel).EndInit();
            ((ISupportInitialize) m_bdsEntity).EndInit();
            _tableLayoutPanel.ResumeLayout(false);
            ((ISupportInitialize) m_pnlContactInformation).EndInit();
            m_pnlContactInformation.ResumeLayout(false);
            m_pnlContactInformation.PerformLayout();
            ((ISupportInitialize) m_pnlItemList).EndInit();
            m_pnlItemList.ResumeLayout(false);
            ((ISupportInitialize) _ppcTaxLookup).EndInit();
            _ppcTaxLookup.ResumeLayout(false);
            ((ISupportInitialize) _chkTaxList).EndInit();
            ((ISupportInitialize) m_gridControl).EndInit();
            ((ISupportInitialize) m_gridView).EndInit();
            ((ISupportInitialize) _repositoryItemIconEdit).EndInit();
            ((ISupportInitialize) _repositoryItemProductLookup).EndInit();
            ((ISupportInitialize) _repositoryItemQuantityEdit).EndInit();
            ((ISupportInitialize) _repositoryItemTaxLookup).EndInit();
            ((ISupportInitialize) _repositoryItemButtonDelete).EndInit();
            ((ISupportInitialize) m_pnlStatus).EndInit();
            m_pnlStatus.ResumeLayout(false);
            m_pnlStatus.PerformLayout();
            ((ISupportInitialize) _rdgStatus.Properties).EndInit();
            ((ISupportInitialize) m_pnlAmount).EndInit();
            m_pnlAmount.ResumeLayout(false);
            m_pnlAmount.PerformLayout();
            ((ISupportInitialize) _checkedComboBoxTax.Properties).EndInit();
            ((ISupportInitialize) _txtTotal.Properties).EndInit();
            ((ISupportInitialize) _txtDiscount.Properties).EndInit();
            ((ISupportInitialize) _txtTax.Properties).EndInit();
            ((ISupportInitialize) _txtSubTotal.Properties).EndInit();
            ((ISupportInitialize) _ddbDiscount.Properties).EndInit();
            ((ISupportInitialize) m_pnlInvoiceInformation).EndInit();
            m_pnlInvoiceInformation.ResumeLayout(false);
            m_pnlInvoiceInformation.PerformLayout();
            ((ISupportInitialize) _ddlTerm.Properties).EndInit();
            ((ISupportInitialize) _dteInvoiceDate.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize) _dteInvoiceDate.Properties).EndInit();
            ((ISupportInitialize) _dteDueDate.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize) _dteDueDate.Properties).EndInit();
            ((ISupportInitialize) _txtRef.Properties).EndInit();
            ((ISupportInitialize) m_pnlDisplayCurrency).EndInit();
            m_pnlDisplayCurrency.ResumeLayout(false);
            m_pnlDisplayCurrency.PerformLayout();
            ((ISupportInitialize) _txtExchangeRate.Properties).EndInit();
            ((ISupportInitialize) _ddlDisplayCurrency.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
