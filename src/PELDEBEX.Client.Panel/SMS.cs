using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PhoneNumber = PELDEBEX.ServerCluster.Property.PhoneNumber;
using Task = System.Threading.Tasks.Task;

namespace PELDEBEX.Client.Framework.SMS
{
    /// <summary>Where a new text is written from: a typed number, a contact or company, or the bulk-text wizard.</summary>
    public enum NewSMSEventSource
    {
        NONE,
        ENTITY_ITEM,
        BULK_SMS,
        Empty = NONE,
        EntityItem = ENTITY_ITEM,
        BulkSMS = BULK_SMS,
        FromEmpty = NONE,
        FromEntityItem = ENTITY_ITEM,
        FromBulkSMS = BULK_SMS
    }

    /// <summary>The request to write a new text (action SMS.Modules.Editor / NewSMS).</summary>
    public abstract class NewSMSEventArgs : EventArgs
    {
        protected NewSMSEventArgs(NewSMSEventSource eventSource)
        {
            EventSource = eventSource;
        }

        public NewSMSEventSource EventSource { get; }
    }

    /// <summary>A text to a number that the user types.</summary>
    public class NewSMSFromEmptyEventArgs : NewSMSEventArgs
    {
        public NewSMSFromEmptyEventArgs() : base(NewSMSEventSource.Empty) { }
    }

    /// <summary>A text to one of the numbers of a contact or company.</summary>
    public class NewSMSFromEntityItemEventArgs : NewSMSEventArgs
    {
        public NewSMSFromEntityItemEventArgs(IEntityItem entityItem, IList<PhoneNumber> phoneNumbers) : base(NewSMSEventSource.EntityItem)
        {
            EntityItem = entityItem;
            PhoneNumbers = phoneNumbers;
        }

        public IEntityItem EntityItem { get; }

        public IList<PhoneNumber> PhoneNumbers { get; }
    }

    /// <summary>A text to each of several contacts or companies, all of one type.</summary>
    public class NewBulkSMSEventArgs : NewSMSEventArgs
    {
        public NewBulkSMSEventArgs(IList<IEntityItem> entityItems) : base(NewSMSEventSource.BulkSMS)
        {
            EntityItems = entityItems;
        }

        public IList<IEntityItem> EntityItems { get; }

        public EntityType EntityType => EntityItems.Select(m => m.EntityType).FirstOrDefault();
    }

    /// <summary>A bulk text to the contacts or companies under the chosen items (action NewBulkSMSFromCategory).</summary>
    public class NewBulkSMSFromCategoryEventArgs : EventArgs
    {
        public NewBulkSMSFromCategoryEventArgs(IList<IEntityItem> entityItems)
        {
            EntityItems = entityItems;
        }

