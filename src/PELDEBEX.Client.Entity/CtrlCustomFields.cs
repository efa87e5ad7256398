/*
 * Builds a scrollable form of editors for the custom fields described by a CustomFieldsData's
 * metadata, and writes what the user enters back into that object's Extension.Extensions
 * dictionary, keyed by field name. Setting Data filters the metadata by the record's MetaType.
 * When the set of field names has changed, it also rebuilds one titled group per section, with a
 * label and editor row per field. It then loads every editor from the stored values. Reading Data
 * walks each section table row by row, uses the metadata kept in each editor's Tag to pick the
 * conversion, and returns the instance that was set. A shared Validating handler checks ranges,
 * GUID format and lengths and records the result, which FocusInput consults; SetEnabled switches
 * editors between editable and read-only, and all three need Data to have been set first.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PELDEBEX.Client.Global;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Resource;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.Utils.Json;
using PELDEBEX.Library.ClientLibrary;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.ControlLibrary;

namespace PELDEBEX.Client.Entity
{
    public partial class CtrlCustomFields : UIElement<CustomFieldsData>
    {
        /// <summary>
        /// The logger is named after the declaring type, found by reflection; the GUID validation
        /// and the date popup handler write caught exceptions to it.
        /// </summary>
        private static readonly ILogger Logger = PELDEBEX.Utils.Common.AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Sentinel for an unset date. Date editors use it as their NullDate, so SQL Server's
        /// smallest datetime displays as blank text, and DateEdit_Popup compares the calendar
        /// against it to open on today instead.
        /// </summary>
        private readonly DateTime DATE_NOT_SET = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
        /// <summary>
        /// Maps each section name to the two-column table holding that section's rows, and is
        /// created case-insensitively by the Data setter. It stays null until Data is first set,
        /// and the getter, FocusInput and SetEnabled all enumerate it.
        /// </summary>
        private Dictionary<string, TableLayoutPanel> _dicTableLayoutPanel;
        /// <summary>
        /// Maps each field name to its editor control, which is a FlowLayoutPanel for combined
        /// date-time fields. The setter compares its key list with the filtered metadata names to
        /// decide whether to rebuild, and its reload pass uses it to find each editor.
        /// </summary>
        private readonly Dictionary<string, Control> _dicCustomFieldController;
        /// <summary>
        /// Holds the result of the most recent Validating run from any editor and is overwritten
        /// each time; FocusInput returns early while it is false.
        /// </summary>
        private bool _isCustomFieldDataValuesCorrectValue = true;
        /// <summary>
        /// The object last passed to the Data setter. The getter writes edits into its
        /// Extension.Extensions and returns this same reference, so the caller's object is changed
        /// in place.
        /// </summary>
        private CustomFieldsData _data;
        public CtrlCustomFields()
        {
            // The designer controls must exist first; the per-field editors are only created
            // later, when Data is set.
            InitializeComponent();
            _isCustomFieldDataValuesCorrectValue = true;
            _dicCustomFieldController = new Dictionary<string, Control>();
        }

        /// <summary>
        /// Sets focus to the first input control.
        /// </summary>
        public void FocusInput()
        {
            // While the last validation failed, focus is left where it is, so the editor that
            // cancelled its Validating keeps it.
            if (_isCustomFieldDataValuesCorrectValue == false)
                return;

            // Takes the first table the dictionary enumerates, which is the section whose group
            // was created first from the sorted metadata; with no sections the variable stays null
            // and nothing is focused.
            TableLayoutPanel tableLayoutPanel = null;
            foreach (TableLayoutPanel panel in _dicTableLayoutPanel.Values)
            {
                tableLayoutPanel = panel;

                break;
            }

            // Column 1 of row 0 holds the first value editor and column 0 its label; for a
            // date-time field this cell is the FlowLayoutPanel that wraps both editors.
            var control = tableLayoutPanel?.GetControlFromPosition(1, 0);
            if (control == null)
                return;

            control.Focus();
        }

        /// <summary>
        /// Keeps a field when it is restricted to no meta type, when the data has no MetaType, or
        /// when one of its MetaTypes shares the data's MetaType Id. Example: a field listing Ids 2
        /// and 5 is kept for a MetaType with Id 5 and dropped for Id 3. ToList yields a List, which
        /// the setter relies on when it casts the result and sorts it in place.
        /// </summary>
        private IList<IEntityMeta> FilterMetadataListByMetaType()
        {
            return _data.Metadatas
                .Where(m => m.MetaTypes.Count == 0 || _data.MetaType == null || m.MetaTypes.Any(e => e.Id == _data.MetaType.Id))
                .ToList();
        }

        /// <summary>
        /// The setter builds or reuses the editors and loads them; the getter copies the editor
        /// contents back into the same CustomFieldsData.
        /// </summary>
        public override CustomFieldsData Data
        {
            get
            {
                // Walks every section and every row. The setter adds exactly one RowStyle per
                // field, so RowStyles.Count equals the number of field rows.
                foreach (TableLayoutPanel tableLayoutPanel in _dicTableLayoutPanel.Values)
                {
                    for (int row = 0; row < tableLayoutPanel.RowStyles.Count; row++)
                    {
                        // The value editor sits in column 1 and carries its IEntityMeta in Tag;
                        // the field's DataType chooses the cast and the stored type.
                        var companyUntil = tableLayoutPanel.GetControlFromPosition(1, row);
                        var metadata = (IEntityMeta)companyUntil.Tag;

                        switch (metadata.DataType)
                        {
                            case DataType.Short:
                                var numberShort = (SpinEdit)companyUntil;
                                // Here, continue moves to the next row rather than leaving the
                                // switch. An empty editor therefore leaves any earlier value in
                                // Extensions as it was rather than removing it.
                                if (numberShort.EditValue == null)
                                    continue;
                                // SpinEdit.Value is a decimal; each numeric case casts it to the
                                // field's own type, so the reload pass can unbox it as exactly
                                // that type.
                                _data.Extension.Extensions[metadata.Name] = (short)numberShort.Value;
                                break;
                            case DataType.Integer:
                                var numberInt = (SpinEdit)companyUntil;
                                if (numberInt.EditValue == null)
                                    continue;
                                _data.Extension.Extensions[metadata.Name] = (int)numberInt.Value;
                                break;
                            case DataType.Long:
                                var numberLong = (SpinEdit)companyUntil;
                                if (numberLong.EditValue == null)
                                    continue;
                                _data.Extension.Extensions[metadata.Name] = (long)numberLong.Value;
                                break;
                            case DataType.Float:
                                var numberFloat = (SpinEdit)companyUntil;
                                if (numberFloat.EditValue == null)
                                    continue;
                                _data.Extension.Extensions[metadata.Name] = (float)numberFloat.Value;
                                break;
                            case DataType.Double:
                                var numberDouble = (SpinEdit)companyUntil;
                                if (numberDouble.EditValue == null)
                                    continue;
                                _data.Extension.Extensions[metadata.Name] = (double)numberDouble.Value;
                                break;
                            case DataType.Currency:
                                var numberDecimal = (SpinEdit)companyUntil;
                                if (numberDecimal.EditValue == null)
                                    continue;
                                // Currency keeps the decimal unchanged.
                                _data.Extension.Extensions[metadata.Name] = numberDecimal.Value;
                                break;
                            case DataType.Guid:
                                var txtFont = (TextEdit)companyUntil;
                                // A blank GUID field is skipped; any other text is parsed by the
                                // Guid constructor, whose format the Validating handler checks
                                // when the editor loses focus.
                                if (string.IsNullOrEmpty(Convert.ToString(txtFont.EditValue)))
                                    continue;
                                _data.Extension.Extensions[metadata.Name] = new System.Guid(Convert.ToString(txtFont.EditValue));
                                break;
                            case DataType.String:
                            case DataType.XmlString:
                                var txt = (TextEdit)companyUntil;
                                // Text is stored even when empty, so clearing a text field writes
                                // an empty string instead of skipping the row.
                                _data.Extension.Extensions[metadata.Name] = txt.Text;
                                break;
                            case DataType.Boolean:
                            case DataType.YesNo:
                                var ckBolleans = (CheckEdit)companyUntil;
                                // Stores the CheckEdit's EditValue object directly; the setter
                                // initializes it to false when no value was stored.
                                _data.Extension.Extensions[metadata.Name] = ckBolleans.EditValue;
                                break;
                            case DataType.Date:
                                var dateEdit = (DateEdit)companyUntil;
                                if (dateEdit.EditValue == null)
                                    continue;
                                // Only a non-null EditValue is stored, as the editor's DateTime.
                                _data.Extension.Extensions[metadata.Name] = dateEdit.DateTime;
                                break;
                            case DataType.Time:
                                var timeEdit = (TimeEdit)companyUntil;
                                if (timeEdit.EditValue == null)
                                    continue;
                                _data.Extension.Extensions[metadata.Name] = timeEdit.Time;
                                break;
                            case DataType.GeneralDateTime:
                            case DataType.ApplicationTime:
                                // Combined fields are a FlowLayoutPanel whose first child is the
                                // DateEdit and whose second is the TimeEdit, in the order the
                                // setter adds them.
                                var flowLayoutPanel = (FlowLayoutPanel)companyUntil;
                                var dateEdit1 = (DateEdit)flowLayoutPanel.Controls[0];
                                var timeEdit2 = (TimeEdit)flowLayoutPanel.Controls[1];
                                if (dateEdit1.EditValue == null || timeEdit2.EditValue == null)
                                    continue;
                                // The date parts come from the DateEdit and the hour, minute and
                                // second from the TimeEdit, and milliseconds are dropped. For
                                // example, a time of 14:30:45.250 is saved as 14:30:45 on the
                                // chosen day. If either editor is empty, the row is skipped.
                                _data.Extension.Extensions[metadata.Name] = new DateTime(dateEdit1.DateTime.Year, dateEdit1.DateTime.Month, dateEdit1.DateTime.Day, timeEdit2.Time.Hour, timeEdit2.Time.Minute, timeEdit2.Time.Second);
                                break;
                            case DataType.List:
                                // List fields always store an IList<string>, possibly empty; that
                                // is the only shape the setter reads back as a selection.
                                if (metadata.AllowMultipleSelect)
                                {
                                    var checkedComboBoxEdit1 = (CheckedComboBoxEdit)companyUntil;
                                    IList<string> temp = new List<string>();
                                    // Only string values among the checked items are kept; the
                                    // setter adds the items from DataValues, which are strings.
                                    foreach (var item in checkedComboBoxEdit1.Properties.GetItems().GetCheckedValues() as List<object>)
                                        if (item is string s)
                                            temp.Add(s);
                                    _data.Extension.Extensions[metadata.Name] = temp;
                                }
                                else
                                {
                                    var comboBoxEdit = (ComboBoxEdit)companyUntil;
                                    IList<string> temp = new List<string>();
                                    // A blank selection stores an empty list rather than a list
                                    // holding an empty string.
                                    if (!string.IsNullOrWhiteSpace(comboBoxEdit.Text))
                                        temp.Add(comboBoxEdit.Text);
                                    _data.Extension.Extensions[metadata.Name] = temp;
                                }
                                break;
                            default:
                                // Any other data type has no conversion and is skipped.
                                continue;
                        }
                    }
                }

                return _data;
            }
            set
            {
                // The reference is kept, not copied, so the getter later writes into the caller's
                // object.
                _data = value;
                IList<IEntityMeta> filteredList = FilterMetadataListByMetaType();

                // Recreate table layout (To allow dynamic new fields)
                if (_dicTableLayoutPanel == null
                    || !EquatableUtils.IsListEqual(_dicCustomFieldController.Keys.ToList<string>(),
                        filteredList.Select(m => m.Name).ToList<string>()))
                {
                    // On this rebuild path, the editor map and all section groups are discarded,
                    // and new ones are created for every filtered field.
                    _dicCustomFieldController.Clear();

                    // Layout is suspended on both this control and the outer table while many
                    // controls are added; both are resumed at the end of this block.
                    SuspendLayout();
                    mainTableLayoutPanel.SuspendLayout();
                    mainTableLayoutPanel.Controls.Clear();
                    // Sorting the filtered list in place with EntityMetaComparer fixes the order
                    // of the sections and rows. The cast holds because
                    // FilterMetadataListByMetaType returns a List.
                    var sorter = new EntityMetaComparer();
                    ((List<IEntityMeta>)filteredList).Sort(sorter);
                    // Section lookup ignores case, so "General" and "general" share one group,
                    // titled with the spelling seen first.
                    _dicTableLayoutPanel = new Dictionary<string, TableLayoutPanel>(StringComparer.OrdinalIgnoreCase); //Removed duplicated each time when data save or cancel action
                    // Counts, per section, the rows added so far; each count is the row index for
                    // that section's next field.
                    var dicSections = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                    foreach (var item in filteredList)//loop to Get Section and add into sinage
                    {
                        // A blank or whitespace section name becomes "0", which also becomes that
                        // group's name and caption.
                        var sectionName = item.SectionName;
                        if (string.IsNullOrWhiteSpace(sectionName))
                            sectionName = "0";

                        // This first pass creates one group with an empty table per section, in
                        // the order sections first appear in the sorted list. The groups stack in
                        // that order in the single-column outer table.
                        if (!_dicTableLayoutPanel.ContainsKey(sectionName))
                        {
                            var groupControl = GetGroupControl(sectionName);
                            var tableLayoutPanel = GetTableLayoutPanel();
                            tableLayoutPanel.RowStyles.Clear();
                            groupControl.Controls.Add(tableLayoutPanel);
                            mainTableLayoutPanel.Controls.Add(groupControl);
                            _dicTableLayoutPanel.Add(sectionName, tableLayoutPanel);
                            dicSections.Add(sectionName, 0);
                        }
                    }

                    // Clears the row style the designer gave the outer table before the section
                    // groups are laid out.
                    mainTableLayoutPanel.RowStyles.Clear();
                    foreach (var metadata in filteredList)
                    {
                        var sectionName = metadata.SectionName;
                        if (string.IsNullOrWhiteSpace(sectionName))
                            sectionName = "0";

                        if (!_dicTableLayoutPanel.ContainsKey(sectionName))
                            continue;

                        var tableLayoutPanel = _dicTableLayoutPanel[sectionName];
                        // count is this section's next free row and is incremented after the field
                        // is placed; for example, the third field of a section lands in row 2.
                        var count = dicSections[sectionName];

                        if (metadata.MetaTypes.Count == 0 || _data.MetaType == null || metadata.MetaTypes.Any(e => e.Id == _data.MetaType.Id))
                        {
                            // Each field gets a fixed 30-pixel row; these heights are summed
                            // further down to size the section's table.
                            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30));
                            var label = new Label();
                            // The label goes in column 0 and shows the field description followed
                            // by a colon.
                            label.Margin = new Padding(0, 6, 0, 0);
                            label.Text = metadata.Description + ":";
                            label.AutoSize = true;
                            label.AutoEllipsis = true;
                            tableLayoutPanel.Controls.Add(label, 0, count);
                            // This is the current stored value for the field, or null when the
                            // data has no Extension.
                            var valueObject = _data.Extension?.Extensions[metadata.Name];

                            switch (metadata.DataType)
                            {
                                case DataType.Short:
                                case DataType.Integer:
                                case DataType.Long:
                                case DataType.Currency:
                                    // All integral types and Currency share one integer-only
                                    // SpinEdit that is 205 pixels wide.
                                    var numberDecimal = new SpinEdit { Width = 205 };
                                    numberDecimal.Properties.IsFloatValue = false;
                                    numberDecimal.Tag = metadata;
                                    if (valueObject != null)
                                    {
                                        // Each branch unboxes to the exact type the getter stores,
                                        // so the stored object must be boxed as that type. For
                                        // example, an Integer field needs an int, because unboxing
                                        // a long as int throws.
                                        if (metadata.DataType == DataType.Currency)
                                            numberDecimal.Value = (decimal)valueObject;
                                        else if (metadata.DataType == DataType.Long)
                                            numberDecimal.Value = (long)valueObject;
                                        else if (metadata.DataType == DataType.Integer)
                                            numberDecimal.Value = (int)valueObject;
                                        else
                                            numberDecimal.Value = (short)valueObject;
                                    }

                                    // The Validating handler has range checks for Short and
                                    // Integer; Long and Currency reach no case there, so they are
                                    // never rejected.
                                    numberDecimal.Validating += NumberDecimal_Validating;
                                    tableLayoutPanel.Controls.Add(numberDecimal, 1, count);
                                    _dicCustomFieldController.Add(metadata.Name, numberDecimal);
                                    break;
                                case DataType.Float:
                                case DataType.Double:
                                    // Float and Double editors accept fractions; the stored value
                                    // must be a boxed double, which is converted to decimal for
                                    // the SpinEdit.
                                    var numberFloat = new SpinEdit();
                                    numberFloat.Properties.IsFloatValue = true;
                                    numberFloat.Tag = metadata;
                                    if (valueObject != null)
                                        numberFloat.Value = (decimal)(double)valueObject;
                                    numberFloat.Validating += NumberDecimal_Validating;
                                    tableLayoutPanel.Controls.Add(numberFloat, 1, count);
                                    _dicCustomFieldController.Add(metadata.Name, numberFloat);
                                    break;
                                case DataType.Guid:
                                case DataType.XmlString:
                                case DataType.String:
                                    // Guid, XmlString and String fields all use a plain TextEdit;
                                    // the shared Validating handler tells them apart through the
                                    // metadata in Tag.
                                    var txt = new TextEdit { Width = 205, Tag = metadata };
                                    if (valueObject != null)
                                        txt.Text = Convert.ToString(valueObject);
                                    txt.Validating += NumberDecimal_Validating;
                                    tableLayoutPanel.Controls.Add(txt, 1, count);
                                    _dicCustomFieldController.Add(metadata.Name, txt);
                                    break;
                                case DataType.Boolean:
                                case DataType.YesNo:
                                    var ckBooleans = new CheckEdit { Tag = metadata, Text = "" };
                                    // With no stored value, the box shows as unchecked.
                                    ckBooleans.EditValue = valueObject ?? false;
                                    tableLayoutPanel.Controls.Add(ckBooleans, 1, count);
                                    _dicCustomFieldController.Add(metadata.Name, ckBooleans);
                                    break;
                                case DataType.Date:
                                    var dateEdit = new DateEdit { Width = 205 };
                                    // Null dates are represented by DATE_NOT_SET and displayed as
                                    // ResourceUtil.BLANK, so a missing value appears empty rather
                                    // than as the SQL minimum.
                                    dateEdit.Properties.NullDate = DATE_NOT_SET;
                                    dateEdit.Properties.NullText = ResourceUtil.BLANK;
                                    dateEdit.Tag = metadata;
                                    dateEdit.EditValue = valueObject ?? dateEdit.Properties.NullDate;
                                    // The popup handler moves the calendar to today when it would
                                    // otherwise open on the sentinel date.
                                    dateEdit.Properties.Popup += DateEdit_Popup;
                                    tableLayoutPanel.Controls.Add(dateEdit, 1, count);
                                    _dicCustomFieldController.Add(metadata.Name, dateEdit);
                                    break;
                                case DataType.Time:
                                    var timeEdit = new TimeEdit();
                                    timeEdit.Properties.NullText = "";
                                    timeEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
                                    // The TimeEdit starts with no value, and it stays empty when
                                    // nothing is stored, in which case the getter skips it.
                                    timeEdit.EditValue = null;
                                    timeEdit.Tag = metadata;
                                    if (valueObject != null)
                                        timeEdit.EditValue = valueObject;
                                    tableLayoutPanel.Controls.Add(timeEdit, 1, count);
                                    _dicCustomFieldController.Add(metadata.Name, timeEdit);
                                    break;
                                case DataType.GeneralDateTime:
                                case DataType.ApplicationTime:
                                    // Combined date-time fields use a FlowLayoutPanel holding a
                                    // DateEdit and then a TimeEdit. The panel is what the map
                                    // stores and what the getter, the reload pass and SetEnabled
                                    // expect in column 1, and all of them index the children date
                                    // first.
                                    var flowLayoutPanel = new FlowLayoutPanel { Padding = new Padding(0), Margin = new Padding(0), Dock = DockStyle.Fill, Tag = metadata };
                                    var dateEdit1 = new DateEdit();
                                    dateEdit1.Properties.NullDate = DATE_NOT_SET;
                                    dateEdit1.Properties.NullText = ResourceUtil.BLANK;
                                    dateEdit1.Properties.Popup += DateEdit_Popup;

                                    var timeEdit2 = new TimeEdit();
                                    timeEdit2.Properties.NullText = "";
                                    timeEdit2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
                                    timeEdit2.EditValue = null;
                                    dateEdit1.Tag = metadata;
                                    timeEdit2.Tag = metadata;
                                    flowLayoutPanel.Controls.Add(dateEdit1);
                                    flowLayoutPanel.Controls.Add(timeEdit2);
                                    // The panel's height is the DateEdit's height plus 4, and its
                                    // width covers both editors plus 20 pixels.
                                    flowLayoutPanel.Height = dateEdit1.Height + 4;
                                    flowLayoutPanel.Width = dateEdit1.Width + timeEdit2.Width + 20;
                                    if (valueObject != null)
                                    {
                                        // Only a value whose string form parses as a date is
                                        // split: the date part goes to the DateEdit and the full
                                        // DateTime to the TimeEdit. Any other value shows both
                                        // editors empty.
                                        if (DateTime.TryParse(Convert.ToString(valueObject), out _))
                                        {
                                            dateEdit1.EditValue = ((DateTime)valueObject).Date;
                                            timeEdit2.EditValue = (DateTime)valueObject;
                                        }
                                        else
                                        {
                                            dateEdit1.EditValue = dateEdit1.Properties.NullDate;
                                            timeEdit2.EditValue = timeEdit2.Properties.NullText;
                                        }
                                    }
                                    else
                                        dateEdit1.EditValue = dateEdit1.Properties.NullDate;

                                    // Both editors use the shared Validating handler, which has no
                                    // case for these data types and so only sets the validity flag
                                    // back to true.
                                    dateEdit1.Validating += NumberDecimal_Validating;
                                    timeEdit2.Validating += NumberDecimal_Validating;
                                    tableLayoutPanel.Controls.Add(flowLayoutPanel, 1, count);
                                    _dicCustomFieldController.Add(metadata.Name, flowLayoutPanel);
                                    break;
                                case DataType.List:
                                    // Stored selections are collected into a set. Only an
                                    // IList<string> is recognized; any other stored shape selects
                                    // nothing.
                                    HashSet<string> selectedValues = new HashSet<string>();
                                    if (valueObject is IList<string> list)
                                    {
                                        foreach (var item in list)
                                        {
                                            selectedValues.Add(item);
                                        }    
                                    }
                                    if (metadata.AllowMultipleSelect)
                                    {
                                        var checkEdit = new CheckedComboBoxEdit();
                                        // The separator character comes from the global settings
                                        // and is used between the checked items in the editor's
                                        // text.
                                        checkEdit.Properties.SeparatorChar = Global.Global.ComboCustomFieldSeparatorChar;
                                        checkEdit.Width = 205;
                                        checkEdit.Tag = metadata;
                                        if (metadata.DataValues != null)
                                            foreach (var datavalue in metadata.DataValues)
                                            {
                                                // Items come from the field's DataValues, in order,
                                                // and each one in the stored selection is checked;
                                                // stored values that are not among DataValues are
                                                // not shown.
                                                var index = checkEdit.Properties.Items.Add(datavalue);
                                                if (selectedValues.Contains(datavalue))
                                                    checkEdit.Properties.Items[index].CheckState = CheckState.Checked;
                                            }
                                        checkEdit.Validating += NumberDecimal_Validating;
                                        tableLayoutPanel.Controls.Add(checkEdit, 1, count);
                                        _dicCustomFieldController.Add(metadata.Name, checkEdit);
                                    }
                                    else
                                    {
                                        // Single-select lists use FocusedScrollComboBoxEdit; its
                                        // text becomes the last DataValue that is in the stored
                                        // selection.
                                        var comboBoxEdit = new FocusedScrollComboBoxEdit();
                                        comboBoxEdit.Width = 205;
                                        comboBoxEdit.Tag = metadata;
                                        if (metadata.DataValues != null)
                                            foreach (var datavalue in metadata.DataValues)
                                            {
                                                comboBoxEdit.Properties.Items.Add(datavalue);
                                                if (selectedValues.Contains(datavalue))
                                                    comboBoxEdit.Text = datavalue;
                                            }
                                        comboBoxEdit.Validating += NumberDecimal_Validating;
                                        tableLayoutPanel.Controls.Add(comboBoxEdit, 1, count);
                                        _dicCustomFieldController.Add(metadata.Name, comboBoxEdit);
                                    }
                                    break;
                            }

                            // The section's row counter advances once per field row.
                            dicSections[sectionName]++;
                        }
                    }

                    // Each section table is sized to the sum of its row heights; for example,
                    // three 30-pixel rows give 90. Math.Ceiling rounds any fractional height up.
                    foreach (TableLayoutPanel table in _dicTableLayoutPanel.Values)
                    {
                        int height = 0;
                        foreach (RowStyle item in table.RowStyles)
                        {
                            height += (int)Math.Ceiling(item.Height);
                        }
                        table.Height = height;
                    }
                    // Resuming and then forcing layout applies all the new controls and sizes at
                    // once.
                    mainTableLayoutPanel.ResumeLayout();
                    mainTableLayoutPanel.PerformLayout();
                    this.ResumeLayout();
                    this.PerformLayout();
                }

                // The reload pass runs on every set, whether or not the layout was rebuilt, and
                // pushes the stored values into the existing editors; fields without an editor are
                // skipped.
                foreach (var metadata in filteredList)
                {
                    // Set data
                    if (_dicCustomFieldController.ContainsKey(metadata.Name))
                    {
                        var control = _dicCustomFieldController[metadata.Name];
                        var valueObject = _data.Extension?.Extensions[metadata.Name];
                        switch (metadata.DataType)
                        {
                            case DataType.Short:
                            case DataType.Integer:
                            case DataType.Long:
                            case DataType.Currency:
                                var numberdecimal = (SpinEdit)control;
                                // With no stored number, continue moves to the next field and the
                                // editor keeps what it showed before.
                                if (valueObject == null)
                                    continue;

                                // This uses the same exact-type unboxing as when the editor is
                                // built.
                                if (metadata.DataType == DataType.Currency)
                                    numberdecimal.Value = (decimal)valueObject;
                                else if (metadata.DataType == DataType.Long)
                                    numberdecimal.Value = (long)valueObject;
                                else if (metadata.DataType == DataType.Integer)
                                    numberdecimal.Value = (int)valueObject;
                                else
                                    numberdecimal.Value = (short)valueObject;
                                break;
                            case DataType.Float:
                            case DataType.Double:
                                var numberFloat = (SpinEdit)control;
                                if (valueObject == null)
                                    continue;
                                numberFloat.Value = (decimal)(double)valueObject;
                                break;
                            case DataType.Guid:
                            case DataType.XmlString:
                            case DataType.String:
                                // A null value leaves the text as it was; otherwise the value's
                                // ToString is shown.
                                var txt = (TextEdit)control;
                                if (valueObject == null)
                                    continue;
                                txt.Text = valueObject.ToString();
                                break;
                            case DataType.Boolean:
                            case DataType.YesNo:
                                var ckBooleans = (CheckEdit)control;
                                ckBooleans.EditValue = valueObject ?? false;
                                break;
                            case DataType.Date:
                                var dateEdit = (DateEdit)control;
                                // A missing date resets the editor to the null sentinel, which
                                // displays as blank.
                                dateEdit.EditValue = valueObject ?? dateEdit.Properties.NullDate;
                                break;
                            case DataType.Time:
                                var timeEdit = (TimeEdit)control;
                                if (valueObject == null)
                                    continue;
                                timeEdit.EditValue = valueObject;
                                break;
                            case DataType.GeneralDateTime:
                            case DataType.ApplicationTime:
                                var flowLayoutPanel = (FlowLayoutPanel)control;
                                var dateEdit1 = (DateEdit)flowLayoutPanel.Controls[0];
                                var timeEdit2 = (TimeEdit)flowLayoutPanel.Controls[1];
                                // With a value, the date editor receives only the date part and
                                // the TimeEdit the full DateTime; with none, only the date editor
                                // is reset.
                                if (valueObject != null)
                                {
                                    dateEdit1.EditValue = ((DateTime)valueObject).Date;
                                    timeEdit2.EditValue = (DateTime)valueObject;
                                }
                                else
                                {
                                    dateEdit1.EditValue = dateEdit1.Properties.NullDate;
                                }

                                break;
                            case DataType.List:
                                // The selection is rebuilt from the stored IList<string> the same
                                // way as when the editors are created.
                                HashSet<string> selectedValues = new HashSet<string>();
                                if (valueObject is IList<string> checkedValue)
                                {
                                    foreach (var item in checkedValue)
                                    {
                                        selectedValues.Add(item);
                                    }
                                }
                                if (metadata.AllowMultipleSelect)
                                {
                                    var checkedComboBoxEdit = (CheckedComboBoxEdit)control;
                                    foreach (CheckedListBoxItem checkedListBoxItem in checkedComboBoxEdit.Properties.Items)
                                    {
                                        // Every item is explicitly checked or unchecked, so checks
                                        // from previously loaded data are replaced.
                                        checkedListBoxItem.CheckState = selectedValues.Contains((string)checkedListBoxItem.Value) ? CheckState.Checked : CheckState.Unchecked;
                                    }
                                }
                                else
                                {
                                    var comboBoxEdit = (ComboBoxEdit)control;
                                    if (selectedValues != null && selectedValues.Count > 0)
                                    {
                                        // Takes the first element enumerated from the set; an
                                        // empty or missing selection leaves the current text
                                        // unchanged.
                                        comboBoxEdit.Text = selectedValues.ToList<string>()[0];
                                    }                                    
                                }
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds one section's table, with a fixed 140-pixel label column and a value column
        /// taking the remaining width. RowCount starts at 0, and rows are added as the setter
        /// places controls at increasing row indexes.
        /// </summary>
        private TableLayoutPanel GetTableLayoutPanel()
        {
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

        /// <summary>
        /// Builds the titled box for one section. Both its Name and its caption are the section
        /// name, including the "0" used for unnamed sections. It has a white background and a flat
        /// style that does not use the default look and feel.
        /// </summary>
        private GroupControl GetGroupControl(string sectionName)
        {
            var mainGroup = new GroupControl
            {
                AutoSize = true,
                Location = new Point(18, 18),
                Name = sectionName,
                Size = new Size(546, 101),
                TabIndex = 0,
                Text = sectionName,
                Anchor = ((AnchorStyles.Left | AnchorStyles.Right)),
                Appearance = { BackColor = Color.White, Options = { UseBackColor = true } }
            };
            mainGroup.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            mainGroup.LookAndFeel.UseDefaultLookAndFeel = false;

            return mainGroup;
        }

        /// <summary>
        /// Validating handler shared by the editors the setter subscribes. It reads the field's
        /// metadata from the sender's Tag; when the value is out of range, it shows a warning and
        /// sets e.Cancel. It then records the outcome in _isCustomFieldDataValuesCorrectValue. Data
        /// types without a case here pass unchecked.
        /// </summary>
        private void NumberDecimal_Validating(object sender, CancelEventArgs e)
        {
            var valueEntity = (IEntityMeta)((Control)sender).Tag;
            switch (valueEntity.DataType)
            {
                case DataType.Short:
                    // SpinEdit.Value is a decimal, so the comparison with the short limits is
                    // exact; for example, 40000 exceeds 32767 and is rejected.
                    var numberDecimal = ((SpinEdit)sender).Value;
                    if (numberDecimal < short.MinValue || numberDecimal > short.MaxValue)
                    {
                        PELDEBEXMessageBox.Show(this, LanguageService.GetString(ResourceUtil.CUSTOM_FIELD_ERROR), LanguageService.GetString(ResourceUtil.INVALID_VALUE), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                    }
                    break;
                case DataType.Integer:
                    var numberInteger = ((SpinEdit)sender).Value;
                    if (numberInteger < int.MinValue || numberInteger > int.MaxValue)
                    {
                        PELDEBEXMessageBox.Show(this, LanguageService.GetString(ResourceUtil.CUSTOM_FIELD_ERROR), LanguageService.GetString(ResourceUtil.INVALID_VALUE), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                    }
                    break;
                case DataType.Float:
                    var numberFloat = ((SpinEdit)sender).Value;
                    if ((double)numberFloat < float.MinValue || (double)numberFloat > float.MaxValue)
                    {
                        PELDEBEXMessageBox.Show(this, LanguageService.GetString(ResourceUtil.CUSTOM_FIELD_ERROR), LanguageService.GetString(ResourceUtil.INVALID_VALUE), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                    }
                    break;
                // An empty GUID is accepted; any other text must be parsable by the Guid
                // constructor, and a parse failure is logged and reported to the user.
                case DataType.Guid:
                    var valueSqlGuid = ((TextEdit)sender).Text;
                    if (!string.IsNullOrEmpty(valueSqlGuid))
                    {
                        try
                        {
                            _ = new System.Guid(valueSqlGuid);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogError(ex, "{0} NumberDecimal_Validating:{1}");
                            PELDEBEXMessageBox.Show(this, LanguageService.GetString(ResourceUtil.CUSTOM_FIELD_ERROR_GUID), LanguageService.GetString(ResourceUtil.INVALID_GUID), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            e.Cancel = true;
                        }
                    }
                    break;
                case DataType.XmlString:
                case DataType.String:
                    var valueString = ((TextEdit)sender).Text;
                    // Text longer than the field's ColumnLength is rejected. For example, with
                    // ColumnLength 10, an 11-character entry cancels validation while 10
                    // characters pass.
                    if (!string.IsNullOrEmpty(valueString) && valueString.Length > valueEntity.ColumnLength)
                    {
                        PELDEBEXMessageBox.Show(this, LanguageService.GetString(ResourceUtil.CUSTOM_FIELD_ERROR_MAX_LENGTH), LanguageService.GetString(ResourceUtil.INVALID_LENGTH), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        e.Cancel = true;
                    }
                    break;
                case DataType.List:
                    // A list is measured by the length of the JSON text that JsonUtils.ToJson
                    // makes from the selected strings, compared with ColumnLength. Single-select
                    // adds its text even when it is empty, so an empty selection is still measured
                    // as a one-item list.
                    IList<string> temp = new List<string>();
                    if (valueEntity.AllowMultipleSelect)
                    {
                        foreach (var item in ((CheckedComboBoxEdit)sender).Properties.GetItems().GetCheckedValues() as List<object>)
                            if (item is string s)
                                temp.Add(s);
                    }
                    else
                    {
                        var comboBoxEditor = (ComboBoxEdit)sender;
                        temp.Add(comboBoxEditor.Text);
                    }
                    if (JsonUtils.ToJson(temp).Length > valueEntity.ColumnLength)
                    {
                        PELDEBEXMessageBox.Show(this, LanguageService.GetString(ResourceUtil.CUSTOM_FIELD_ERROR_MAX_LENGTH), LanguageService.GetString(ResourceUtil.INVALID_LENGTH), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        e.Cancel = true;
                    }
                    break;
            }
            // Every run overwrites the flag, so a later successful validation of any editor clears
            // an earlier failure.
            _isCustomFieldDataValuesCorrectValue = !e.Cancel;
        }
        /// <summary>
        /// Switches the editors between editable and read-only rather than disabling them, walking
        /// the same column-1 cells as the getter. The exact type checks match only that class,
        /// while the combo boxes use is-patterns, which also match subclasses. For a date-time
        /// panel, both child editors are switched together.
        /// </summary>
        public override void SetEnabled(bool isEnabled)
        {
            foreach (var tableLayoutPanel in _dicTableLayoutPanel.Values)
            {
                for (int row = 0; row < tableLayoutPanel.RowStyles.Count; row++)
                {
                    var control = tableLayoutPanel.GetControlFromPosition(1, row);
                    var type = control.GetType();

                    if (type == typeof(SpinEdit))
                        ((SpinEdit)control).Properties.ReadOnly = !isEnabled;
                    else if (type == typeof(TextEdit))
                        ((TextEdit)control).Properties.ReadOnly = !isEnabled;
                    else if (type == typeof(DateEdit))
                        ((DateEdit)control).Properties.ReadOnly = !isEnabled;
                    else if (type == typeof(TimeEdit))
                        ((TimeEdit)control).Properties.ReadOnly = !isEnabled;
                    else if (type == typeof(CheckEdit))
                        ((CheckEdit)control).Properties.ReadOnly = !isEnabled;
                    else if (control is ComboBoxEdit comboBoxEdit)
                        comboBoxEdit.Properties.ReadOnly = !isEnabled;
                    else if (control is CheckedComboBoxEdit checkedComboBoxEdit)
                        checkedComboBoxEdit.Properties.ReadOnly = !isEnabled;
                    else if (type == typeof(FlowLayoutPanel))
                    {
                        var flowLayoutPanel = (FlowLayoutPanel)control;
                        var dateEdit = (DateEdit)flowLayoutPanel.Controls[0];
                        var timeEdit = (TimeEdit)flowLayoutPanel.Controls[1];
                        dateEdit.Properties.ReadOnly = timeEdit.Properties.ReadOnly = !isEnabled;
                    }
                }
            }
        }

        /// <summary>
        /// When a date popup opens on a calendar showing the DATE_NOT_SET sentinel, the calendar is
        /// moved to today. Any exception is logged and not rethrown, so it does not propagate to
        /// the popup.
        /// </summary>
        private void DateEdit_Popup(object sender, EventArgs e)
        {
            try
            {
                if ((sender as DevExpress.Utils.Win.IPopupControl)?.PopupWindow is PopupDateEditForm dateEditForm)
                {
                    if (dateEditForm.Calendar.DateTime == DATE_NOT_SET)
                        dateEditForm.Calendar.DateTime = DateTime.Today;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "DateEdit_Popup");
            }
        }
        /// <summary>
        /// The designer subscribes this handler to SizeChanged; its body is empty, so resizing is
        /// left to the docked scroll control and the anchored tables.
        /// </summary>
        private void CtrlCustomFields_SizeChanged(object sender, EventArgs e)
        {

        }
    }
}
