/*
 * Builds a scrollable form of typed input controls from a list of field metadata, and reads the
 * edited values back into the same extension dictionary. Setting Data rebuilds everything: fields
 * are grouped into one titled section per section name, and each section holds a two-column table
 * with a label and an input on each row. Each input carries its metadata in Tag. Getting Data
 * walks those tables row by row, uses the Tag to pick a conversion, and writes each value into the
 * object that was set, which is then returned. Input_Validating keeps focus on entries that are
 * out of range or too long, an edit in any input raises a Data property change, and SetEnabled
 * toggles read-only state over the same rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Popup;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Global;
using PELDEBEX.Library.ClientLibrary;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// Generic user control that edits the custom fields of a bound entity. Data must be set before
    /// it is read, because the getter writes into the object the setter stored. FocusInput and
    /// SetEnabled find no inputs until Data has been set.
    /// </summary>
    public class CtrlCustomFields<TViewModel, TEntity> : CtrlBindable<TViewModel, TEntity>
        where TViewModel : ViewModelBase<TEntity>
        where TEntity : IObjectBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Logger created for the declaring type of the constructor, used only to record errors
        /// raised while a date popup opens.
        /// </summary>
        private readonly ILogger _logger;
        /// <summary>
        /// Value that date editors treat as empty. It is the smallest value SqlDateTime can
        /// represent, so an empty date is a real DateTime rather than null.
        /// </summary>
        private readonly DateTime _nullDate;
        
        /// <summary>
        /// One table per section name, holding that section's label and input rows. Rows are
        /// contiguous from zero, so RowStyles.Count equals the number of input rows; the Data
        /// getter and SetEnabled rely on this. The setter replaces this dictionary with a
        /// case-insensitive one.
        /// </summary>
        private Dictionary<string, TableLayoutPanel> _dataLayouts;
        
        /// <summary>
        /// The object last assigned to Data. The getter mutates its extension dictionary in place
        /// and returns this same instance.
        /// </summary>
        private CustomFieldsData _customFields;

        private IContainer components;
        /// <summary>
        /// Scrolling host that fills the control and contains m_tableLayout, so many sections can
        /// scroll vertically.
        /// </summary>
        private XtraScrollableControl m_scrollableControl;

        /// <summary>
        /// Single-column outer table. Each section group is added to it as one row, in the order
        /// its section name first appears in the sorted metadata.
        /// </summary>
        protected TableLayoutPanel m_tableLayout;

        #region Contructor

        /// <summary>
        /// Sets up logging and the empty-date marker before InitializeComponent builds the
        /// scrollable host and outer table. No field inputs exist until Data is set.
        /// </summary>
        protected CtrlCustomFields()
        {
            _logger =
                AppLogger.CreateLogger(
                    MethodInfo.GetCurrentMethod()?.DeclaringType);
            
            _nullDate = SqlDateTime.MinValue.Value;
            _dataLayouts = new Dictionary<string, TableLayoutPanel>();
            InitializeComponent();
        }

        public void FocusInput()
        {
            // Takes the first table the dictionary yields, then focuses the input in its first row
            // at column 1. Nothing happens when there are no sections or the first section has no
            // rows.
            TableLayoutPanel? dataLayout = null;
            foreach(TableLayoutPanel layout in _dataLayouts.Values)
            {
                dataLayout = layout;
                break;
            }
            dataLayout?.GetControlFromPosition(1, 0)?.Focus();
        }

        #endregion Constructor
        #region Properties

        public CustomFieldsData Data
        {
            get
            {
                // Walks every section and every row. The input always sits in column 1, and its
                // Tag holds the metadata that picks the conversion. Results are written under the
                // field's Name, so a field keeps its previous value whenever a branch breaks out
                // early.
                foreach (var layout in _dataLayouts.Values)
                {
                    for(int irow = 0; irow < layout.RowStyles.Count; irow++)
                    {
                        Control input = layout.GetControlFromPosition(1, irow)!;
                        IEntityMeta dataMeta = (IEntityMeta)input.Tag;
                        switch (dataMeta.DataType)
                        {
                            case DataType.Short:
                                // A SpinEdit whose EditValue is null has been left empty. The
                                // stored value then stays as it was instead of becoming zero.
                                SpinEdit shtInput = (SpinEdit)input;
                                if (shtInput.EditValue == null)
                                {
                                    break;
                                }
                                // Explicitly converting a decimal outside short's range throws
                                // OverflowException. Input_Validating rejects such values when the
                                // input loses focus.
                                _customFields.Extension.Extensions[dataMeta.Name] = (short)shtInput.Value;
                                break;
                            case DataType.Integer:
                                SpinEdit intInput = (SpinEdit)input;
                                if (intInput.EditValue == null)
                                {
                                    break;
                                }
                                _customFields.Extension.Extensions[dataMeta.Name] = (int)intInput.Value;
                                break;
                            case DataType.Long:
                                SpinEdit longInput = (SpinEdit)input;
                                if (longInput.EditValue == null)
                                {
                                    break;
                                }
                                _customFields.Extension.Extensions[dataMeta.Name] = (long)longInput.Value;
                                break;
                            case DataType.Float:
                                SpinEdit floatInput = (SpinEdit)input;
                                if (floatInput.EditValue == null)
                                {
                                    break;
                                }
                                _customFields.Extension.Extensions[dataMeta.Name] = (float)floatInput.Value;
                                break;
                            case DataType.Double:
                                SpinEdit doubleInput = (SpinEdit)input;
                                if (doubleInput.EditValue == null)
                                {
                                    break;
                                }
                                _customFields.Extension.Extensions[dataMeta.Name] = (double)doubleInput.Value;
                                break;
                            case DataType.Currency:
                                SpinEdit currInput = (SpinEdit)input;
                                if (currInput.EditValue == null)
                                {
                                    break;
                                }
                                // Currency is stored as the SpinEdit's decimal Value without
                                // conversion, which matches the direct decimal unboxing the setter
                                // uses for this type.
                                _customFields.Extension.Extensions[dataMeta.Name] = currInput.Value;
                                break;
                            case DataType.XmlString:
                            case DataType.String:
                                TextEdit txtInput = (TextEdit)input;
                                // String fields are always written, so clearing the text stores an
                                // empty string rather than keeping the old value.
                                _customFields.Extension.Extensions[dataMeta.Name] = txtInput.Text;
                                break;
                            case DataType.Guid:
                                TextEdit guidInput = (TextEdit)input;
                                // An empty text means "no identifier", and the stored value is
                                // left as it was. Text that is not a complete identifier, such as
                                // partial input, also leaves the stored value as it was.
                                if (!Guid.TryParse((string)guidInput.EditValue, out Guid guidValue))
                                {
                                    break;
                                }
                                _customFields.Extension.Extensions[dataMeta.Name] = guidValue;
                                break;
                            case DataType.Boolean:
                            case DataType.YesNo:
                                CheckEdit boolInput = (CheckEdit)input;
                                // Stores EditValue as it stands. The setter initialises it to
                                // false when no value was stored, so a field that was never set
                                // still produces a bool.
                                _customFields.Extension.Extensions[dataMeta.Name] = boolInput.EditValue;
                                break;
                            case DataType.Date:
                                DateEdit dateInput = (DateEdit)input;
                                if (dateInput.EditValue == null)
                                {
                                    break;
                                }
                                _customFields.Extension.Extensions[dataMeta.Name] = dateInput.DateTime;
                                break;
                            case DataType.Time:
                                TimeEdit timeInput = (TimeEdit)input;
                                if (timeInput.EditValue == null)
                                {
                                    break;
                                }
                                _customFields.Extension.Extensions[dataMeta.Name] = timeInput.Time;
                                break;
                            case DataType.GeneralDateTime:
                            case DataType.ApplicationTime:
                                // The composite input is a panel whose Controls[0] is the date
                                // editor and Controls[1] the time editor. The setter adds them in
                                // that order, and this code depends on it.
                                FlowLayoutPanel dateTimeInput = (FlowLayoutPanel)input;
                                DateEdit datePart = (DateEdit)dateTimeInput.Controls[0];
                                TimeEdit timePart = (TimeEdit)dateTimeInput.Controls[1];
                                if (datePart.EditValue == null || timePart.EditValue == null)
                                {
                                    break;
                                }
                                // Takes year, month and day from the date part, and hour, minute
                                // and second from the time part. For a time of 14:30:15.250, the
                                // stored value is 14:30:15 on the chosen day, and the 250
                                // milliseconds are dropped.
                                _customFields.Extension.Extensions[dataMeta.Name] =
                                    new DateTime(datePart.DateTime.Year,
                                        datePart.DateTime.Month,
                                        datePart.DateTime.Day,
                                        timePart.Time.Hour, timePart.Time.Minute, timePart.Time.Second);
                                break;
                            case DataType.List :
                                // List fields are always written as a list of strings, even an
                                // empty one, so unchecking everything clears the stored selection.
                                if (dataMeta.AllowMultipleSelect)
                                {
                                    CheckedComboBoxEdit listInput = (CheckedComboBoxEdit)input;
                                    IList<string> valuesList = new List<string>();
                                    foreach (object chkItem in listInput.Properties.GetItems().GetCheckedValues())
                                    {
                                        if(chkItem is string item)
                                            valuesList.Add(item);
                                    }
                                    // Only checked values that are strings are kept, in the order
                                    // GetCheckedValues returns them.
                                    _customFields.Extension.Extensions[dataMeta.Name] = valuesList;
                                }
                                else
                                {
                                    ComboBoxEdit cmbInput = (ComboBoxEdit)input;
                                    IList<string> valuesList = new List<string>();
                                    // A single-select field stores a list of zero or one item.
                                    // Blank or whitespace-only text becomes an empty list.
                                    if (!string.IsNullOrWhiteSpace(cmbInput.Text))
                                    {
                                        valuesList.Add(cmbInput.Text);
                                    }
                                    _customFields.Extension.Extensions[dataMeta.Name] = valuesList;
                                }
                                break;
                        }
                    }
                }
                // Returns the same instance that was assigned, now holding the values read from
                // the inputs.
                return _customFields;
            }
            set
            {
                // Keeps the caller's object so the getter can write edits back into it.
                _customFields = value;
                // Clearing removes the old section groups, which are then disposed with their inputs.
                Control[] oldSections = m_tableLayout.Controls.Cast<Control>().ToArray();
                m_tableLayout.Controls.Clear();
                foreach (Control oldSection in oldSections)
                {
                    oldSection.Dispose();
                }

                // Sorts the caller's Metadatas list in place. Both passes below, and therefore
                // section order and row order, follow this sorted order.
                EntityMetaComparer comparer = new EntityMetaComparer();
                value.Metadatas.Sort(comparer);

                // Section names are matched case-insensitively, so "Info" and "info" share one
                // group. A blank name falls back to "General".
                _dataLayouts = new Dictionary<string, TableLayoutPanel>(StringComparer.OrdinalIgnoreCase);
                Dictionary<string, int> rowCounters = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                // First pass: creates one titled group and an empty two-column table per distinct
                // section name, and starts its row counter at zero. A section whose fields are all
                // filtered out in the second pass still keeps its group, with an empty table.
                foreach (var meta in value.Metadatas)
                {
                    string sectionName = meta.SectionName;
                    if (string.IsNullOrWhiteSpace(sectionName))
                    {
                        sectionName = "General";
                    }
                    if(!_dataLayouts.ContainsKey(sectionName))
                    {
                        GroupControl grpSection = GetCustomFieldSection(sectionName);
                        TableLayoutPanel dataTableLayout = GetNewTableLayout();
                        dataTableLayout.RowStyles.Clear();
                        grpSection.Controls.Add(dataTableLayout);
                        m_tableLayout.Controls.Add(grpSection);
                        _dataLayouts.Add(sectionName, dataTableLayout);
                        rowCounters.Add(sectionName, 0);
                    }
                }

                m_tableLayout.RowStyles.Clear();
                // Second pass: adds one label-and-input row per field to its section's table. The
                // row index comes from the section's own counter.
                foreach (var meta in value.Metadatas)
                {
                    string sectionName = meta.SectionName;
                    if (string.IsNullOrWhiteSpace(sectionName))
                    {
                        sectionName = "General";
                    }
                    // The first pass registered every section name, so this lookup always succeeds
                    // here.
                    if (!_dataLayouts.ContainsKey(sectionName))
                    {
                        continue;
                    }
                    TableLayoutPanel dataLayout = _dataLayouts[sectionName];
                    int rowIndex = rowCounters[sectionName];

                    // A field limited to specific meta types is skipped when the value's MetaType
                    // is not among them. A field with no meta types, or a value with no MetaType,
                    // is always shown. Skipping before the row style is added and before the
                    // counter moves keeps the rows contiguous.
                    if (meta.MetaTypes.Count > 0
                        && value.MetaType != null
                        && meta.MetaTypes.Any(e => e.Id == value.MetaType.Id) == false)
                    {
                        continue;
                    }
                    
                    // Every row is a fixed 30 pixels, and this row style is what makes the row
                    // count visible to the getter and SetEnabled.
                    dataLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 30));

                    Label lblMetaName = new Label
                    {
                        Margin = new Padding(0, 6, 0, 0),
                        Text = meta.Description + " :",
                        AutoSize = true,
                        AutoEllipsis = true
                    };

                    dataLayout.Controls.Add(lblMetaName, 0, rowIndex);

                    object? dataValue = null;
                    // When Extension is null, or the field has no stored entry, dataValue stays
                    // null and the input starts empty.
                    value.Extension?.Extensions.TryGetValue(meta.Name, out dataValue); 
                    
                    switch(meta.DataType)
                    {
                        case DataType.Short:
                        case DataType.Integer:
                        case DataType.Long:
                        case DataType.Currency:
                            SpinEdit intInput = new SpinEdit {Width = 205};
                            // Short, Integer, Long and Currency all use a spinner without a
                            // fractional part.
                            intInput.Properties.IsFloatValue = false; 
                            intInput.Tag = meta;
                            if (dataValue != null)
                            {
                                if (meta.DataType == DataType.Currency)
                                {
                                    // Currency is unboxed directly, so the stored object must be a
                                    // boxed decimal. Any other type here throws
                                    // InvalidCastException. The other integral types go through
                                    // Convert.ToDecimal, which accepts any numeric box.
                                    intInput.Value = (decimal)dataValue;
                                }
                                else
                                {
                                    intInput.Value = Convert.ToDecimal(dataValue);
                                }
                            }
                            intInput.Validating += Input_Validating;
                            intInput.ValueChanged += InputValueChanged;
                            dataLayout.Controls.Add(intInput, 1, rowIndex);
                            break;
                        case DataType.Float:
                        case DataType.Double:
                            SpinEdit floatInput = new SpinEdit();
                            floatInput.Properties.IsFloatValue = true;
                            floatInput.Tag = meta;
                            if (dataValue != null)
                            {
                                floatInput.Value = Convert.ToDecimal(dataValue);
                            }
                            floatInput.Validating += Input_Validating;
                            floatInput.ValueChanged += InputValueChanged;
                            dataLayout.Controls.Add(floatInput, 1, rowIndex);
                            break;
                        case DataType.Guid:
                        case DataType.String:
                        case DataType.XmlString:
                            TextEdit txtInput = new TextEdit() {Width = 205, Tag = meta};
                            if (dataValue != null)
                            {
                                // Guid values are shown as their string form, which the getter
                                // parses back with Guid.TryParse.
                                txtInput.Text = dataValue.ToString();
                            }
                            txtInput.Validating += Input_Validating;
                            txtInput.TextChanged += InputValueChanged;
                            dataLayout.Controls.Add(txtInput, 1, rowIndex);
                            break;
                        case DataType.Boolean:
                        case DataType.YesNo:
                            // A missing boolean starts as false, so the check box never starts in
                            // a null state.
                            CheckEdit boolInput = new CheckEdit {Tag = meta, Text = "", EditValue = dataValue ?? false};
                            boolInput.CheckedChanged += InputValueChanged;
                            dataLayout.Controls.Add(boolInput, 1, rowIndex);
                            break;
                        case DataType.Date :
                            DateEdit dateInput = new DateEdit {Width = 205};
                            dateInput.Properties.NullDate = _nullDate;
                            dateInput.Properties.NullText = LanguageService.GetString("lblDateNullText");
                            dateInput.Tag = meta;
                            // A missing date is shown as the null date, so the editor displays the
                            // localized null text instead of a real date.
                            dateInput.EditValue = dataValue ?? dateInput.Properties.NullDate;
                            dateInput.Properties.Popup += DateInput_Popup;
                            dateInput.DateTimeChanged += InputValueChanged;
                            dataLayout.Controls.Add(dateInput, 1, rowIndex);
                            break;
                        case DataType.Time:
                            // The time editor starts with a null EditValue and blank null text, so
                            // a missing time shows as empty. The getter then skips it because
                            // EditValue stays null.
                            TimeEdit timeInput = new TimeEdit {Properties = {NullText = ""}};
                            timeInput.Properties.AllowNullInput = DefaultBoolean.False;
                            timeInput.EditValue = null;
                            timeInput.Tag = meta;
                            if (dataValue != null)
                            {
                                timeInput.EditValue = dataValue;
                            }
                            timeInput.TextChanged += InputValueChanged;
                            dataLayout.Controls.Add(timeInput, 1, rowIndex);
                            break;
                        case DataType.GeneralDateTime:
                        case DataType.ApplicationTime:
                            FlowLayoutPanel flowLayout = new FlowLayoutPanel
                                {Padding = new Padding(0), Margin = new Padding(0), Dock = DockStyle.Fill, Tag = meta};
                            DateEdit datePart = new DateEdit();
                            datePart.Properties.NullDate = _nullDate;
                            datePart.Properties.NullText = "lblDateNullText";
                            datePart.Properties.Popup += DateInput_Popup;
                            TimeEdit timePart = new TimeEdit {Properties = {NullText = ""}};
                            timePart.Properties.AllowNullInput = DefaultBoolean.False;
                            timePart.EditValue = null;
                            datePart.Tag = meta;
                            timePart.Tag = meta;
                            flowLayout.Controls.Add(datePart);
                            flowLayout.Controls.Add(timePart);
                            flowLayout.Height = datePart.Height + 4;
                            // Sizes the panel so both editors fit on one line. Height is the date
                            // editor's height plus 4 pixels.
                            flowLayout.Width = datePart.Width + timePart.Right + 20;
                            if (dataValue != null)
                            {
                                // One stored DateTime feeds both parts: the date editor gets the
                                // date portion, and the time editor takes its time of day. The
                                // value must be a boxed DateTime, or the cast throws
                                // InvalidCastException.
                                datePart.EditValue = ((DateTime) dataValue).Date;
                                timePart.EditValue = (DateTime) dataValue;
                            }
                            else
                            {
                                datePart.EditValue = datePart.Properties.NullDate;
                            }
                            datePart.Validating += Input_Validating;
                            timePart.Validating += Input_Validating;
                            datePart.DateTimeChanged += InputValueChanged;
                            timePart.TextChanged += InputValueChanged;
                            dataLayout.Controls.Add(flowLayout, 1, rowIndex);
                            break;
                        case DataType.List:
                            // Collects the stored selections, if the stored value is a list of
                            // strings, so each offered item can be matched against them. A stored
                            // value absent from meta.DataValues is not shown.
                            HashSet<string> hitList1 = new HashSet<string>();
                            if ((dataValue is IList<string>))
                            {
                                foreach (var item in (IList<string>) dataValue)
                                {
                                    hitList1.Add(item);
                                }
                            }
                            
                            if (meta.AllowMultipleSelect)
                            {
                                CheckedComboBoxEdit chkedListInput = new CheckedComboBoxEdit();
                                // Checked items are joined in the display text with the
                                // application's shared custom-field separator.
                                chkedListInput.Properties.SeparatorChar = Global.Global.ComboCustomFieldSeparatorChar;
                                chkedListInput.Width = 205;
                                chkedListInput.Tag = meta;
                                if (meta.DataValues != null)
                                {
                                    foreach (var item in meta.DataValues)
                                    {
                                        // Add returns the new item's index, which is used to check
                                        // that same item when it was previously selected.
                                        int insertedIndex = chkedListInput.Properties.Items.Add(item);
                                        if (hitList1.Contains(item))
                                        {
                                            chkedListInput.Properties.Items[insertedIndex].CheckState =
                                                CheckState.Checked;
                                        }
                                    }
                                }

                                chkedListInput.Validating += Input_Validating;
                                chkedListInput.EditValueChanged += InputValueChanged;
                                dataLayout.Controls.Add(chkedListInput, 1, rowIndex);
                            }
                            else
                            {
                                ComboBoxEdit listInput = new ComboBoxEdit();
                                listInput.Width = 205;
                                listInput.Tag = meta;
                                if (meta.DataValues != null)
                                {
                                    foreach (var item in meta.DataValues)
                                    {
                                        listInput.Properties.Items.Add(item);
                                        if (hitList1.Contains(item))
                                        {
                                            // For a single-select field, the text is set to each
                                            // matching item in turn, so the last match in
                                            // DataValues order wins.
                                            listInput.Text = item;
                                        }
                                    }
                                }

                                listInput.Validating += Input_Validating;
                                listInput.SelectedValueChanged += InputValueChanged;
                                dataLayout.Controls.Add(listInput, 1, rowIndex);
                            }
                            break;
                    }
                    // The counter advances only for rows actually added. This keeps each section's
                    // rows at indices 0 to n-1.
                    rowCounters[sectionName]++;
                }
                
                // Each section table's height is the sum of its row heights, rounded up. Four
                // 30-pixel rows give 120.
                foreach(var layout in _dataLayouts.Values)
                {
                    int totalHeight = 0;
                    foreach(RowStyle rowStyle in layout.RowStyles)
                    {
                        totalHeight += (int)Math.Ceiling(rowStyle.Height);
                    }
                    layout.Height = totalHeight;
                }
            }
        }

        private void InputValueChanged(object sender, EventArgs e)
        {
            // Any edit raises a change for Data. A binding that then reads Data runs the getter,
            // which copies all inputs into the extension dictionary.
            OnPropertyChanged("Data");
        }
        
        private TableLayoutPanel GetNewTableLayout()
        {
            // Two columns: a fixed 140-pixel label column, and an input column that takes the
            // remaining width. RowCount starts at zero because the setter adds rows one by one.
            return new TableLayoutPanel
            {
                ColumnCount = 2,
                ColumnStyles =
                {
                    new ColumnStyle(SizeType.Absolute, 140F),
                    new ColumnStyle(SizeType.Percent, 100F)
                },
                Location = new Point(17, 35),
                Margin = new Padding(15),
                RowCount = 0,
                AutoSize = true,
                TabIndex = 2
            };
        }

        private GroupControl GetCustomFieldSection(string title)
        {
            // The section's name is used both as the group's Name and as its visible caption.
            return new GroupControl()
            {
                AutoSize = true,
                Location = new Point(18, 18),
                Name = title,
                Size = new Size(546, 101),
                TabIndex = 0,
                Text = title,
                Anchor = ((AnchorStyles.Left | AnchorStyles.Right)),
                Appearance =
                {
                    BackColor = Color.White,
                    Options =
                    {
                        UseBackColor = true
                    }
                },
                LookAndFeel =
                {
                    Style = LookAndFeelStyle.Flat,
                    UseDefaultLookAndFeel = false
                }
            };
        }

        private void Input_Validating(object sender, CancelEventArgs e)
        {
            // Every validated input carries its field metadata in Tag, which picks the check.
            // Setting e.Cancel keeps focus in the input after the warning has been shown.
            IEntityMeta meta = (IEntityMeta)((Control) sender).Tag;
            switch (meta.DataType)
            {
                case DataType.Short:
                    decimal shtVal = ((SpinEdit) sender).Value;
                    // Compares the decimal value against short's bounds before the getter's
                    // explicit cast could overflow. For example, 40000 is rejected.
                    if ((shtVal < short.MinValue) || (shtVal > short.MaxValue))
                    {
                        PELDEBEXMessageBox.Show(this, LanguageService.GetString("CustomFieldsOutOfRangeMsg"),
                            LanguageService.GetString("CustomFieldsOutOfRangeTitle"), MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        e.Cancel = true;
                    }
                    break;
                case DataType.Integer:
                    decimal intVal = ((SpinEdit) sender).Value;
                    if ((intVal < int.MinValue) || (intVal > int.MaxValue))
                    {
                        PELDEBEXMessageBox.Show(this, LanguageService.GetString("CustomFieldsOutOfRangeMsg"),
                            LanguageService.GetString("CustomFieldsOutOfRangeTitle"), MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        e.Cancel = true;
                    }
                    break;
                case DataType.Float:
                    decimal floatVal = ((SpinEdit) sender).Value;
                    // Widens the value to double to compare it against float's bounds.
                    if (((double)floatVal < float.MinValue) || ((double)floatVal > float.MaxValue))
                    {
                        PELDEBEXMessageBox.Show(this, LanguageService.GetString("CustomFieldsOutOfRangeMsg"),
                            LanguageService.GetString("CustomFieldsOutOfRangeTitle"), MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        e.Cancel = true;
                    }
                    break;
                case DataType.Guid:
                    string guidVal = ((TextEdit) sender).Text;
                    // Empty text is accepted as "no identifier". Only non-empty text must parse as
                    // a Guid.
                    if (!string.IsNullOrEmpty(guidVal))
                    {
                        bool isValid = Guid.TryParse(guidVal, out Guid resVal);
                        if (!isValid)
                        {
                            PELDEBEXMessageBox.Show(this, LanguageService.GetString("CustomFieldsInvalidGuidMsg"),
                                LanguageService.GetString("CustomFieldsInvalidGuidTitle"), MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            e.Cancel = true;
                        }
                    }
                    break;
                case DataType.String:
                case DataType.XmlString:
                    string stringVal = ((TextEdit) sender).Text;
                    if (!string.IsNullOrEmpty(stringVal))
                    {
                        // The text length must not exceed the column length in the field metadata.
                        if (stringVal.Length > meta.ColumnLength)
                        {
                            PELDEBEXMessageBox.Show(this,
                                LanguageService.GetString("CustomFieldsInvalidStringMsg"),
                                LanguageService.GetString("CustomFieldsInvalidStringTitle"), MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            e.Cancel = true;
                            e.Cancel = true;
                        }
                    }
                    break;
                case DataType.List:
                    // Builds the same list the getter would store, then checks its JSON length
                    // against the column length, because the list is measured in its serialized
                    // form.
                    IList<string> listVal = new List<string>();
                    if (meta.AllowMultipleSelect)
                    {
                        CheckedComboBoxEdit lstInput = (CheckedComboBoxEdit) sender;
                        foreach (object chkItem in lstInput.Properties.GetItems().GetCheckedValues())
                        {
                            if(chkItem is string item)
                                listVal.Add(item);
                        }
                    }
                    else
                    {
                        ComboBoxEdit lstInput = (ComboBoxEdit) sender;
                        // A single-select field adds its text even when it is empty, so an empty
                        // selection is measured as a one-item list.
                        listVal.Add(lstInput.Text);
                    }
                    if (JsonUtils.ToJson(listVal).Length > meta.ColumnLength)
                    {
                        PELDEBEXMessageBox.Show(this,
                            LanguageService.GetString("CustomFieldsInvalidStringMsg"),
                            LanguageService.GetString("CustomFieldsInvalidStringTitle"), MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        e.Cancel = true;
                        e.Cancel = true;
                    }
                    break;
            }
        }
        
        #endregion Properties

        /// <summary>
        /// Inputs are switched to read-only, not disabled, so their values stay readable. The match
        /// is on the exact runtime type, so CheckedComboBoxEdit, which is a distinct type, has its
        /// own branch.
        /// </summary>
        public void SetEnabled(bool isEnabled)
        {
            // Uses the same row walk as the Data getter: column 1 of each row, for as many rows as
            // there are row styles.
            foreach (var layout in _dataLayouts.Values)
            {
                for(int irow = 0; irow < layout.RowStyles.Count; irow++)
                {
                    Control input = layout.GetControlFromPosition(1, irow)!;
                    Type controlType = input.GetType();
                    if (controlType == typeof(SpinEdit))
                    {
                        SpinEdit shtInput = (SpinEdit)input;
                        shtInput.Properties.ReadOnly = !isEnabled;
                    }
                    else if(controlType == typeof(TextEdit))
                    {
                        TextEdit txtInput = (TextEdit)input;
                        txtInput.Properties.ReadOnly = !isEnabled;
                    }
                    else if(controlType == typeof(DateEdit))
                    {
                        DateEdit dateInput = (DateEdit)input;
                        dateInput.Properties.ReadOnly = !isEnabled;
                    }
                    else if(controlType == typeof(TimeEdit))
                    {
                        TimeEdit timeInput = (TimeEdit)input;
                        timeInput.Properties.ReadOnly = !isEnabled;
                    }
                    else if(controlType == typeof(CheckEdit))
                    {
                        CheckEdit boolInput = (CheckEdit)input;
                        boolInput.Properties.ReadOnly = !isEnabled;
                    }
                    else if(controlType == typeof(ComboBoxEdit))
                    {
                        ComboBoxEdit lstInput = (ComboBoxEdit)input;
                        lstInput.Properties.ReadOnly = !isEnabled;
                    }
                    else if(controlType == typeof(CheckedComboBoxEdit))
                    {
                        CheckedComboBoxEdit chkInput = (CheckedComboBoxEdit)input;
                        chkInput.Properties.ReadOnly = !isEnabled;
                    }
                    else if(controlType == typeof(FlowLayoutPanel))
                    {
                        // The composite date-and-time input has no ReadOnly of its own, so both of
                        // its parts are toggled together.
                        FlowLayoutPanel dateTimeInput = (FlowLayoutPanel)input;
                        DateEdit datePart = (DateEdit)dateTimeInput.Controls[0];
                        TimeEdit timePart = (TimeEdit)dateTimeInput.Controls[1];
                        datePart.Properties.ReadOnly = timePart.Properties.ReadOnly = !isEnabled;
                    }
                }
            }
        }

        private void DateInput_Popup(object sender, EventArgs e)
        {
            try
            {
                // When the popup of an empty date editor opens, the calendar would start at the
                // null date. It is moved to today instead. This runs only for date popups, and a
                // failure is logged rather than thrown.
                if (sender is IPopupControl ipcTest && ipcTest.PopupWindow is PopupDateEditForm pdform)
                {
                    if (pdform.Calendar.DateTime == _nullDate)
                    {
                        pdform.Calendar.DateTime = DateTime.Today;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error");
            }
        }

        private void Control_SizeChanged(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container. The controls themselves are released by the base
            // class's disposal of the control tree.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed frame: a scroll host that fills the control and contains the
        /// single-column outer table. That table starts with one auto-size row style, which the
        /// Data setter clears before adding sections.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            m_scrollableControl = new XtraScrollableControl();
            m_tableLayout = new TableLayoutPanel();
            m_scrollableControl.SuspendLayout();
            SuspendLayout();
            // 
            // m_scrollableControl
            // 
            m_scrollableControl.AutoScrollMargin = new Size(0, 24);
            m_scrollableControl.Controls.Add(m_tableLayout);
            m_scrollableControl.Dock = DockStyle.Fill;
            m_scrollableControl.Location = new Point(0, 0);
            m_scrollableControl.Name = nameof(m_scrollableControl);
            m_scrollableControl.Size = new Size(724, 600);
            m_scrollableControl.TabIndex = 0;
            // 
            // m_tableLayout
            // 
            m_tableLayout.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_tableLayout.AutoSize = true;
            m_tableLayout.ColumnCount = 1;
            m_tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayout.Location = new Point(0, 0);
            m_tableLayout.Name = nameof(m_tableLayout);
            m_tableLayout.Padding = new Padding(15);
            m_tableLayout.RowCount = 1;
            m_tableLayout.RowStyles.Add(new RowStyle());
            m_tableLayout.Size = new Size(724, 128);
            m_tableLayout.TabIndex = 3;
            // 
            // CtrlCustomFields
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_scrollableControl);
            Margin = new Padding(0);
            Name = nameof(CtrlCustomFields<TViewModel, TEntity>);
            Size = new Size(724, 600);
            SizeChanged += Control_SizeChanged;
            m_scrollableControl.ResumeLayout(false);
            m_scrollableControl.PerformLayout();
            ResumeLayout(false);
        }
    }
}
