using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using PELDEBEX.Client.Config;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// The details tab of the ticket form: subject, status, category and the requester's name, company, email and
    /// phone, labelled and shown as the ticket field settings say. A ticket needs a subject.
    /// </summary>
    public class CtrlTicketDetails : CtrlTicketDetailsBase
    {
        private readonly TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
        private readonly TextEdit txtSubject = new TextEdit();
        private readonly ComboBoxEdit cmbStatus = new ComboBoxEdit();
        private readonly ComboBoxEdit cmbCategory = new ComboBoxEdit();
        private readonly DXValidationProvider validator = new DXValidationProvider { ValidationMode = ValidationMode.Manual };

        public CtrlTicketDetails()
        {
            var fields = TicketFieldsConfig.InstanceOf();
            cmbStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cmbCategory.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            AddField(fields.SubjectField, txtSubject, "Subject");
            AddField(fields.StatusField, cmbStatus, "Status");
            AddField(fields.CategoryField, cmbCategory, "Category");
            AddField(fields.FirstNameField, new TextEdit(), "FirstName");
            AddField(fields.LastNameField, new TextEdit(), "LastName");
            AddField(fields.CompanyNameField, new TextEdit(), "CompanyName");
            AddField(fields.EmailAddressField, new TextEdit(), "EmailAddress");
            AddField(fields.PhoneNumberField, new TextEdit(), "PhoneNumber");
            Controls.Add(table);
            validator.SetValidationRule(txtSubject, new ConditionValidationRule { ConditionOperator = ConditionOperator.IsNotBlank, ErrorText = "Please enter a subject" });
        }

        private void AddField(FieldConfig field, BaseEdit editor, string member)
        {
            editor.Dock = DockStyle.Fill;
            editor.Visible = field.IsVisible;
            editor.DataBindings.Add("EditValue", m_bdsEntity, member, true, DataSourceUpdateMode.OnPropertyChanged);
            table.Controls.Add(new Label { Text = field.GetLabelText(), AutoSize = true, Visible = field.IsVisible }, 0, table.RowCount);
            table.Controls.Add(editor, 1, table.RowCount++);
        }

        protected override void OnBound()
        {
            base.OnBound();
            // A ticket's change notices name no property, which a binding source reports as a reset, not as an item's
            // change: the form hears of an edit of the ticket from the ticket itself.
            ViewModel.Entity.PropertyChanged += (sender, e) => OnPropertyChanged(e.PropertyName);
            // The lists come with the view model; the bound value is set again once its list is there.
            cmbStatus.Properties.Items.Clear();
            cmbStatus.Properties.Items.AddRange(ViewModel.TicketStatuses.ToArray<object>());
            cmbStatus.EditValue = ViewModel.Entity.Status;
            cmbCategory.Properties.Items.Clear();
            cmbCategory.Properties.Items.AddRange(ViewModel.TicketCategories.ToArray<object>());
            cmbCategory.EditValue = ViewModel.Entity.Category;
        }

        public void SetDefaultFocus() => txtSubject.Focus();

        public bool ValidateControl() => validator.Validate();
    }

    /// <summary>The comment tab of the ticket form.</summary>
    public class CtrlTicketComment : CtrlBindable<TicketViewModel, PELDEBEX.ServerCluster.Module.Ticket>
    {
        public CtrlTicketComment()
        {
            var txtComment = new MemoEdit { Dock = DockStyle.Fill };
            txtComment.DataBindings.Add("EditValue", m_bdsEntity, "Comment", true, DataSourceUpdateMode.OnPropertyChanged);
            Controls.Add(txtComment);
        }
    }
}
