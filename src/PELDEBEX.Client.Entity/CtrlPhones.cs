/*
 * Edits a list of phone numbers by placing one CtrlPhone per entry in a single-column table, each
 * in its own row just above the row holding the add button. The _mEntityPhone list holds the same
 * controls in the same order as the table rows. AddPhone and RemovePhone keep the list, the row
 * styles and the cell positions in step. After a removal, or a Data assignment with no default
 * entry, the first remaining phone is marked default. Each change in rows ends by summing the row
 * heights and reporting the total through DesiredHeightChanged so a parent can resize this
 * control.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using PELDEBEX.Library.ClientLibrary;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Client.Entity
{
    using PhoneNumber = PELDEBEX.ServerCluster.Property.PhoneNumber;

    public partial class CtrlPhones : UIElement<IList<PhoneNumber>>
    {

        #region Events and Delegates

        /// <summary>
        /// Carries the summed row heights rounded up to a whole pixel; it is raised after rows are
        /// added or removed, and when the add row is shown or hidden.
        /// </summary>
        public event DesiredHeightChangedDelegate DesiredHeightChanged;
        #endregion

        #region Private Declares

        /// <summary>
        /// Data reads and writes the phones by index into this list, so its order must match the
        /// table rows.
        /// </summary>
        private readonly List<CtrlPhone> _mEntityPhone; //a list of CtrlPhone items in this container
        /// <summary>
        /// Holds the add-button row's layout height so SetEnabled can restore it after collapsing
        /// the row to 0.
        /// </summary>
        private readonly float _mddAddPhoto; // Default size of the "add phone" row

        #endregion

        #region Constructor

        public CtrlPhones()
        {
            InitializeComponent();
            _mEntityPhone = new List<CtrlPhone>();
            cmdAddPhone.Click += OnClick_cmdAddPhone; // Bind click event
            // The add button's row is looked up rather than assumed, so the captured height
            // follows whatever the layout defines.
            var position = tblPhones.GetCellPosition(cmdAddPhone);
            _mddAddPhoto = tblPhones.RowStyles[position.Row].Height;
            // The texts are applied once now and then again on every language change; Dispose
            // removes the subscription.
            LanguageChanged();
            LanguageService.LanguageChanged += new LanguageChangedDlg(LanguageChanged);
        }

        #endregion

        #region EventHandling

        #region AddPhone

        private void OnClick_cmdAddPhone(object sender, EventArgs e)
        {
            // The row is added before the default flag is chosen, so a count of 1 means the new
            // phone is the only one and becomes the default.
            var addedControl = AddPhone();
            var type = addedControl.AutoType();
            var photo = new PhoneNumber
            {
                Label = type,
                IsDefault = _mEntityPhone.Count == 1
            };
            addedControl.Data = photo;
            // The new row has already changed the layout, so the parent is told the new height.
            UpdateDesiredHeight();

        }

        private CtrlPhone AddPhone()
        {
            var tmpCtrl = new CtrlPhone();
            tmpCtrl.Height = tmpCtrl.GetHeight();
            tmpCtrl.Margin = new Padding(0);
            tmpCtrl.List = _mEntityPhone;
            _mEntityPhone.Add(tmpCtrl);
            tmpCtrl.SetAsDefaultClick += OnClick_SetAsDefault;
            tmpCtrl.DeleteClicked += OnClick_cmdRemovePhone;

            // The new style goes at Count - 1, just before the add button's style. The button then
            // moves to the last row and the phone takes the freed slot. For example, with 3 rows
            // (header, divider, button), the phone takes row 2 and the button moves to row 3. Each
            // phone row is one pixel taller than its control.
            var tmpIndex = tblPhones.RowStyles.Count - 1;
            tblPhones.RowStyles.Insert(tmpIndex, new RowStyle(SizeType.Absolute, tmpCtrl.Height + 1));
            tblPhones.SetCellPosition(cmdAddPhone, new TableLayoutPanelCellPosition(0, tblPhones.RowStyles.Count - 1));
            tblPhones.Controls.Add(tmpCtrl, 0, tmpIndex);

            return tmpCtrl;
        }

        private void OnClick_SetAsDefault(object sender, EventArgs e)
        {
            // Each phone's Data is read, changed and assigned back so the control sees the new
            // value; only the control that raised the event stays default.
            foreach (var entityPhone in _mEntityPhone)
            {
                var phone = entityPhone.Data;
                phone.IsDefault = (entityPhone == sender);
                entityPhone.Data = phone;
            }
        }

        #endregion

        #region RemovePhone

        private void OnClick_cmdRemovePhone(object sender, EventArgs e)
        {
            // Only CtrlPhone rows subscribe this handler in AddPhone, so the sender is always one
            // of them.
            RemovePhone((CtrlPhone)sender); //cast the phone number control of sender as a CTRLPhone

            // If the removed phone was the default, the first remaining phone takes the flag; an
            // empty list is left as it is.
            if (_mEntityPhone.Count > 0)
            {
                var foundDefault = false;
                foreach (var ctrlPhone in _mEntityPhone)
                {
                    if (ctrlPhone.Data.IsDefault == false) continue;
                    foundDefault = true;
                    break;
                }
                if (!foundDefault)
                {
                    var phoneNum = _mEntityPhone[0].Data;
                    phoneNum.IsDefault = true;
                    _mEntityPhone[0].Data = phoneNum;
                }
            }

            UpdateDesiredHeight();
        }

        private void RemovePhone(CtrlPhone ctrl)
        {
            // The position has to be read while the control is still in the table.
            var position = tblPhones.GetCellPosition(ctrl);

            tblPhones.Controls.Remove(ctrl);
            _mEntityPhone.Remove(ctrl);
            ctrl.SetAsDefaultClick -= OnClick_SetAsDefault;
            ctrl.DeleteClicked -= OnClick_cmdRemovePhone;
            // The control is disposed only after its handlers are unhooked and it has left both
            // the table and the list.
            ctrl.Dispose();

            // Every control below the freed row, including the add button, moves up one row, and
            // then the freed style is dropped. For example, with 5 rows (header, divider, phone,
            // phone, button), removing row 2 moves rows 3 and 4 to 2 and 3, leaving 4 styles.
            for (var i = position.Row + 1; i < tblPhones.RowStyles.Count; i++)
            {
                var control = tblPhones.GetControlFromPosition(0, i);
                tblPhones.SetCellPosition(control, new TableLayoutPanelCellPosition(0, i - 1));
            }
            tblPhones.RowStyles.RemoveAt(position.Row);
        }

        #endregion

        #region UpdateDesiredHeight

        /// <summary>
        /// The total includes the header row, the divider row and the add row, which is 0 while
        /// disabled. With no phones the total is 20 + 9 + 28 = 57.
        /// </summary>
        private void UpdateDesiredHeight()
        {
            var totalHeight = 0f;

            foreach (RowStyle t in tblPhones.RowStyles)
            {
                totalHeight += t.Height;
            }
            //round height value up to integer value
            //to prevent errors in elements rendering
            DesiredHeightChanged?.Invoke(this, (int)Math.Ceiling(totalHeight));
        }

        #endregion

        #endregion

        #region Override Methods

        public override IList<PhoneNumber> Data

        {
            get
            {
                // A new list is built on every read, so changing the returned list does not touch
                // the rows.
                var data = new List<PhoneNumber>();
                foreach (var entityPhone in _mEntityPhone)
                {
                    data.Add(entityPhone.Data);
                }
                return data;
            }
            set
            {
                // Rows are added, or trailing rows removed, until the counts match. Removals
                // always take the entry at index value.Count, so the earliest rows are kept and
                // reused.
                if (value.Count != _mEntityPhone.Count)
                {
                    if (value.Count > _mEntityPhone.Count)
                    {
                        for (var i = _mEntityPhone.Count; i < value.Count; i++)
                        {
                            AddPhone();
                        }
                    }
                    else if (value.Count < _mEntityPhone.Count)
                    {
                        while (_mEntityPhone.Count > value.Count)
                        {
                            RemovePhone(_mEntityPhone[value.Count]);
                        }
                    }
                }
                // Row heights depend only on the row count, so the height can be reported before
                // the values are loaded.
                UpdateDesiredHeight();
                var foundDefault = false;
                for (var i = 0; i < value.Count; i++)
                {
                    _mEntityPhone[i].Data = value[i];
                    // Several values marked default are kept as given; only a list with no default
                    // is changed.
                    if (value[i].IsDefault) foundDefault = true;
                }
                // When no value is marked default, the first phone becomes the default, matching
                // the rule kept after a removal.
                if (!foundDefault && _mEntityPhone.Count > 0)
                {
                    // Set the first phone as the default one
                    var phone = _mEntityPhone[0].Data;
                    phone.IsDefault = true;
                    _mEntityPhone[0].Data = phone;
                }
            }
        }

        public override void SetEnabled(Boolean isEnabled)
        {
            // Hiding the button also collapses its row to 0, so the reported height drops;
            // enabling restores the captured height.
            cmdAddPhone.Visible = isEnabled;
            var position = tblPhones.GetCellPosition(cmdAddPhone);
            tblPhones.RowStyles[position.Row].Height = isEnabled ? _mddAddPhoto : 0;
            UpdateDesiredHeight();
        }

        private void LanguageChanged(object sender, string language)
        {
            // The event may arrive on another thread, so the update is queued to the UI thread and
            // this call returns at once.
            if (InvokeRequired)
            {
                BeginInvoke(new System.Action(LanguageChanged));
                return;
            }
            LanguageChanged();
        }
        private void LanguageChanged()
        {
            cmdAddPhone.Text = LanguageService.GetString("EditPhoneNumbersForm.cmdAdd.Text");
            ucHeader.Text = LanguageService.GetString("CtrlPhones.ucHeader.Entity_Phoneheader.CtrlName_Column");
        }

        #endregion

    }
}
