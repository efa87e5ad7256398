/*
 * Drives the SMS preview pane for one conversation. SetSMSMainId loads the conversation, picks the
 * contact or company whose fields fill template placeholders, and resets the template picker when
 * the conversation changes. Choosing a template rewrites Message. Each Message change recomputes
 * whether Send is enabled and the multi-part warning text. SendMessage confirms long texts, sends
 * on a worker thread and then clears the draft. The template view model is rebuilt whenever the
 * shared template list raises its change event, so the subscription to that static event must be
 * removed through Dispose.
 */
namespace PELDEBEX.Client.Panel
{
    using DevExpress.XtraEditors;
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;
    using Task = System.Threading.Tasks.Task;
    using PELDEBEX.Client.Access.Cache.Shared;
    using PELDEBEX.Client.Access.EntityDB;
    using PELDEBEX.Client.Access.Proxy;
    using PELDEBEX.Client.Framework.Business;
    using PELDEBEX.Client.Global;
    using Global = PELDEBEX.Client.Global;
    using PELDEBEX.Client.Language;
    using PELDEBEX.Library.FormLibrary;
    using PELDEBEX.ServerCluster.Entity;
    using PELDEBEX.ServerCluster.Module;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.Utils.Common;

    [Serializable]
    public class CtrlSMSPreviewer1ViewModel : ViewModelBase, IDisposable
    {
        // Fields...
        private SMSMain m_smsMain;
        private CtrlSMSTemplateViewModel m_ctrlSMSTemplateViewModel;
        private string m_message;
        private bool m_sendButtonEnabled;
        private string m_tooManyCharactersLabelText;
        /// <summary>
        /// Contact or company record used to fill template placeholders; null means templates are
        /// inserted unformatted.
        /// </summary>
        private IEntityItem entityItem = null;

        public CtrlSMSPreviewer1ViewModel()
        {
            this.SMSMainCancelTokenSource = new CancellationTokenSource();

            CtrlSMSMessagesViewModel = new CtrlSMSMessagesViewModel();
            this.CtrlSMSTemplateViewModel = new CtrlSMSTemplateViewModel(SMSGlobal.MessageTemplates);
            // A static event keeps this instance reachable until Dispose detaches the handler.
            SMSGlobal.MessageTemplatesChangedEvent += this.OnMessageTemplatesChanged;
            // Going through the setter rather than the field also initialises SendButtonEnabled to
            // false and fills the counter label.
            Message = string.Empty;
            return;
        }

        public CancellationTokenSource SMSMainCancelTokenSource { get; private set; }

        public SMSMain SMSMain
        {
            get
            {
                return this.m_smsMain;
            }
            private set
            {
                SetValue(ref this.m_smsMain, value, nameof(this.SMSMain));
            }
        }

        private IEntityItem EntityItem
        {
            get { return entityItem; }
            set { entityItem = value; }
        }

        public CtrlSMSMessagesViewModel CtrlSMSMessagesViewModel { get; private set; }


        public CtrlSMSTemplateViewModel CtrlSMSTemplateViewModel
        {
            get
            {
                return this.m_ctrlSMSTemplateViewModel;
            }
            set
            {
                // Detaching from the old template view model first stops a replaced picker from
                // still pushing Changed or template selections into this view model.
                var oldValue = m_ctrlSMSTemplateViewModel;
                if (oldValue != null)
                {
                    oldValue.Changed -= this.ViewModel_Changed;
                    oldValue.PropertyChanged -= this.OnTemplatePropertyChanged;
                }

                SetValue(ref this.m_ctrlSMSTemplateViewModel, value, nameof(this.CtrlSMSTemplateViewModel));
                m_ctrlSMSTemplateViewModel.Changed += this.ViewModel_Changed;
                m_ctrlSMSTemplateViewModel.PropertyChanged += this.OnTemplatePropertyChanged;
            }
        }

        public string Message
        {
            get
            {
                return this.m_message;
            }
            set
            {
                // Both derived values are recomputed from m_message after it is stored; for
                // example, an empty string gives SendButtonEnabled false.
                SetValue(ref this.m_message, value, nameof(this.Message));
                SendButtonEnabled = !String.IsNullOrEmpty(m_message);
                TooManyCharactersLabelText = GetNumberOfPartsText();
            }
        }


        public bool SendButtonEnabled
        {
            get
            {
                return this.m_sendButtonEnabled;
            }
            set
            {
                SetValue(ref this.m_sendButtonEnabled, value, nameof(this.SendButtonEnabled));
            }
        }

        public string TooManyCharactersLabelText
        {
            get
            {
                return this.m_tooManyCharactersLabelText;
            }
            set
            {
                SetValue(ref this.m_tooManyCharactersLabelText, value, nameof(this.TooManyCharactersLabelText));
            }
        }

        /// <summary>
        /// Switches the pane to another conversation; returns void, so callers cannot await it or
        /// observe its exceptions.
        /// </summary>
        public async void SetSMSMainId(Guid smsMainId)
        {
            // True when nothing is loaded yet or the id differs from the loaded one; only then is
            // the template choice reset, so reloading the same conversation keeps the selection.
            var sameConversation = (this.SMSMain == null || this.SMSMain.Id != smsMainId);
            // The previous source is cancelled and disposed before being replaced, so each load
            // has a fresh, uncancelled token.
            this.SMSMainCancelTokenSource?.Cancel();
            this.SMSMainCancelTokenSource?.Dispose();
            this.SMSMainCancelTokenSource = new CancellationTokenSource();

            this.SMSMain = ServerProvider.Instance.Server.SMSMainDB.Get(smsMainId);
            // Resolved before the template is reset, so any body formatted after the switch reads
            // the new conversation's contact or company.
            EntityItem = GetEntityItem();
            await this.CtrlSMSMessagesViewModel.SetSMSMainInfo(this.SMSMain);
            // A draft typed for the previous conversation is discarded after its messages have
            // loaded.
            Message = string.Empty;
            if (sameConversation)
            {
                ResetTemplate();
            }

            return;
        }