        public IList<IEntityItem> EntityItems { get; }
    }
}

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// Shows a view model's changes in the controls bound to it. Mono's data binding reads a bound property only when
    /// the binding is made or the source is set, not when the view model reports a change.
    /// </summary>
    public static class BindingRefresh
    {
        /// <summary>From now on, each change that the view model reports is read again by the bindings of that property under root.</summary>
        public static void Follow(Control root, System.ComponentModel.INotifyPropertyChanged viewModel)
        {
            viewModel.PropertyChanged += (s, e) =>
            {
                if (root.IsDisposed) return;
                if (root.InvokeRequired)
                {
                    root.BeginInvoke(new Action(() => Read(root, viewModel, e.PropertyName)));
                    return;
                }
                Read(root, viewModel, e.PropertyName);
            };
        }

        private static void Read(Control control, object viewModel, string propertyName)
        {
            foreach (Binding binding in control.DataBindings)
            {
                var source = binding.DataSource is BindingSource bindingSource ? bindingSource.DataSource : binding.DataSource;
                if (source == viewModel && (string.IsNullOrEmpty(propertyName) || binding.BindingMemberInfo.BindingField == propertyName))
                    binding.ReadValue();
            }
            foreach (Control child in control.Controls) Read(child, viewModel, propertyName);
        }
    }

    /// <summary>A value offered in a list with the text that shows it.</summary>
    [Serializable]
    [DataContract]
    public class ValueWithDisplayName
    {
        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        public override string ToString() => DisplayName;
    }

    /// <summary>A tag that a bulk text may hold: its shown name, the item field it stands for, and whether it is used.</summary>
    [Serializable]
    [DataContract]
    public class BulkSMSTagInfo
    {
        [DataMember]
        public string TagName { get; set; }

        [DataMember]
        public string TagValue { get; set; }

        [DataMember]
        public bool IsSelected { get; set; }
    }

    /// <summary>The fields of a bulk text's contacts or companies that its tags stand for.</summary>
    public static class BulkSMSTag
    {
        public const string MemberName = "Name";
        public const string MemberMobile = "Mobile";
        public const string GroupName = "Name";
    }

    /// <summary>
    /// The texts of one conversation, a page at a time (the newest page first), with the navigator between pages.
    /// </summary>
    public class CtrlSMSMessagesViewModel : ViewModelBase
    {
        public const int PageSize = 100;
        private SMSMain smsMain;
        private IList<SMSDetail> smsDetails = new List<SMSDetail>();
        private bool navigatorVisible;
        private bool isLoading;

        public CtrlSMSMessagesViewModel()
        {
            NavigatorViewModel.PageChanging += async (s, e) => await Load(SMSMain, e.Position + 1);
        }

        public NavigatorViewModel NavigatorViewModel { get; } = new NavigatorViewModel(1, false);

        public CancellationTokenSource SMSDetailsCancellationTokenSource { get; private set; } = new CancellationTokenSource();

        public SMSMain SMSMain => smsMain;

        public IList<SMSDetail> SMSDetails => smsDetails;

        public bool NavigatorVisible
        {
            get => navigatorVisible;
            private set => SetValue(ref navigatorVisible, value, nameof(NavigatorVisible));
        }

        public bool IsLoading
        {
            get => isLoading;
            private set => SetValue(ref isLoading, value, nameof(IsLoading));
        }

        /// <summary>Shows the conversation's latest texts (none when it is null).</summary>
        public Task SetSMSMainInfo(SMSMain sms) => Load(sms, 0);

        /// <summary>Loads a page (1-based; 0 the last one) of the conversation's texts.</summary>
        private async Task Load(SMSMain sms, int page)
        {
            SMSDetailsCancellationTokenSource.Cancel();
            var cancellation = SMSDetailsCancellationTokenSource = new CancellationTokenSource();
            IsLoading = true;
            try
            {
                ListResponse<SMSDetail> details = null;
                if (sms != null)
                {
                    details = await Task.Run(() =>
                    {
                        var first = ServerProvider.Server.SMSDetailDB.LoadAll(sms.Id, Math.Max(page, 1), PageSize);
                        var last = (int)Math.Max(1, (first.Total + PageSize - 1) / PageSize);
                        page = page == 0 ? last : page;
                        return page == 1 ? first : ServerProvider.Server.SMSDetailDB.LoadAll(sms.Id, page, PageSize);
                    });
                }
                if (cancellation.IsCancellationRequested) return;
                smsDetails = details?.Data ?? new List<SMSDetail>();
                smsMain = sms;
                var pages = (int)Math.Max(1, ((details?.Total ?? 0) + PageSize - 1) / PageSize);
                NavigatorViewModel.Update(Math.Max(page, 1) - 1, pages);
                NavigatorVisible = pages > 1;
                OnPropertyChanged(nameof(SMSDetails));
                OnPropertyChanged(nameof(SMSMain));
            }
            finally
            {
                if (!cancellation.IsCancellationRequested) IsLoading = false;
                cancellation.Cancel();
            }
        }

        /// <summary>Marks the shown texts that are not read yet as read.</summary>
        public async Task UpdateReadStatus()
        {
            var unread = SMSDetails.Where(m => !m.IsRead).Select(m => m.Id).ToList();
            if (unread.Count == 0) return;
            await Task.Run(() => ServerProvider.Server.SMSDetailDB.MarkAsRead(unread));
            foreach (var detail in SMSDetails) detail.IsRead = true;
        }
    }

    /// <summary>One text of a conversation, with the conversation it belongs to.</summary>
    public class CtrlSMSDetailViewModel : ViewModelBase
    {
        public CtrlSMSDetailViewModel(SMSDetail smsDetail, SMSMain smsMain)
        {
            SMSDetail = smsDetail;
            SMSMain = smsMain;
        }

        public SMSDetail SMSDetail { get; }

        public SMSMain SMSMain { get; }
    }

    /// <summary>A text as a bubble: its body, and under it who wrote it and when (and why it failed).</summary>
    public class CtrlSMSDetail : CtrlBase, IBindable<CtrlSMSDetailViewModel>
    {
        private readonly Label body = new Label { AutoSize = false, Location = new Point(6, 6) };
        private readonly Label footer = new Label { AutoSize = false, ForeColor = Color.Gray };

        public CtrlSMSDetail()
        {
            Controls.Add(body);
            Controls.Add(footer);
            Name = nameof(CtrlSMSDetail);
        }

        public CtrlSMSDetailViewModel CtrlSMSDetailViewModel { get; private set; }

        /// <summary>The widest the bubble may grow.</summary>
        public int MaxWidth { get; set; } = 400;

        public void Bind(CtrlSMSDetailViewModel viewModel)
        {
            CtrlSMSDetailViewModel = viewModel;
            var detail = viewModel.SMSDetail;
            body.Text = detail.Body;
            var who = detail.IsIncoming ? viewModel.SMSMain?.CustomerName ?? viewModel.SMSMain?.CustomerNumber : viewModel.SMSMain?.SMSNumber;
            footer.Text = $"{who} {detail.SentOn.ToLocalTime():g}" + (string.IsNullOrEmpty(detail.FailedReason) ? "" : " - " + detail.FailedReason);
            BackColor = detail.IsIncoming ? Color.Gainsboro : Color.LightSkyBlue;
        }

        public void Parse()
        {
        }

        /// <summary>The bubble's size for its text within MaxWidth.</summary>
        public Size GetPreferredControlSize()
        {
            var width = Math.Max(60, MaxWidth - 12);
            var bodySize = TextRenderer.MeasureText(body.Text ?? "", body.Font, new Size(width, 0), TextFormatFlags.WordBreak);
            var footerSize = TextRenderer.MeasureText(footer.Text ?? "", footer.Font);
            var inner = new Size(Math.Min(width, Math.Max(bodySize.Width, footerSize.Width)), bodySize.Height);
            body.Size = inner;
            footer.Location = new Point(6, 8 + inner.Height);
            footer.Size = new Size(inner.Width, footerSize.Height);
            return new Size(inner.Width + 12, inner.Height + footerSize.Height + 14);
        }
    }

    /// <summary>The first page of the bulk-text wizard: the tags to use, and the contacts or companies with the number each is sent to.</summary>
    public class CtrlBulkSMSTagConfig : CtrlBase, IBindable<CtrlBulkSMSTagConfigViewModel>
    {
        private readonly CtrlSMSTag tags = new CtrlSMSTag { Dock = DockStyle.Top, Height = 60 };
        private readonly ListBox recipients = new ListBox { Dock = DockStyle.Fill };

        public CtrlBulkSMSTagConfig()
        {
            Controls.Add(recipients);
            Controls.Add(tags);
        }

        public void Bind(CtrlBulkSMSTagConfigViewModel viewModel)
        {
            tags.Bind(viewModel.CtrlSMSTagViewModel);
            recipients.Items.Clear();
            recipients.Items.AddRange(viewModel.EntityPhoneInfos.Select(m => (object)$"{m.EntityName}: {m.SelectedPhone}").ToArray());
        }

        public void Parse()
        {
        }
    }

    /// <summary>The second page of the bulk-text wizard: each recipient's value of each chosen tag, which the user may change.</summary>
    public class CtrlBulkSMSValueConfig : CtrlBase, IBindable<CtrlBulkSMSValueConfigViewModel>
    {
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        private CtrlBulkSMSValueConfigViewModel viewModel;

        public CtrlBulkSMSValueConfig()
        {
            Controls.Add(grid);
            grid.CellValueChanged += (s, e) =>
            {
                if (viewModel == null || e.RowIndex < 0) return;
                viewModel.SetData((CtrlBulkSMSValueConfigViewModel.EntityItemData)grid.Rows[e.RowIndex].Tag, (string)grid.Columns[e.ColumnIndex].Tag, grid[e.ColumnIndex, e.RowIndex].Value);
            };
        }

        public void Bind(CtrlBulkSMSValueConfigViewModel model)
        {
            viewModel = null;
            grid.Rows.Clear();
            grid.Columns.Clear();
            var tags = (model.BulkSMSTagInfos ?? new List<BulkSMSTagInfo>()).Where(m => m.IsSelected).ToList();
            foreach (var tag in tags)
            {
                grid.Columns[grid.Columns.Add(tag.TagValue, tag.TagName)].Tag = tag.TagValue;
            }
            if (tags.Count > 0)
            {
                foreach (var data in model.DataList)
                {
                    var row = grid.Rows[grid.Rows.Add(tags.Select(m => model.GetData(data, m.TagValue)).ToArray())];
                    row.Tag = data;
                }
            }
            viewModel = model;
        }

        public void Parse()
        {
        }
    }
}

