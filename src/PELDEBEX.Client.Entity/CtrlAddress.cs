/*
 * A DevExpress WinForms user control that edits one postal address and keeps it in step with
 * sibling address controls. Free text typed into MeInput is cleaned and parsed into the separate
 * fields when the box loses focus or Enter is pressed. The Data setter fills the fields from a
 * PostAddress, adding unknown type, country or region values to the combos. The getter writes
 * trimmed field values back into that same stored instance. The shared List of sibling controls
 * drives the duplicate warning in validation and the choice of an unused address type in AutoType.
 * A global language change rebuilds labels and type items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.ClientLibrary;
using PELDEBEX.Library.ControlLibrary;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Utils.Common;
using PostAddress = PELDEBEX.ServerCluster.Property.PostAddress;

namespace PELDEBEX.Client.Entity
{
    public class CtrlAddress : CtrlAddressBase
    {
        /// <summary>
        /// Logger for this type; it is used only to record exceptions thrown while parsing
        /// free-text input.
        /// </summary>
        private static readonly ILogger LogReger = AppLogger.CreateLogger(MethodInfo.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Raised with this control as sender and null arguments when the delete button is clicked;
        /// the control does not remove itself.
        /// </summary>
        public event EventHandler DeleteClicked;
        /// <summary>
        /// Raised after the default flag has already been toggled, so handlers read the new value
        /// from Data.IsDefault.
        /// </summary>
        public event EventHandler SetAsDefaultClick;

        #region Global Variables

        /// <summary>
        /// Created in BindingControl and placed in column 4 of the header row; BindingEvents
        /// subscribes to it, so it must exist before that call.
        /// </summary>
        private CtrlDefault _defaultControl;
        /// <summary>
        /// Holds the instance last passed to the Data setter. The getter overwrites its fields and
        /// returns this same object, so Data must be assigned before it is first read.
        /// </summary>
        private PostAddress _data;

        /// <summary>
        /// All address controls in the group, including this one; AddressValidating and AutoType
        /// iterate it, so it must be assigned before either runs.
        /// </summary>
        public List<CtrlAddress> List { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Order matters: InitializeComponent creates the child editors, BindingControl creates
        /// _defaultControl and fills the type items, and only then does BindingEvents wire handlers
        /// to them.
        /// </summary>
        public CtrlAddress()
        {
            InitializeComponent();
            BindingControl();
            BindingEvents();
        }
        #endregion

        #region Private Function

        private void BindingControl()
        {
            SuspendLayout();
            //Type
            Common.FillCountryList(CmbCountry, string.Empty);
            // Called by hand because the event is not wired until BindingEvents, so the province
            // list for the initial country is filled here.
            CmbCountry_SelectedIndexChanged(CmbCountry, EventArgs.Empty);
            //PicError
            PicError.Visible = false;
            //Default
            _defaultControl = new CtrlDefault();
            TlpHeader.Controls.Add(_defaultControl,4,0);
            ResizeEdit();
            // BindingLanguage fills the six type items; setting SelectedIndex to 1 on the next
            // line needs them present.
            BindingLanguage();
            CmbType.SelectedIndex = 1;
            ResumeLayout();
        }
        private void BindingEvents()
        {
            // Leave and Enter both run the same parse.
            MeInput.Leave += KeyIn_Leave;
            MeInput.KeyDown += MeInput_KeyDown;
            _BtnDelete.Click += _BtnDelete_Click;
            _defaultControl.SetAsDefaultClick += _defaultControl_SetAsDefaultClick;
            CmbCountry.Validating += AddressValidating;
            CmbCountry.SelectedIndexChanged += CmbCountry_SelectedIndexChanged;
            TxtCity.Validating += AddressValidating;
            TxtZip.Validating += AddressValidating;
            CmbProvince.Validating += AddressValidating;
            CtrlStreet1.Validating += AddressValidating;
            CtrlStreet2.Validating += AddressValidating;
            // Subscription to a static event; Dispose removes it so the language service does not
            // keep this control referenced.
            LanguageService.LanguageChanged += ReNewLanguage;
        }

        /// <summary>
        /// Reloads the province choices for the chosen country; when no country is selected the
        /// existing list is left as is.
        /// </summary>
        private void CmbCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CmbCountry.EditValue != null)
            {
                bool b;
                IList<string> l;
                // The global flag picks the abbreviation table, used as stored, or the full-name
                // table, whose entries are translated before display.
                if (Global.Global.PostAddressStateUseAbbreviation)
                {
                    b = PELDEBEX.Library.FormLibrary.Constants.CountryAbbreviationProvinces.TryGetValue(CmbCountry.EditValue.ToString(), out l);
                }
                else
                {
                    b = PELDEBEX.Library.FormLibrary.Constants.CountryProvinces.TryGetValue(CmbCountry.EditValue.ToString(), out l);
                    if (b)
                    {
                        // Ensure the list is translated
                        l = l.Select(LanguageService.GetString).ToList();
                    }
                }
                if (b)
                {
                    Common.FillProvinceList(CmbProvince, l, string.Empty);
                }
                else
                {
                    CmbProvince.Properties.Items.Clear();
                }
            }
        }

        private void _defaultControl_SetAsDefaultClick(object sender, EventArgs e)
        {
            // The flag is flipped here before the event fires, so listeners see the new state.
            _defaultControl.IsDefault =!_defaultControl.IsDefault;
            SetAsDefaultClick?.Invoke(this, null);
        }

        /// <summary>
        /// This flags a duplicate when every field equals another control's address in List. List
        /// must be set before validation runs, or the foreach throws. The other controls' values
        /// come through their Data getter, which trims, and this control's values are trimmed the
        /// same way before comparing.
        /// </summary>
        private void AddressValidating(object sender, CancelEventArgs e)
        {
            foreach (var index in List)
            {
                if (index == this)
                {
                    continue;
                }
                var data = index.Data;
                // Label and IsDefault are not compared, so two addresses that differ only in type
                // still count as duplicates.
                if (data.Country != NormalizeText((string)CmbCountry.EditValue)
                    || data.Region != NormalizeText((string)CmbProvince.EditValue)
                    || data.City != NormalizeText(TxtCity.Text)
                    || data.Street1 != NormalizeText(CtrlStreet1.Text)
                    || data.Street2 != NormalizeText(CtrlStreet2.Text)
                    || data.Street3 != NormalizeText(TxtStreet3.Text)
                    || data.Street4 != NormalizeText(TxtStreet4.Text)
                    || data.Zip != NormalizeText(TxtZip.Text))
                {
                    continue;
                }
                // The warning is attached to MeInput whatever field raised validation, and
                // e.Cancel is never set, so focus can still leave. The message is the "SameAs"
                // text built from the lowercased "this" string and the other address's ToString.
                ErrProvider.SetError(MeInput,LanguageService.GetString("SameAs", LanguageService.GetString("this").ToLower(), data.ToString()), DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning);
                PicError.Visible = false;
                return;
                
            }
            // Reached only when no sibling matches; clears every error this provider holds.
            ErrProvider.ClearErrors();
        }

        /// <summary>
        /// Matches the Data getter's rule so both sides compare alike: null or "" gives "", "  Main
        /// St " gives "Main St", and whitespace-only gives "".
        /// </summary>
        private static string NormalizeText(string value)
        {
            return string.IsNullOrEmpty(value) ? string.Empty : value.Trim();
        }

        private void _BtnDelete_Click(object sender, EventArgs e)
        {
            DeleteClicked?.Invoke(this, null);
        }
        private void MeInput_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter triggers the same parse as leaving the box; the handler ignores its sender and
            // arguments.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                KeyIn_Leave(this,null);
            }
        }
        private void KeyIn_Leave(object sender, System.EventArgs e)
        {
            // Blank or whitespace input leaves the current fields untouched.
            if (string.IsNullOrWhiteSpace(MeInput.Text))
            {
                return;
            }
            // The first branch matches an ASCII or fullwidth comma that follows a digit and is not
            // followed by a period; the second matches the literal "0. ". Each match becomes a
            // space, so "12,Main St" becomes "12 Main St".
            const string toReplace = @"(?:(?<=[\d])(?!\.))[,，\.](?!\.)|0\. ";
            const string parten = @" ";
            try
            {
                // Leading and trailing spaces and commas are then trimmed off.
                var rt = Regex.Replace(MeInput.Text, toReplace, parten).Trim(new[] { ' ', ',' });
                var postAddress = PELDEBEX.Library.ClientLibrary.PostAddress.ParsePostAddress(rt);
                // Both branches clear MeInput; a null parse result also blanks every field,
                // including the country.
                if (postAddress != null)
                {
                    CmbCountry.EditValue = postAddress.Country;
                    CtrlStreet1.Text = postAddress.Street1;
                    CtrlStreet2.Text = postAddress.Street2;
                    TxtStreet3.Text = postAddress.Street3;
                    TxtStreet4.Text = postAddress.Street4;
                    TxtCity.Text = postAddress.City;
                    CmbProvince.EditValue = postAddress.Region;
                    TxtZip.Text = postAddress.Zip;
                    MeInput.ResetText();
                }
                else
                {
                    CtrlStreet1.Text = null;
                    CtrlStreet2.Text = null;
                    TxtStreet3.Text = null;
                    TxtStreet4.Text = null;
                    TxtCity.Text = null;
                    CmbProvince.EditValue = null;
                    TxtZip.Text = null;
                    CmbCountry.EditValue = null;
                    MeInput.ResetText();
                }
                // The checkmark shows only when parsing produced a non-empty Street1; a null
                // result hides it.
                PicError.Visible = !string.IsNullOrEmpty(postAddress?.Street1);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so fields assigned before the exception keep
                // their new values.
                LogReger.LogError(ex, "Error with process input address");
                
            }
        }
        #endregion

        #region Public Function

        /// <summary>
        /// Each getter line maps null or "" to "" and trims anything else; combo EditValues are
        /// cast to string first. The result is the shared _data instance, not a copy.
        /// </summary>
        public override PostAddress Data
        {
            get
            {
                _data.Label = string.IsNullOrEmpty((string)CmbType.EditValue)
                    ? string.Empty : ((string)CmbType.EditValue).Trim();
                _data.Street1 = string.IsNullOrEmpty(CtrlStreet1.Text)
                    ? string.Empty : CtrlStreet1.Text.Trim();
                _data.Street2 = string.IsNullOrEmpty(CtrlStreet2.Text)
                    ? string.Empty : CtrlStreet2.Text.Trim();
                _data.Street3 = string.IsNullOrEmpty(TxtStreet3.Text)
                    ? string.Empty : TxtStreet3.Text.Trim();
                _data.Street4 = string.IsNullOrEmpty(TxtStreet4.Text)
                    ? string.Empty : TxtStreet4.Text.Trim();
                _data.City = string.IsNullOrEmpty(TxtCity.Text)
                    ? string.Empty : TxtCity.Text.Trim();
                _data.Region = string.IsNullOrEmpty((string)CmbProvince.EditValue)
                    ? string.Empty : ((string)CmbProvince.EditValue).Trim();
                _data.Zip = string.IsNullOrEmpty(TxtZip.Text)
                    ? string.Empty : TxtZip.Text.Trim();
                _data.Country = string.IsNullOrEmpty((string)CmbCountry.EditValue)
                    ? string.Empty : ((string)CmbCountry.EditValue).Trim();
                _data.IsDefault = _defaultControl.IsDefault;
                return _data;
            }
            set
            {
                // The stored reference is replaced, so later reads of Data write into the caller's
                // object.
                _data = value;
                // Find item in combobox options that match the data, add it if not found.
                if (string.IsNullOrEmpty(value.Label))
                {
                    CmbType.SelectedIndex = 1;
                }
                else
                {
                    // Label lookup is an exact string match against the type items; an unseen
                    // label is appended and selected, Items.Add returning its index.
                    var dataFound = false;
                    foreach (string item in CmbType.Properties.Items)
                    {
                        if (item != value.Label)
                        {
                            continue;
                        }
                        CmbType.SelectedItem = item;
                        dataFound = true;
                        break;
                    }
                    if (!dataFound)
                    {
                        CmbType.SelectedIndex = CmbType.Properties.Items.Add(value.Label);
                    }
                }
                CtrlStreet1.Text = string.IsNullOrEmpty(value.Street1) ? string.Empty : value.Street1.Trim();
                CtrlStreet2.Text = string.IsNullOrEmpty(value.Street2) ? string.Empty : value.Street2.Trim();
                TxtStreet3.Text = string.IsNullOrEmpty(value.Street3) ? string.Empty : value.Street3.Trim();
                TxtStreet4.Text = string.IsNullOrEmpty(value.Street4) ? string.Empty : value.Street4.Trim();
                TxtCity.Text = string.IsNullOrEmpty(value.City) ? string.Empty : value.City.Trim();
                TxtZip.Text = string.IsNullOrEmpty(value.Zip) ? string.Empty : value.Zip.Trim();
                // Country is set before Region on purpose: selecting a country raises
                // SelectedIndexChanged, which refills the province items, so the region search
                // below runs against the new country's list.
                if (string.IsNullOrEmpty(value.Country))
                {
                    CmbCountry.SelectedIndex = -1;
                }
                else
                {
                    var dataFound = false;
                    foreach (string item in CmbCountry.Properties.Items)
                    {
                        // Country and region are matched through EqualsInvariant rather than plain
                        // equality as used for the label.
                        if (!item.EqualsInvariant(value.Country))
                        {
                            continue;
                        }
                        CmbCountry.SelectedItem = item;
                        dataFound = true;
                        break;
                    }
                    if (!dataFound)
                    {
                        CmbCountry.SelectedIndex = CmbCountry.Properties.Items.Add(value.Country);
                    }
                }

                if (string.IsNullOrEmpty(value.Region))
                {
                    CmbProvince.SelectedIndex = -1;
                }
                else
                {
                    var dataFound = false;
                    foreach (string item in CmbProvince.Properties.Items)
                    {
                        if (item.EqualsInvariant(value.Region))
                        {
                            CmbProvince.SelectedItem = item;
                            dataFound = true;
                            break;
                        }
                    }
                    if (!dataFound)
                    {
                        CmbProvince.SelectedIndex = CmbProvince.Properties.Items.Add(value.Region);
                    }
                }
                
                // Uses the raw Street1 value, so a whitespace-only street still shows the
                // checkmark.
                PicError.Visible = !string.IsNullOrEmpty(value.Street1);

                _defaultControl.IsDefault = value.IsDefault;
                // A default address is shown in bold in the type combo and input box; otherwise
                // the font is set back to regular and UseFont switched off.
                if (value.IsDefault)
                {
                    CmbType.Properties.Appearance.Font = new System.Drawing.Font(CmbType.Properties.Appearance.Font, System.Drawing.FontStyle.Bold);
                    CmbType.Properties.Appearance.Options.UseFont = true;
                    MeInput.Properties.Appearance.Font = new System.Drawing.Font(MeInput.Properties.Appearance.Font, System.Drawing.FontStyle.Bold);
                    MeInput.Properties.Appearance.Options.UseFont = true;
                }
                else
                {
                    CmbType.Properties.Appearance.Font = new System.Drawing.Font(CmbType.Properties.Appearance.Font, System.Drawing.FontStyle.Regular);
                    CmbType.Properties.Appearance.Options.UseFont = false;
                    MeInput.Properties.Appearance.Font = new System.Drawing.Font(MeInput.Properties.Appearance.Font, System.Drawing.FontStyle.Regular);
                    MeInput.Properties.Appearance.Options.UseFont = false;
                }
            }
        }

        /// <summary>
        /// Disabling makes every editor read-only, hides the delete button and hides the checkmark;
        /// enabling shows the checkmark only when Street1 has text.
        /// </summary>
        public override void SetEnabled(bool isEnabled)
        {
            RepositoryItemComboBox cmbType = this.CmbType.Properties;
            RepositoryItemMemoEdit memeInput = this.MeInput.Properties;
            RepositoryItemTextEdit ctrlStreet1 = this.CtrlStreet1.Properties;
            RepositoryItemTextEdit ctrlStreet2 = this.CtrlStreet2.Properties;
            RepositoryItemTextEdit txtCity = this.TxtCity.Properties;
            RepositoryItemComboBox cmbProvince = this.CmbProvince.Properties;
            TxtStreet4.Properties.ReadOnly = TxtStreet3.Properties.ReadOnly = TxtZip.Properties.ReadOnly = CmbCountry.Properties.ReadOnly = cmbProvince.ReadOnly = txtCity.ReadOnly = ctrlStreet2.ReadOnly = ctrlStreet1.ReadOnly = memeInput.ReadOnly = cmbType.ReadOnly = !isEnabled;
            _BtnDelete.Visible = isEnabled;
            PicError.Visible = isEnabled && !string.IsNullOrEmpty(CtrlStreet1.Text);
        }

        /// <summary>
        /// With fewer than two controls in List, returns type item 1 without changing the
        /// selection. Otherwise it selects the first built-in type no sibling uses. For example, if
        /// siblings are labelled with items 0 and 1, item 2 is chosen. If every type is taken, the
        /// current value is returned unchanged.
        /// </summary>
        public string AutoType()
        {
            if (List.Count < 2)
            {
                return (string)CmbType.Properties.Items[1];
            }
            ISet<string> types = new HashSet<string>();
            foreach (var item in List)
            {
                if (item == this)
                {
                    continue;
                }
                var data = item.Data;
                // Labels are compared exactly, so a sibling label in another language or with
                // different case does not block an item.
                if (!string.IsNullOrEmpty(data.Label))
                {
                    types.Add(data.Label);
                }
            }

            foreach (string item in CmbType.Properties.Items)
            {
                if (!types.Contains(item))
                {
                    CmbType.EditValue = item;
                    break;
                }
            }

            return (string)CmbType.EditValue;
        }

        /// <summary>
        /// Get height of address input.
        /// </summary>
        public int GetHeight()
        {
            // Sums every row style in the collection, including the final 20 px one. With the
            // designer values that is 5 × 28 + 9 + 20 = 169.
            float height = 0;

            foreach (RowStyle style in TlpAddress.RowStyles)
            {
                height += style.Height;
            }
            return (int)height;
        }

        /// <summary>
        /// Sets the first five rows to the editor height plus 6 px, leaving the separator and last
        /// rows alone. With a 20 px editor this gives 5 × 26 + 9 + 20 = 159 for the panel height.
        /// </summary>
        private void ResizeEdit()
        {
            var lineHeight = CtrlStreet1.Height;
            for (var i = 0; i < 5; i++)
            {
                TlpAddress.RowStyles[i].Height = lineHeight + 6;
            }
            TlpAddress.Height = GetHeight();
        }
        #endregion

        #region Language

        /// <summary>
        /// LanguageChanged may fire off the UI thread; BeginInvoke queues the rebuild on the
        /// control's thread without waiting.
        /// </summary>
        private void ReNewLanguage(object sender, string message)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(BindingLanguage));
            }
            else
            {
                BindingLanguage();
            }
        }

        /// <summary>
        /// Relabels every caption and rebuilds the type items in a fixed order: other, mailing,
        /// physical, billing, unregional, legal. The previous index is restored so the selection
        /// keeps its meaning across languages. Custom labels added by the Data setter are dropped,
        /// and their index is not restored.
        /// </summary>
        private void BindingLanguage()
        {
            this.LlbBusAddress.Text = LanguageService.GetString("LlbBusAddress");
            this.LbCountry.Text = LanguageService.GetString("LbCountry");
            this.LbProvince.Text = LanguageService.GetString("LbProvince");
            this.LbCity.Text = LanguageService.GetString("LbCity");
            this.LbConuty.Text = LanguageService.GetString("LbConuty");
            this.LbStreet.Text = LanguageService.GetString("LbStreet");
            this.LbPostCode.Text = LanguageService.GetString("LbPostCode");
            this.LbAddressType.Text = LanguageService.GetString("LbAddressType");
            var typeIndex = this.CmbType.SelectedIndex;
            this.CmbType.Properties.Items.Clear();
            this.CmbType.Properties.Items.Add(LanguageService.GetString("CbOtherType"));
            this.CmbType.Properties.Items.Add(LanguageService.GetString("CbMailingType"));
            this.CmbType.Properties.Items.Add(LanguageService.GetString("CbPhysicalType"));
            this.CmbType.Properties.Items.Add(LanguageService.GetString("CbBillingType"));
            this.CmbType.Properties.Items.Add(LanguageService.GetString("CbUnRegionalType"));
            this.CmbType.Properties.Items.Add(LanguageService.GetString("CbLegalType"));
            if (typeIndex >= 0 && typeIndex < this.CmbType.Properties.Items.Count)
            {
                this.CmbType.SelectedIndex = typeIndex;
            }

            _BtnDelete.Text = LanguageService.GetString("_BtnDelete");
        }

        /// <summary>
        /// Detaches from the static language event before the designer components are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                PELDEBEX.Client.Language.LanguageService.LanguageChanged -= ReNewLanguage;
                if (components != null)
                {
                    components.Dispose();
                }
                
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Owns the designer components; ErrProvider is registered with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel TlpAddress;
        private PELDEBEX.Library.ControlLibrary.FocusedScrollComboBoxEdit CmbProvince;
        private DevExpress.XtraEditors.LabelControl LlbBusAddress;
        private DevExpress.XtraEditors.LabelControl LbCountry;
        private DevExpress.XtraEditors.TextEdit CtrlStreet1;
        private DevExpress.XtraEditors.TextEdit CtrlStreet2;
        private DevExpress.XtraEditors.LabelControl LbStreet;
        private DevExpress.XtraEditors.TextEdit TxtZip;
        private DevExpress.XtraEditors.LabelControl LbProvince;
        private DevExpress.XtraEditors.LabelControl LbPostCode;
        private DevExpress.XtraEditors.TextEdit TxtCity;
        private DevExpress.XtraEditors.LabelControl LbAddressType;
        private PELDEBEX.Library.ControlLibrary.FocusedScrollComboBoxEdit CmbCountry;
        private DevExpress.XtraEditors.LabelControl LbSeparator;
        private DevExpress.XtraEditors.SimpleButton _BtnDelete;
        private PELDEBEX.Library.ControlLibrary.FocusedScrollComboBoxEdit CmbType;
        private System.Windows.Forms.TableLayoutPanel TlpHeader;
        private DevExpress.XtraEditors.MemoEdit MeInput;
        private System.Windows.Forms.PictureBox PicError;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ErrProvider;
        private DevExpress.XtraEditors.LabelControl LbCity;
        private DevExpress.XtraEditors.LabelControl LbConuty;
        private DevExpress.XtraEditors.TextEdit TxtStreet3;
        private DevExpress.XtraEditors.TextEdit TxtStreet4;

        /// <summary>
        /// Builds the layout: a header row with the type combo and a nested panel holding the input
        /// memo, checkmark and delete button, then four rows pairing labels with editors in both
        /// halves, and a one-pixel separator spanning all five columns. The default control is
        /// added to header column 4 later by BindingControl.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TlpAddress = new System.Windows.Forms.TableLayoutPanel();
            this.CmbType = new PELDEBEX.Library.ControlLibrary.FocusedScrollComboBoxEdit();
            this.LbCountry = new DevExpress.XtraEditors.LabelControl();
            this.CtrlStreet1 = new DevExpress.XtraEditors.TextEdit();
            this.CtrlStreet2 = new DevExpress.XtraEditors.TextEdit();
            this.LbProvince = new DevExpress.XtraEditors.LabelControl();
            this.LbSeparator = new DevExpress.XtraEditors.LabelControl();
            this.TlpHeader = new System.Windows.Forms.TableLayoutPanel();
            this._BtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.MeInput = new DevExpress.XtraEditors.MemoEdit();
            this.PicError = new System.Windows.Forms.PictureBox();
            this.LbAddressType = new DevExpress.XtraEditors.LabelControl();
            this.CmbCountry = new PELDEBEX.Library.ControlLibrary.FocusedScrollComboBoxEdit();
            this.TxtZip = new DevExpress.XtraEditors.TextEdit();
            this.CmbProvince = new PELDEBEX.Library.ControlLibrary.FocusedScrollComboBoxEdit();
            this.LbStreet = new DevExpress.XtraEditors.LabelControl();
            this.LlbBusAddress = new DevExpress.XtraEditors.LabelControl();
            this.TxtCity = new DevExpress.XtraEditors.TextEdit();
            this.LbPostCode = new DevExpress.XtraEditors.LabelControl();
            this.LbCity = new DevExpress.XtraEditors.LabelControl();
            this.LbConuty = new DevExpress.XtraEditors.LabelControl();
            this.TxtStreet3 = new DevExpress.XtraEditors.TextEdit();
            this.TxtStreet4 = new DevExpress.XtraEditors.TextEdit();
            this.ErrProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.TlpAddress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CmbType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CtrlStreet1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CtrlStreet2.Properties)).BeginInit();
            this.TlpHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MeInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CmbCountry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtZip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CmbProvince.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtStreet3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtStreet4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // TlpAddress
            // 
            this.TlpAddress.ColumnCount = 5;
            this.TlpAddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.TlpAddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TlpAddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.TlpAddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.TlpAddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TlpAddress.Controls.Add(this.CmbType, 0, 0);
            this.TlpAddress.Controls.Add(this.LbCountry, 0, 1);
            this.TlpAddress.Controls.Add(this.CtrlStreet1, 1, 1);
            this.TlpAddress.Controls.Add(this.CtrlStreet2, 1, 2);
            this.TlpAddress.Controls.Add(this.LbProvince, 0, 2);
            this.TlpAddress.Controls.Add(this.LbSeparator, 0, 5);
            this.TlpAddress.Controls.Add(this.TlpHeader, 1, 0);
            this.TlpAddress.Controls.Add(this.LbAddressType, 3, 4);
            this.TlpAddress.Controls.Add(this.CmbCountry, 4, 4);
            this.TlpAddress.Controls.Add(this.TxtZip, 4, 3);
            this.TlpAddress.Controls.Add(this.CmbProvince, 4, 2);
            this.TlpAddress.Controls.Add(this.LbStreet, 3, 3);
            this.TlpAddress.Controls.Add(this.LlbBusAddress, 3, 2);
            this.TlpAddress.Controls.Add(this.TxtCity, 4, 1);
            this.TlpAddress.Controls.Add(this.LbPostCode, 3, 1);
            this.TlpAddress.Controls.Add(this.LbCity, 0, 3);
            this.TlpAddress.Controls.Add(this.LbConuty, 0, 4);
            this.TlpAddress.Controls.Add(this.TxtStreet3, 1, 3);
            this.TlpAddress.Controls.Add(this.TxtStreet4, 1, 4);
            this.TlpAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TlpAddress.Location = new System.Drawing.Point(0, 0);
            this.TlpAddress.Margin = new System.Windows.Forms.Padding(0);
            this.TlpAddress.Name = "TlpAddress";
            this.TlpAddress.RowCount = 6;
            this.TlpAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.TlpAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.TlpAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.TlpAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.TlpAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.TlpAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.TlpAddress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TlpAddress.Size = new System.Drawing.Size(727, 167);
            this.TlpAddress.TabIndex = 0;
            // 
            // CmbType
            // 
            this.CmbType.Location = new System.Drawing.Point(2, 4);
            this.CmbType.Margin = new System.Windows.Forms.Padding(2, 4, 3, 3);
            this.CmbType.Name = "CmbType";
            this.CmbType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.CmbType.Properties.Appearance.Options.UseBackColor = true;
            this.CmbType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.CmbType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CmbType.Size = new System.Drawing.Size(94, 18);
            this.CmbType.TabIndex = 0;
            // 
            // LbCountry
            // 
            this.LbCountry.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.LbCountry.Location = new System.Drawing.Point(3, 37);
            this.LbCountry.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.LbCountry.Name = "LbCountry";
            this.LbCountry.Size = new System.Drawing.Size(43, 13);
            this.LbCountry.TabIndex = 1;
            // 
            // CtrlStreet1
            // 
            this.CtrlStreet1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CtrlStreet1.EditValue = "";
            this.CtrlStreet1.Location = new System.Drawing.Point(103, 31);
            this.CtrlStreet1.Name = "CtrlStreet1";
            this.CtrlStreet1.Size = new System.Drawing.Size(241, 20);
            this.CtrlStreet1.TabIndex = 2;
            // 
            // CtrlStreet2
            // 
            this.CtrlStreet2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CtrlStreet2.Location = new System.Drawing.Point(103, 59);
            this.CtrlStreet2.Name = "CtrlStreet2";
            this.CtrlStreet2.Size = new System.Drawing.Size(241, 20);
            this.CtrlStreet2.TabIndex = 4;
            // 
            // LbProvince
            // 
            this.LbProvince.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.LbProvince.Location = new System.Drawing.Point(3, 63);
            this.LbProvince.Name = "LbProvince";
            this.LbProvince.Size = new System.Drawing.Size(43, 13);
            this.LbProvince.TabIndex = 3;
            // 
            // LbSeparator
            // 
            this.LbSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LbSeparator.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.LbSeparator.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.TlpAddress.SetColumnSpan(this.LbSeparator, 5);
            this.LbSeparator.Location = new System.Drawing.Point(3, 143);
            this.LbSeparator.Name = "LbSeparator";
            this.LbSeparator.Size = new System.Drawing.Size(721, 1);
            this.LbSeparator.TabIndex = 17;
            // 
            // TlpHeader
            // 
            this.TlpHeader.ColumnCount = 5;
            this.TlpAddress.SetColumnSpan(this.TlpHeader, 4);
            this.TlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.TlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.TlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.TlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.TlpHeader.Controls.Add(this._BtnDelete, 3, 0);
            this.TlpHeader.Controls.Add(this.MeInput, 0, 0);
            this.TlpHeader.Controls.Add(this.PicError, 2, 0);
            this.TlpHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TlpHeader.Location = new System.Drawing.Point(100, 0);
            this.TlpHeader.Margin = new System.Windows.Forms.Padding(0);
            this.TlpHeader.Name = "TlpHeader";
            this.TlpHeader.RowCount = 1;
            this.TlpHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TlpHeader.Size = new System.Drawing.Size(627, 28);
            this.TlpHeader.TabIndex = 1;
            // 
            // _BtnDelete
            // 
            this._BtnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._BtnDelete.Appearance.BackColor = System.Drawing.Color.Transparent;
            this._BtnDelete.Appearance.Options.UseBackColor = true;
            this._BtnDelete.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this._BtnDelete.ImageOptions.Image = global::PELDEBEX.Client.Entity.Properties.Resources.subtract;
            this._BtnDelete.Location = new System.Drawing.Point(456, 3);
            this._BtnDelete.Name = "_BtnDelete";
            this._BtnDelete.Size = new System.Drawing.Size(68, 20);
            this._BtnDelete.TabIndex = 1;
            // 
            // MeInput
            // 
            this.MeInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MeInput.Location = new System.Drawing.Point(3, 3);
            this.MeInput.Name = "MeInput";
            this.MeInput.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.MeInput.Size = new System.Drawing.Size(417, 22);
            this.MeInput.TabIndex = 0;
            // 
            // PicError
            // 
            this.PicError.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.PicError.Image = global::PELDEBEX.Client.Entity.Properties.Resources.checkmark;
            this.PicError.Location = new System.Drawing.Point(434, 6);
            this.PicError.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.PicError.Name = "PicError";
            this.PicError.Size = new System.Drawing.Size(16, 16);
            this.PicError.TabIndex = 3;
            this.PicError.TabStop = false;
            // 
            // LbAddressType
            // 
            this.LbAddressType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.LbAddressType.Location = new System.Drawing.Point(382, 121);
            this.LbAddressType.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.LbAddressType.Name = "LbAddressType";
            this.LbAddressType.Size = new System.Drawing.Size(43, 13);
            this.LbAddressType.TabIndex = 15;
            // 
            // CmbCountry
            // 
            this.CmbCountry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CmbCountry.Location = new System.Drawing.Point(482, 115);
            this.CmbCountry.Name = "CmbCountry";
            this.CmbCountry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CmbCountry.Size = new System.Drawing.Size(242, 20);
            this.CmbCountry.TabIndex = 16;
            // 
            // TxtZip
            // 
            this.TxtZip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxtZip.Location = new System.Drawing.Point(482, 87);
            this.TxtZip.Name = "TxtZip";
            this.TxtZip.Size = new System.Drawing.Size(242, 20);
            this.TxtZip.TabIndex = 14;
            // 
            // CmbProvince
            // 
            this.CmbProvince.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CmbProvince.Location = new System.Drawing.Point(482, 59);
            this.CmbProvince.Name = "CmbProvince";
            this.CmbProvince.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CmbProvince.Size = new System.Drawing.Size(242, 20);
            this.CmbProvince.TabIndex = 12;
            // 
            // LbStreet
            // 
            this.LbStreet.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.LbStreet.Location = new System.Drawing.Point(382, 93);
            this.LbStreet.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.LbStreet.Name = "LbStreet";
            this.LbStreet.Size = new System.Drawing.Size(81, 13);
            this.LbStreet.TabIndex = 13;
            // 
            // LlbBusAddress
            // 
            this.LlbBusAddress.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.LlbBusAddress.Location = new System.Drawing.Point(382, 65);
            this.LlbBusAddress.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.LlbBusAddress.Name = "LlbBusAddress";
            this.LlbBusAddress.Size = new System.Drawing.Size(75, 13);
            this.LlbBusAddress.TabIndex = 11;
            // 
            // TxtCity
            // 
            this.TxtCity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxtCity.Location = new System.Drawing.Point(482, 31);
            this.TxtCity.Name = "TxtCity";
            this.TxtCity.Size = new System.Drawing.Size(242, 20);
            this.TxtCity.TabIndex = 10;
            // 
            // LbPostCode
            // 
            this.LbPostCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.LbPostCode.Location = new System.Drawing.Point(382, 37);
            this.LbPostCode.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.LbPostCode.Name = "LbPostCode";
            this.LbPostCode.Size = new System.Drawing.Size(23, 13);
            this.LbPostCode.TabIndex = 9;
            // 
            // LbCity
            // 
            this.LbCity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.LbCity.Location = new System.Drawing.Point(3, 91);
            this.LbCity.Name = "LbCity";
            this.LbCity.Size = new System.Drawing.Size(48, 13);
            this.LbCity.TabIndex = 5;
            // 
            // LbConuty
            // 
            this.LbConuty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.LbConuty.Location = new System.Drawing.Point(3, 119);
            this.LbConuty.Name = "LbConuty";
            this.LbConuty.Size = new System.Drawing.Size(48, 13);
            this.LbConuty.TabIndex = 7;
            // 
            // TxtStreet3
            // 
            this.TxtStreet3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxtStreet3.Location = new System.Drawing.Point(103, 87);
            this.TxtStreet3.Name = "TxtStreet3";
            this.TxtStreet3.Size = new System.Drawing.Size(241, 20);
            this.TxtStreet3.TabIndex = 6;
            // 
            // TxtStreet4
            // 
            this.TxtStreet4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxtStreet4.Location = new System.Drawing.Point(103, 115);
            this.TxtStreet4.Name = "TxtStreet4";
            this.TxtStreet4.Size = new System.Drawing.Size(241, 20);
            this.TxtStreet4.TabIndex = 8;
            // 
            // ErrProvider
            // 
            this.ErrProvider.ContainerControl = this;
            // 
            // CtrlAddress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TlpAddress);
            this.Name = "CtrlAddress";
            this.Size = new System.Drawing.Size(727, 167);
            this.TlpAddress.ResumeLayout(false);
            this.TlpAddress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CmbType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CtrlStreet1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CtrlStreet2.Properties)).EndInit();
            this.TlpHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MeInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CmbCountry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtZip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CmbProvince.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtStreet3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TxtStreet4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrProvider)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