        public async void SendMessage()
        {
            // Empty drafts or no loaded conversation make the call a no-op.
            if (!String.IsNullOrEmpty(Message) && this.SMSMain != null)
            {
                var args = new SMSSendDetailArgs()
                {
                    SMSMainId = this.SMSMain.Id,
                    UserId = Global.Global.LoginUserId,
                    Body = Message,
                };
                var body = args.Body;
                var numberOfParts = GetMessagesPartsNumber(body);
                // Only multi-part texts ask for confirmation; Cancel or closing the box returns
                // before anything is sent and keeps the draft.
                if(numberOfParts>1)
                {
                    if (PELDEBEXMessageBox.Show(string.Format(LanguageService.GetString(LanguageID.SMS_CharactersCounter),numberOfParts), LanguageService.GetString(LanguageID.Common_Reminder),
                        System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation) != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }
                }
                var frm = new FrmLoading(false);
                try
                {
                    frm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    frm.SetDescription(LanguageService.GetString(LanguageID.Common_MessageSending));
                    frm.Show();
                    // The server call runs off the UI thread while the loading form is shown; if
                    // it throws, the finally still disposes the form and Message keeps its text.
                    await Task.Run(() => ServerProvider.Server.SMSDetailDB.Send(args));
                }
                finally
                {
                    frm?.Dispose();
                }
                frm = null;

                // Cleared only after the send finished without an exception.
                Message = string.Empty;
                
            }
            return;
        }

        private string GetNumberOfPartsText()
        {
            string text = string.Empty;
            int numParts = GetMessagesPartsNumber(m_message);
            // The label stays empty unless the text needs more than one part, so an empty message
            // produces no counter text.
            if (numParts > 1)
                text = string.Format(LanguageService.GetString(LanguageID.SMS_CharactersCounter), numParts);
            return text;
        }

        private int GetMessagesPartsNumber(string body)
        {
            // A new service instance is created for every count, which happens on each Message
            // change and again when sending.
            var sw = new TelnyxSMSService();
            return sw.GetPartNum(body);
        }

        public void Dispose()
        {
            // Without this the static event would keep calling OnMessageTemplatesChanged on this
            // instance.
            SMSGlobal.MessageTemplatesChangedEvent -= this.OnMessageTemplatesChanged;
        }

        private void ResetTemplate()
        {
            this.CtrlSMSTemplateViewModel?.Reset();
        }

        private void OnMessageTemplatesChanged()
        {
            // Replacing the whole view model runs the setter, which moves the Changed and
            // PropertyChanged subscriptions to the new instance.
            this.CtrlSMSTemplateViewModel = new CtrlSMSTemplateViewModel(SMSGlobal.MessageTemplates);
        }
        private void OnTemplatePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change of the selected template name rewrites the draft; other template
            // properties are ignored.
            if (e.PropertyName != nameof(CtrlSMSTemplateViewModel.SelectedTemplateName))
                return;

            var body = CtrlSMSTemplateViewModel.GetBody();
            var messageBody = FormatBody(body);

            // Either branch leaves Message equal to the formatted body; the comparison means the
            // setter, and with it the Send button and counter update, runs only when the text
            // actually differs.
            if (String.IsNullOrWhiteSpace(this.Message))
            {
                this.Message = messageBody;
                return;
            }

            if (this.Message != messageBody)
            {
                this.Message = messageBody;
            }
        }

        private string FormatBody(string template)
        {
            // Blank templates and a missing record return the template as given, so placeholders
            // stay literal text.
            if (String.IsNullOrWhiteSpace(template))
            {
                return template;
            }

            if (EntityItem == null)
            {
                return template;
            }

            // Each placeholder name found by StringUtils.FormatString is resolved through
            // GetDataFromEntityItem against the current record.
            return  StringUtils.FormatString(template, name => GetDataFromEntityItem(name, EntityItem));
        }

        private string GetDataFromEntityItem(string name, IEntityItem entityItem)
        {
            try
            {
                var value = ReflectionObjectExtension.GetValue(entityItem, name);
                // A property whose value is null becomes an empty string in the message.
                return value?.ToString() ?? "";
            }
            catch (Exception)
            {
                // Any lookup failure, such as a name with no matching property, becomes an
                // ApplicationException with a localized text naming the variable; it escapes
                // FormatBody and the template selection handler.
                throw new ApplicationException(LanguageService.GetString(LanguageID.Common_VariableNameOfIEntityItem, name));
            }
        }

        private IEntityItem GetEntityItem()
        {
            if (SMSMain == null)
            {
                return null;
            }

            // Contact
            IEntityItem entityItem = null;
            // The first linked contact wins; the first linked company is used only when there is
            // no contact or the contact lookup returns null.
            if (SMSMain.ContactIds.Count > 0)
            {
                var contactId = SMSMain.ContactIds[0];
                entityItem = CommonDB.GetEntityItem(new Entity(EntityType.Contact, contactId));
            }

            // Company
            if (entityItem == null && SMSMain.CompanyIds.Count > 0)
            {
                var companyId = SMSMain.CompanyIds[0];
                entityItem = CommonDB.GetEntityItem(new Entity(EntityType.Company, companyId));
            }

            return entityItem;
        }
    }
}