namespace PELDEBEX.Client.Framework.SMS
{
    /// <summary>The SMS editor's action names, the Preference window's page action, and the SMS screens' caption keys.</summary>
    public static class Constants
    {
        public const string NewSMS = nameof(NewSMS);
        public const string NewBulkSMS = nameof(NewBulkSMS);
        public const string NewBulkSMSFromCategory = nameof(NewBulkSMSFromCategory);
        public const string ShowSMS = nameof(ShowSMS);
        public const string PreferenceSelectPanelType = nameof(PreferenceSelectPanelType);
        public const string NoPermissionViewSMS = nameof(NoPermissionViewSMS);
        public const string OperationFailure = nameof(OperationFailure);
        public const string NoOtherOptionsAvailable = nameof(NoOtherOptionsAvailable);
        public const string WithoutAnySMSNumberToSend = nameof(WithoutAnySMSNumberToSend);
        public const string SmsTagMemberName = nameof(SmsTagMemberName);
        public const string SmsTagMemberMobile = nameof(SmsTagMemberMobile);
        public const string SmsTagGroupName = nameof(SmsTagGroupName);
        public const string UnamedErrorMessage = "Unknown value: {0}";
    }
}

namespace PELDEBEX.Client.Framework.Main.Shell
{
    /// <summary>The default module's events that the SMS global module follows, and those by which it reloads its lists.</summary>
    public static class Keys
    {
        public const string SMSUserPhoneSettings = nameof(SMSUserPhoneSettings);
        public const string TabPageMessageTemplates = nameof(TabPageMessageTemplates);
        public const string NavigationChanged = NavigationChangedEventArgs.EVENTNAME;
        public const string SingleSMS = ContentPanel.ContentTabChangedEventArgs.EVENTNAME;
        public const string NewItemPanelTabPage = NewItemPanel.NewItemPanelTabPageChangedEventArgs.EVENTNAME;
    }
}

