/*
 * Edits a list of email addresses, showing each as a CtrlEmail row in a one-column table, between
 * the caption rows and a final Add button row. Adding or deleting a row inserts or removes a row
 * style above the button row and shifts the controls below it. After each layout change,
 * DesiredHeightChanged reports the sum of the row heights so the host can resize this control.
 * Choosing set-as-default clears the flag on every other row, and after a delete or a data load
 * with no default, the first row is marked. Captions follow LanguageService changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.Client.Entity
{
    public partial class CtrlEmails : UIElement<IList<EmailAddress>>
    {
        public event DesiredHeightChangedDelegate DesiredHeightChanged;

        /// <summary>
        /// Rows in display order: _list[i] sits in table row i + 2, below the caption and separator
        /// rows, and DoHide keeps this true by shifting later rows up.
        /// </summary>
        readonly List<CtrlEmail> _list;
        readonly float _addRowHeight;

        public CtrlEmails()
        {
            InitializeComponent();

            _list = new List<CtrlEmail>();

            btnAdd.Click += BtnAdd_OnClick;

            var cellPosition = tlpAddresses.GetCellPosition(btnAdd);
            // The button row is sized from the button itself plus 3 pixels per side, so a 20-pixel
            // button gives 26, replacing the designer's 28.
            _addRowHeight = btnAdd.Height + 2 * 3;
            tlpAddresses.RowStyles[cellPosition.Row].Height = _addRowHeight;

            SetText();
            LanguageService.LanguageChanged += OnLanguageChanged;
        }

        private void BtnAdd_OnClick(object sender, EventArgs e)
        {
            var control = AddAddress();

            var label = control.AutoType();
            // AddAddress has already added the control to _list, so a count of 1 means this is the
            // first address and it becomes the default.
            var data = new EmailAddress{Label = label, IsDefault = _list.Count == 1 };
            control.Data = data;

            TriggerDesiredHeightChanged();
        }
        private CtrlEmail AddAddress()
        {
            var control = new CtrlEmail { List = _list };
            control.Height = control.GetHeight();
            control.Margin = new Padding(0);

            _list.Add(control);

            control.SetAsDefaultClick += SetAsDefaultClick;
            control.DeleteClicked += Control_DeleteClicked;

            // The new row goes just before the button row, and the button moves to the new last
            // row: with 3 styles, the control takes row 2 and the button moves to row 3.
            int rowIndex = tlpAddresses.RowStyles.Count - 1;

            tlpAddresses.RowStyles.Insert(rowIndex, new RowStyle(SizeType.Absolute, control.Height + 1));
            tlpAddresses.SetCellPosition(btnAdd, new TableLayoutPanelCellPosition(0, tlpAddresses.RowStyles.Count - 1));

            tlpAddresses.Controls.Add(control, 0, rowIndex);

            return control;
        }
        private void SetAsDefaultClick(object sender, EventArgs e)
        {
            //Set all to false
            //Set sender to singular isDefault true
            foreach (var item in _list)
            {
                var data = item.Data;
                // Rows are matched by reference against the clicked control, and each Data is
                // written back so the row shows its new flag.
                data.IsDefault = item == sender;

                item.Data = data;
            }
        }
        private void Control_DeleteClicked(object sender, EventArgs args)
        {
            // The row is removed before the scan, so a deleted default is not counted.
            DoHide((CtrlEmail)sender);

            //In the case that the default address was removed. Select first
            if (_list.Count > 0)
            {
                var hasDefault = false;
                foreach (var ctrl in _list)
                {
                    if (ctrl.Data.IsDefault)
                    {
                        hasDefault = true;
                        break;
                    }
                }

                if (!hasDefault)
                {
                    var data = _list[0].Data;
                    data.IsDefault = true;
                    _list[0].Data = data;
                    
                }
            }

            TriggerDesiredHeightChanged();
        }
        private void DoHide(CtrlEmail ctrlEmail)
        {
            //Remove from list
            //Remove from RowStylesArray
            var position = tlpAddresses.GetCellPosition(ctrlEmail);
            tlpAddresses.Controls.Remove(ctrlEmail);
            _list.Remove(ctrlEmail);
            // Detaching both handlers before Dispose stops a removed row from calling back into
            // this control.
            ctrlEmail.SetAsDefaultClick -= SetAsDefaultClick;
            ctrlEmail.DeleteClicked -= Control_DeleteClicked;
            ctrlEmail.Dispose();

            //Move rows below items up
            for (int row = position.Row + 1; row < tlpAddresses.RowStyles.Count; row++)
            {
                // RowStyles.Count still includes the removed row here, so the loop also moves the
                // button row up by one.
                var control = tlpAddresses.GetControlFromPosition(0, row);
                tlpAddresses.SetCellPosition(control, new TableLayoutPanelCellPosition(0, row - 1));
            }

            //Remove row
            tlpAddresses.RowStyles.RemoveAt(position.Row);
        }

        private void TriggerDesiredHeightChanged()
        {
            // Every row style is absolute, so the sum is the full height: 20 + 9 + 26 plus each
            // address row's height.
            float totalHeight = 0;
            foreach (RowStyle rowStyle in tlpAddresses.RowStyles)
                totalHeight += rowStyle.Height;

            if (DesiredHeightChanged != null)
                DesiredHeightChanged(this, (int)Math.Ceiling(totalHeight));
        }

        public override IList<EmailAddress> Data
        {
            get
            {
                // The result is a new list that skips rows with no data or a blank email, so it
                // can hold fewer items than the rows shown.
                var result = new List<EmailAddress>();

                foreach (var item in _list)
                {
                    if (item.Data != null && !string.IsNullOrWhiteSpace(item.Data.Email))
                        result.Add(item.Data);
                }

                return result;
            }

            set
            {
                //Check count
                //Remove if too many
                //Add if not enough

                if (value.Count != _list.Count)
                {
                    // New rows from AddAddress get their data in the loop below; surplus rows are
                    // removed from the end so the earlier rows keep their order.
                    if (value.Count > _list.Count)
                    {
                        //Add
                        for (int n = _list.Count; n < value.Count; n++)
                            AddAddress();
                    }
                    else if (value.Count < _list.Count)
                    {
                        var lastIndex = _list.Count - 1;
                        for (int n = lastIndex; n >= value.Count; n--)
                            DoHide(_list[n]);
                    }

                    

                }
                TriggerDesiredHeightChanged();

                //Set Columns
                var hasDefault = false;
                for (int n = 0; n < value.Count; n++)
                {
                    // Each row is overwritten by position, so the shown order follows the order of
                    // value.
                    _list[n].Data = value[n];
                      
                    if (value[n].IsDefault)
                        hasDefault = true;
                }

                if (_list.Count > 0)
                {
                    //In the case that the default address was removed. Select first
                    if (!hasDefault)
                    {
                        var data = _list[0].Data;
                        data.IsDefault = true;
                        _list[0].Data = data;
                        
                    }
                }
            }
        }

        public override void SetEnabled(bool isEnabled)
        {
            btnAdd.Visible = isEnabled;

            var cellPosition = tlpAddresses.GetCellPosition(btnAdd);
            // A zero height for the button row lets the reported height shrink when the list is
            // read-only.
            tlpAddresses.RowStyles[cellPosition.Row].Height = isEnabled ? _addRowHeight : 0;

            TriggerDesiredHeightChanged();
        }
        private void OnLanguageChanged(object sender, string cultureName)
        {
            // LanguageChanged may be raised off the UI thread, so the caption update is marshalled
            // through BeginInvoke.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(SetText));
                return;
            }
            SetText();
        }

        void SetText()
        {
            btnAdd.Text = LanguageService.GetString(LanguageConstants.ADD_CAPTION);
            lbAddresses.Text = LanguageService.GetString(LanguageConstants.ADDRESSES);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing stops the language service from calling a disposed control.
                LanguageService.LanguageChanged -= OnLanguageChanged;

                components?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
