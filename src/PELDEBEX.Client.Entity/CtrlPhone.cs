/*
 * Shows one phone number as a single 28-pixel row of seven editors, loads them from a PhoneNumber
 * through the Data setter, and writes them back on each read of Data. The delete button and the
 * default marker raise DeleteClicked and SetAsDefaultClick with the row as sender. The marker
 * flips its own state before telling the owner. AutoType reads Data from every other row in List,
 * so List must be set before it is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.Client.Entity
{
    /// <summary>
    /// One phone number of a contact card (a row of CtrlPhones): its type, country code, area code, number and
    /// extension, the default marker and a delete button.
    /// </summary>
    public class CtrlPhone : CtrlPhoneBase
    {
        /// <summary>
        /// These keys go through LanguageService.GetString to fill the combo, so the combo, and
        /// therefore Label, holds the translated text rather than the key.
        /// </summary>
        private static readonly string[] Types = { "PhoneWork", "PhoneHome", "PhoneMobile", "PhoneFax", "PhoneOther" };

        public event EventHandler DeleteClicked;
        public event EventHandler SetAsDefaultClick;

        private readonly ComboBoxEdit cmbType = new ComboBoxEdit { Dock = DockStyle.Fill };
        private readonly TextEdit txtCountry = new TextEdit { Dock = DockStyle.Fill };
        private readonly TextEdit txtArea = new TextEdit { Dock = DockStyle.Fill };
        private readonly TextEdit txtNumber = new TextEdit { Dock = DockStyle.Fill };
        private readonly TextEdit txtExtension = new TextEdit { Dock = DockStyle.Fill };
        private readonly CtrlDefault defaultControl = new CtrlDefault { Dock = DockStyle.Fill };
        private readonly SimpleButton btnDelete = new SimpleButton { Dock = DockStyle.Fill, Image = Properties.Resources.subtract };
        /// <summary>
        /// Keeps the object last given to the setter; the getter writes the editor values into this
        /// same object, so the caller's number is changed in place.
        /// </summary>
        private PhoneNumber data;

        /// <summary>The phone rows shown together, this one included; AutoType picks a type none of the others uses.</summary>
        public List<CtrlPhone> List { get; set; }

        public CtrlPhone()
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 7, RowCount = 1 };
            // -1 marks the number column, which takes all the width left after the six fixed
            // columns (100+45+55+55+93+68 = 416 pixels).
            foreach (var width in new[] { 100, 45, 55, -1, 55, 93, 68 })
                table.ColumnStyles.Add(width < 0 ? new ColumnStyle(SizeType.Percent, 100) : new ColumnStyle(SizeType.Absolute, width));
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 28));
            // The seven controls fill the one row's cells left to right in this order, matching
            // the widths above.
            table.Controls.AddRange(new Control[] { cmbType, txtCountry, txtArea, txtNumber, txtExtension, defaultControl, btnDelete });
            Controls.Add(table);
            Height = GetHeight();
            cmbType.Properties.Items.AddRange(Types.Select(LanguageService.GetString).ToArray<object>());
            // Starting on the first type means Data returns a non-empty Label even before the
            // setter is called.
            cmbType.SelectedIndex = 0;
            btnDelete.Click += (sender, e) => DeleteClicked?.Invoke(this, null);
            defaultControl.SetAsDefaultClick += (sender, e) =>
            {
                // The toggle runs before the event, so a handler sees the new state and can clear
                // the marker on other rows.
                defaultControl.IsDefault = !defaultControl.IsDefault;
                SetAsDefaultClick?.Invoke(this, null);
            };
            btnDelete.Text = LanguageService.GetString("_BtnDelete");
        }

        /// <summary>Each read copies the trimmed editor values into the number last set (or a new one) and returns it.</summary>
        public override PhoneNumber Data
        {
            get
            {
                data ??= new PhoneNumber();
                data.Label = Convert.ToString(cmbType.EditValue).Trim();
                data.CountryCode = txtCountry.Text.Trim();
                data.AreaCode = txtArea.Text.Trim();
                data.LocalNumber = txtNumber.Text.Trim();
                data.Extension = txtExtension.Text.Trim();
                data.IsDefault = defaultControl.IsDefault;
                return data;
            }
            set
            {
                data = value;
                // A label that is not among the listed types is added to the combo so it can still
                // be shown; an empty label falls back to the first item.
                if (!string.IsNullOrEmpty(value.Label) && !cmbType.Properties.Items.Contains(value.Label))
                    cmbType.Properties.Items.Add(value.Label);
                cmbType.EditValue = string.IsNullOrEmpty(value.Label) ? cmbType.Properties.Items[0] : value.Label;
                txtCountry.Text = value.CountryCode?.Trim();
                txtArea.Text = value.AreaCode?.Trim();
                txtNumber.Text = value.LocalNumber?.Trim();
                txtExtension.Text = value.Extension?.Trim();
                defaultControl.IsDefault = value.IsDefault;
            }
        }

        public override void SetEnabled(bool isEnabled)
        {
            cmbType.Properties.ReadOnly = txtCountry.Properties.ReadOnly = txtArea.Properties.ReadOnly =
                txtNumber.Properties.ReadOnly = txtExtension.Properties.ReadOnly = !isEnabled;
            // Read-only editors still show their values; only the delete button hides and the
            // marker stops responding.
            btnDelete.Visible = defaultControl.Enabled = isEnabled;
        }

        /// <summary>Selects and returns the first type that no other row in List uses (the current one if all are used).</summary>
        public string AutoType()
        {
            // Reading Data on each other row also writes that row's editor values into its number.
            // With types Work, Home, Mobile and others using Work and Home, Mobile is chosen.
            var used = new HashSet<string>(List.Where(c => c != this).Select(c => c.Data.Label));
            var free = cmbType.Properties.Items.Cast<string>().FirstOrDefault(t => !used.Contains(t));
            if (free != null) cmbType.EditValue = free;
            return Convert.ToString(cmbType.EditValue);
        }

        /// <summary>
        /// Must stay equal to the 28-pixel row style set in the constructor, since the constructor
        /// sets Height from this.
        /// </summary>
        public int GetHeight() => 28;
    }
}