namespace PELDEBEX.Client.Framework.Preference.Types
{
    /// <summary>The pages of the Preference window.</summary>
    public enum PreferenceType
    {
        SMS
    }
}

namespace PELDEBEX.Client.Framework.Preference.EventArgs
{
    /// <summary>The Preference window's page to show.</summary>
    public class PreferenceTypeEventArgs : System.EventArgs
    {
        public PreferenceTypeEventArgs(Types.PreferenceType preferenceType)
        {
            PreferenceType = preferenceType;
        }

        public Types.PreferenceType PreferenceType { get; }
    }
}

namespace PELDEBEX.Client.Framework.Default.EventArgs
{
    /// <summary>Whether the previewer that shows an item is visible.</summary>
    public class ShowPreviewChangedEventArgs : System.EventArgs
    {
        public ShowPreviewChangedEventArgs(bool isShow)
        {
            IsShow = isShow;
        }

        public bool IsShow { get; }
    }
}

namespace PELDEBEX.Client.Language
{
    /// <summary>Caption keys of the SMS screens; each key is its own name.</summary>
    public static class LanguageID
    {
        public const string SMS_CharactersCounter = nameof(SMS_CharactersCounter);
        public const string Common_Reminder = nameof(Common_Reminder);
        public const string Common_MessageSending = nameof(Common_MessageSending);
        public const string Common_VariableNameOfIEntityItem = nameof(Common_VariableNameOfIEntityItem);
        public const string Common_SMSMain = nameof(Common_SMSMain);
        public const string EntityItemTagParserCannotFindTag = nameof(EntityItemTagParserCannotFindTag);
    }

    public static class LanguageMapping
    {
        public const string FieldEnter = nameof(FieldEnter);
    }
}

namespace PELDEBEX.Client.Panel
{
    /// <summary>The SMS previewer's action names.</summary>
    public static class SMSFormAction
    {
        public const string PREV_SMS = nameof(PREV_SMS);
    }
}

namespace PELDEBEX.Client.Config
{
    using PELDEBEX.Client.Language;

    public static partial class ItemName
    {
        public static string SMS => LanguageService.GetString(nameof(SMS));
    }

