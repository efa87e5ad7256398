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
    /// One e-mail address of a contact card (a row of CtrlEmails): its type, the address, the default marker and a
    /// delete button.
    /// </summary>
    public class CtrlEmail : UIElement<EmailAddress>
    {
        private static readonly string[] Types = { "EmailWork", "EmailHome", "EmailOther" };

        public event EventHandler DeleteClicked;
        public event EventHandler SetAsDefaultClick;

        private readonly ComboBoxEdit cmbType = new ComboBoxEdit { Dock = DockStyle.Fill };
        private readonly TextEdit txtEmail = new TextEdit { Dock = DockStyle.Fill };
        private readonly CtrlDefault defaultControl = new CtrlDefault { Dock = DockStyle.Fill };
        private readonly SimpleButton btnDelete = new SimpleButton { Dock = DockStyle.Fill, Image = Properties.Resources.subtract };
        private EmailAddress data;

        /// <summary>The address rows shown together, this one included; AutoType picks a type none of the others uses.</summary>
        public List<CtrlEmail> List { get; set; }

        public CtrlEmail()
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, RowCount = 1 };
            foreach (var width in new[] { 100, -1, 93, 68 })
                table.ColumnStyles.Add(width < 0 ? new ColumnStyle(SizeType.Percent, 100) : new ColumnStyle(SizeType.Absolute, width));
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 28));
            table.Controls.AddRange(new Control[] { cmbType, txtEmail, defaultControl, btnDelete });
            Controls.Add(table);
            Height = GetHeight();
            cmbType.Properties.Items.AddRange(Types.Select(LanguageService.GetString).ToArray<object>());
            cmbType.SelectedIndex = 0;
            btnDelete.Click += (sender, e) => DeleteClicked?.Invoke(this, null);
            defaultControl.SetAsDefaultClick += (sender, e) =>
            {
                defaultControl.IsDefault = !defaultControl.IsDefault;
                SetAsDefaultClick?.Invoke(this, null);
            };
            btnDelete.Text = LanguageService.GetString("_BtnDelete");
        }

        /// <summary>Each read copies the trimmed editor values into the address last set (or a new one) and returns it.</summary>
        public override EmailAddress Data
        {
            get
            {
                data ??= new EmailAddress();
                data.Label = Convert.ToString(cmbType.EditValue).Trim();
                data.Email = txtEmail.Text.Trim();
                data.IsDefault = defaultControl.IsDefault;
                return data;
            }
            set
            {
                data = value;
                if (!string.IsNullOrEmpty(value.Label) && !cmbType.Properties.Items.Contains(value.Label))
                    cmbType.Properties.Items.Add(value.Label);
                cmbType.EditValue = string.IsNullOrEmpty(value.Label) ? cmbType.Properties.Items[0] : value.Label;
                txtEmail.Text = value.Email?.Trim();
                defaultControl.IsDefault = value.IsDefault;
            }
        }

        public override void SetEnabled(bool isEnabled)
        {
            cmbType.Properties.ReadOnly = txtEmail.Properties.ReadOnly = !isEnabled;
            btnDelete.Visible = defaultControl.Enabled = isEnabled;
        }

        /// <summary>Selects and returns the first type that no other row in List uses (the current one if all are used).</summary>
        public string AutoType()
        {
            var used = new HashSet<string>(List.Where(c => c != this).Select(c => c.Data.Label));
            var free = cmbType.Properties.Items.Cast<string>().FirstOrDefault(t => !used.Contains(t));
            if (free != null) cmbType.EditValue = free;
            return Convert.ToString(cmbType.EditValue);
        }

        public int GetHeight() => 28;
    }
}