    public partial class ItemList
    {
        public ItemListConfig SMSConfig { get; set; } = new ItemListConfig();
        public static ItemListConfig SMS => InstanceOf().SMSConfig;
    }
}

namespace PELDEBEX.Utils.Common
{
    /// <summary>Reads an object's property by name.</summary>
    public static class ReflectionObjectExtension
    {
        /// <summary>The value of the object's public property of that name; throws when it has none.</summary>
        public static object GetValue(this object obj, string propertyName)
        {
            var property = obj.GetType().GetProperty(propertyName) ?? throw new MissingMemberException(obj.GetType().Name, propertyName);
            return property.GetValue(obj);
        }
    }
}

namespace PELDEBEX.Client.Panel
{
    using PELDEBEX.Client.Framework;
    using PELDEBEX.Client.Framework.Attributes;
    using PELDEBEX.Client.Framework.Preference.EventArgs;
    using PELDEBEX.Client.Language;

    /// <summary>
    /// The Preference window (module "Preference") on its SMS page, which the template picker opens: the message
    /// templates, a new one or a changed one saved on the server, after which the SMS lists reload them.
    /// </summary>
    [Module("Preference")]
    public class FrmPreference : BaseForm
    {
        private readonly ListBox lstTemplates = new ListBox { Name = nameof(lstTemplates), Dock = DockStyle.Left, Width = 180 };
        private readonly TextBox txtName = new TextBox { Name = nameof(txtName), Dock = DockStyle.Top };
        private readonly TextBox txtBody = new TextBox { Name = nameof(txtBody), Dock = DockStyle.Fill, Multiline = true };
        private readonly Button btnNew = new Button { Name = nameof(btnNew), Dock = DockStyle.Left };
        private readonly Button btnSave = new Button { Name = nameof(btnSave), Dock = DockStyle.Right };

        public FrmPreference()
        {
            var buttons = new System.Windows.Forms.Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(btnNew);
            buttons.Controls.Add(btnSave);
            var editor = new System.Windows.Forms.Panel { Dock = DockStyle.Fill };
            editor.Controls.Add(txtBody);
            editor.Controls.Add(txtName);
            Controls.Add(editor);
            Controls.Add(lstTemplates);
            Controls.Add(buttons);
            Size = new Size(560, 360);
            Text = LanguageService.GetString("Preference");
            btnNew.Text = LanguageService.GetString("New");
            btnSave.Text = LanguageService.GetString("Save");
            lstTemplates.DisplayMember = nameof(MessageTemplate.Name);
            lstTemplates.SelectedIndexChanged += (s, e) => Show(lstTemplates.SelectedItem as MessageTemplate);
            btnNew.Click += (s, e) => { lstTemplates.ClearSelected(); Show(null); };
            btnSave.Click += (s, e) => Save();
        }

        public override void Initialize()
        {
            base.Initialize();
            RegisterHandlers();
        }

        public override void RegisterHandlers()
        {
            base.RegisterHandlers();
            AddSupportedAction(Framework.SMS.Constants.PreferenceSelectPanelType, SelectPanelType, true);
        }

        /// <summary>Shows the page asked for; the SMS page lists the templates.</summary>
        private System.EventArgs SelectPanelType(string key, object sender, System.EventArgs e)
        {
            if (e is PreferenceTypeEventArgs) Reload(null);
            return System.EventArgs.Empty;
        }

        private void Reload(Guid? selected)
        {
            lstTemplates.Items.Clear();
            foreach (var template in ServerProvider.Server.SMSTemplateDB.LoadAll().OrderBy(m => m.OrderIndex)) lstTemplates.Items.Add(template);
            lstTemplates.SelectedItem = lstTemplates.Items.Cast<MessageTemplate>().FirstOrDefault(m => m.Id == selected);
        }

        private void Show(MessageTemplate template)
        {
            txtName.Text = template?.Name ?? "";
            txtBody.Text = template?.Body ?? "";
        }

        private void Save()
        {
            var template = lstTemplates.SelectedItem as MessageTemplate ?? new MessageTemplate { OrderIndex = lstTemplates.Items.Count };
            template.Name = txtName.Text;
            template.Body = txtBody.Text;
            var saved = ServerProvider.Server.SMSTemplateDB.SaveOrUpdate(template);
            Reload(saved?.Id);
            ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(Framework.Main.Shell.Keys.TabPageMessageTemplates, this, System.EventArgs.Empty);
        }
    }
}
