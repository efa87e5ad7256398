/*
 * Composes one SMS text and sends it to one or more numbers; Source picks which recipient view
 * model supplies the numbers, the per-recipient customer info and the body formatting. Save runs a
 * fixed pipeline: resolve recipients, read the text, build one SMSSendDetailArgs per recipient,
 * then pass a single item to SendSingle or several to SendMultiple. A failure at any stage shows a
 * warning and returns false. Editing Text recomputes the send button state and the part-count
 * label, and selecting a template rewrites Text.
 */
namespace PELDEBEX.Client.Panel {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Threading.Tasks;
    using Task = System.Threading.Tasks.Task;
    using System.Windows.Forms;
    using PELDEBEX.Client.Access.Proxy;
    using PELDEBEX.Client.Framework.SMS;
    using PELDEBEX.Client.Global;
    using PELDEBEX.Client.Language;
    using PELDEBEX.Library.FormLibrary;
    using PELDEBEX.ServerCluster.Module;
    using PELDEBEX.ServerCluster.Object;

    /// <summary>
    /// 创建短信窗口视图模型
    /// </summary>
    [DataContract]
    [Serializable]
    public class FrmNewSMSViewModel : ViewModelBase {
        private string m_text;
        private bool m_sendButtonEnabled;
        private string m_tooManyCharactersLabelText;
        /// <summary>
        /// Each sub view model below is wired through its property setter, which moves the
        /// ViewModel_Changed subscription from the old instance to the new one.
        /// </summary>
        private CtrlSMSToFromEmptyViewModel m_ctrlSMSToFromEmptyViewModel;
        private CtrlSMSToFromEntityItemViewModel m_ctrlSMSToFromEntityItemViewModel;
        private CtrlSMSTemplateViewModel m_ctrlSMSTemplateViewModel;
        private CtrlSMSToFromBulkSMSViewModel m_ctrlSMSToFromBulkSMSViewModel;
        private CtrlSMSFromViewModel m_ctrlSMSFromViewModel;
        private bool topMost;
        /// <summary>
        /// Picks the branch taken in GetToPhoneNumbers, FormatBodyForMessage, FormatBodyForSending
        /// and GetCustomerInfo; Save reads only the sub view model that matches it, plus
        /// CtrlSMSFromViewModel for the sender number.
        /// </summary>
        private NewSMSEventSource source;

        public FrmNewSMSViewModel() {
            this.m_text = "";
            SMSGlobal.MessageTemplatesChangedEvent += this.OnMessageTemplatesChanged;
        }

        [DataMember]
        public bool TopMost {
            get { return this.topMost; }
            set { this.topMost = value; }
        }

        [DataMember]
        public CtrlSMSFromViewModel CtrlSMSFromViewModel {
            get { return this.m_ctrlSMSFromViewModel; }
            set {
                // The old instance is unsubscribed first so that a replaced view model stops
                // raising ViewModel_Changed here; value must not be null, because the handler is
                // attached through the new field.
                if (this.m_ctrlSMSFromViewModel != null) {
                    this.m_ctrlSMSFromViewModel.Changed -= this.ViewModel_Changed;
                }
                this.m_ctrlSMSFromViewModel = value;
                this.m_ctrlSMSFromViewModel.Changed += this.ViewModel_Changed;
            }
        }

        [DataMember]
        public NewSMSEventSource Source {
            get { return this.source; }
            set { this.source = value; }
        }

        [DataMember]
        public CtrlSMSToFromEmptyViewModel CtrlSMSToFromEmptyViewModel {
            get { return this.m_ctrlSMSToFromEmptyViewModel; }
            set {
                if (this.m_ctrlSMSToFromEmptyViewModel != null) {
                    this.m_ctrlSMSToFromEmptyViewModel.Changed -= this.ViewModel_Changed;
                }
                this.m_ctrlSMSToFromEmptyViewModel = value;
                this.m_ctrlSMSToFromEmptyViewModel.Changed += this.ViewModel_Changed;
            }
        }

        [DataMember]
        public CtrlSMSToFromEntityItemViewModel CtrlSMSToFromEntityItemViewModel {
            get { return this.m_ctrlSMSToFromEntityItemViewModel; }
            set {
                if (this.m_ctrlSMSToFromEntityItemViewModel != null) {
                    this.m_ctrlSMSToFromEntityItemViewModel.Changed -= this.ViewModel_Changed;
                }
                this.m_ctrlSMSToFromEntityItemViewModel = value;
                this.m_ctrlSMSToFromEntityItemViewModel.Changed += this.ViewModel_Changed;
            }
        }

        [DataMember]
        public CtrlSMSToFromBulkSMSViewModel CtrlSMSToFromBulkSMSViewModel {
            get { return this.m_ctrlSMSToFromBulkSMSViewModel; }
            set {
                if (this.m_ctrlSMSToFromBulkSMSViewModel != null) {
                    this.m_ctrlSMSToFromBulkSMSViewModel.Changed -= this.ViewModel_Changed;
                }
                this.m_ctrlSMSToFromBulkSMSViewModel = value;
                this.m_ctrlSMSToFromBulkSMSViewModel.Changed += this.ViewModel_Changed;
            }
        }

        [DataMember]
        public CtrlSMSTemplateViewModel CtrlSMSTemplateViewModel {
            get { return this.m_ctrlSMSTemplateViewModel; }
            set {
                // Both handlers come off the old template view model before the swap, so a
                // replaced template list can no longer rewrite Text through
                // OnTemplatePropertyChanged.
                if (this.m_ctrlSMSTemplateViewModel != null) {
                    this.m_ctrlSMSTemplateViewModel.Changed -= this.ViewModel_Changed;
                    (this.m_ctrlSMSTemplateViewModel as INotifyPropertyChanged).PropertyChanged -= this.OnTemplatePropertyChanged;
                }
                this.SetValue(ref this.m_ctrlSMSTemplateViewModel, value);
                this.m_ctrlSMSTemplateViewModel.Changed += this.ViewModel_Changed;
                (this.m_ctrlSMSTemplateViewModel as INotifyPropertyChanged).PropertyChanged += this.OnTemplatePropertyChanged;
            }
        }

        [DataMember]
        public string Text {
            get { return this.m_text; }
            set {
                // Whitespace-only text such as two spaces disables sending, and any visible
                // character enables it; the label is then recomputed from the part count of the
                // new text.
                this.SetValue(ref this.m_text, value);
                this.SendButtonEnabled = !string.IsNullOrWhiteSpace(this.m_text);
                this.TooManyCharactersLabelText = this.GetNumberOfPartsText();
            }
        }

        [DataMember]
        public bool SendButtonEnabled {
            get { return this.m_sendButtonEnabled; }
            set { this.SetValue(ref this.m_sendButtonEnabled, value); }
        }

        [DataMember]
        public string TooManyCharactersLabelText {
            get { return this.m_tooManyCharactersLabelText; }
            set { this.SetValue(ref this.m_tooManyCharactersLabelText, value); }
        }

        /// <summary>
        /// Returns false only when a stage throws. An empty recipient list, a confirmation declined
        /// inside SendSingle or SendMultiple, and a started send all return true. SendSingle is
        /// async void and SendMultiple starts a task it does not await, so true does not mean
        /// delivered, and failures after the send starts are reported by those methods.
        /// </summary>
        public bool Save() {
            // 获得目标电话号码
            IList<string> toPhoneNumbers;
            try {
                toPhoneNumbers = this.GetToPhoneNumbers();
            }
            catch (Exception ex) {
                var caption = LanguageService.GetString("SMSCaption");
                PELDEBEXMessageBox.Show(ex.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // 获得文本模板
            string textTemplate;
            try {
                textTemplate = this.GetTextTemplate();
            }
            catch (Exception ex) {
                var caption = LanguageService.GetString("SMSCaption");
                PELDEBEXMessageBox.Show(ex.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // 组合SMSSendDetailArgs
            IList<SMSSendDetailArgs> smsSendDetailArgsList;
            try {
                smsSendDetailArgsList = this.GetSMSSendDetailArgsList(toPhoneNumbers, textTemplate);
            }
            catch (Exception ex) {
                var caption = LanguageService.GetString("SMSCaption");
                PELDEBEXMessageBox.Show(ex.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // 判断是否为空
            if (smsSendDetailArgsList.Count == 0) {
                return true;
            }
            // 逐个发送
            try {
                // One recipient gets the part-count prompt and a loading form; two or more go
                // through the batch confirmations and a background loop.
                if (smsSendDetailArgsList.Count == 1) {
                    this.SendSingle(smsSendDetailArgsList[0]);
                } else {
                    this.SendMultiple(smsSendDetailArgsList);
                }
            } catch (Exception ex) {
                var caption = LanguageService.GetString("SMSCaption");
                PELDEBEXMessageBox.Show(ex.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns whether the form may close. Unchanged forms close at once. With changes, Yes
        /// closes only if Save returns true, Cancel keeps the form open, and No closes without
        /// saving.
        /// </summary>
        public bool CheckExit() {
            if (this.IsChanged) {
                var message = LanguageService.GetString("ExitSheetChanged");
                var caption = LanguageService.GetString("SMSCaption");
                var result = PELDEBEXMessageBox.Show(message, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes) {
                    return this.Save();
                } else if (result == DialogResult.Cancel) {
                    return false;
                } else {
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces the template view model wholesale; the property setter moves both subscriptions
        /// to the new instance.
        /// </summary>
        private void OnMessageTemplatesChanged() {
            this.CtrlSMSTemplateViewModel = new CtrlSMSTemplateViewModel(SMSGlobal.MessageTemplates);
        }

        private void OnTemplatePropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Only a change of the selected template rewrites the body; other notifications from
            // the template view model are ignored.
            if (e.PropertyName != nameof(CtrlSMSTemplateViewModel.SelectedTemplateName)) {
                return;
            }
            // For EntityItem the body is formatted here, once, so Text already holds the final
            // message. Text is left alone only when it is non-blank and already equal to the
            // formatted text.
            var textTemplate = this.CtrlSMSTemplateViewModel.GetBody();
            var text = this.FormatBodyForMessage(textTemplate);
            if (string.IsNullOrWhiteSpace(this.Text)) {
                this.Text = text;
            } else if (this.Text != text) {
                this.Text = text;
            }
        }

        /// <summary>
        /// 逐个发送多条短信
        /// </summary>
        private void SendMultiple(IList<SMSSendDetailArgs> smsSendDetailArgsList) {
            // 统计是否有分段短信
            var telnyxSMSService = new TelnyxSMSService();
            // needWarning stays true only if every body has more than one part, while hasMultiple
            // turns true if any body does. With part counts 2, 1, 3 only the second prompt
            // appears; with 2, 2 both prompts appear; with 1, 1 neither does.
            var needWarning = true;
            var hasMultiple = false;
            foreach (var smsSendDetailArgs in smsSendDetailArgsList) {
                var body = smsSendDetailArgs.Body;
                var isMultiple = telnyxSMSService.GetPartNum(body) > 1;
                if (isMultiple) {
                    hasMultiple = true;
                } else {
                    needWarning = false;
                }
            }
            // 确认发送
            if (needWarning && PELDEBEXMessageBox.Show(LanguageService.GetString("WarningMultipleMessage"), LanguageService.GetString("SendCaption"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK) {
                return;
            }
            // 分段确认
            if (hasMultiple && PELDEBEXMessageBox.Show(LanguageService.GetString("AlertMultipleMessage"), LanguageService.GetString("AlertCaption"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK) {
                return;
            }
            // 不等待返回
            Task.Run(() => {
                // Runs on a thread-pool thread that nothing waits for. Messages go out one at a
                // time in list order, and a failed send records its number before the loop moves
                // on.
                var failed = new List<string>();
                foreach (var smsSendDetailArgs in smsSendDetailArgsList) {
                    try {
                        ServerProvider.Server.SMSDetailDB.Send(smsSendDetailArgs);
                    } catch (Exception) {
                        failed.Add(smsSendDetailArgs.ToNumber);
                    }
                }
                // 返回结果
                PELDEBEX.Client.Global.Global.FrmMain.Invoke(new Action(() => {
                    // FrmMain.Invoke runs this result dialog on the thread that owns the main
                    // form, because the loop runs off the UI thread.
                    if (failed.Count == 0) {
                        var caption = LanguageService.GetString("SMSCaption");
                        PELDEBEXMessageBox.Show(LanguageService.GetString("SendMultipleSuccessMessage"), caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    } else {
                        // A line break goes before every number except the first, so failures A
                        // and B read A, a break, then B, with no trailing break.
                        var phoneNumbersStringBuilder = new System.Text.StringBuilder();
                        foreach (var phoneNumber in failed) {
                            if (phoneNumbersStringBuilder.Length > 0) {
                                phoneNumbersStringBuilder.AppendLine();
                            }
                            phoneNumbersStringBuilder.Append(phoneNumber);
                        }
                        var caption = LanguageService.GetString("SMSCaption");
                        PELDEBEXMessageBox.Show(LanguageService.GetString("SendMultipleFailedMessage", phoneNumbersStringBuilder.ToString()), caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }));
            });
        }

        /// <summary>
        /// 发送单条短信
        /// </summary>
        private async void SendSingle(SMSSendDetailArgs smsSendDetailArgs) {
            var body = smsSendDetailArgs.Body;
            // The count comes from the final body, after any per-recipient formatting, and appears
            // in the prompt; declining returns before anything is sent.
            var messagePartNum = this.GetMessagesPartsNumber(body);
            if (messagePartNum > 1) {
                if (PELDEBEXMessageBox.Show(string.Format(LanguageService.GetString("MultiMessagePartWarningMessage"), messagePartNum), LanguageService.GetString("SendCaption"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK) {
                    return;
                }
            }
            // Show is modeless, so the UI stays usable while the send runs; the finally block
            // disposes the loading form whether the send succeeds or throws.
            var loading = new FrmLoading(false);
            try {
                loading.StartPosition = FormStartPosition.CenterParent;
                loading.SetDescription(LanguageService.GetString("SendingMessage"));
                loading.Show();
                // Control returns to Save at this await, so a send exception is caught by this
                // method's catch and never reaches Save.
                await Task.Run(() => {
                    return ServerProvider.Server.SMSDetailDB.Send(smsSendDetailArgs);
                });
            } catch (Exception ex) {
                var caption = LanguageService.GetString("SMSCaption");
                PELDEBEXMessageBox.Show(ex.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } finally {
                loading?.Dispose();
            }
        }

        /// <summary>
        /// 获得短信分段数量提示文本
        /// </summary>
        private string GetNumberOfPartsText() {
            var result = string.Empty;
            var messagesPartsNumber = this.GetMessagesPartsNumber(this.m_text);
            // The label is blank for one part or fewer; any higher count shows the message with
            // that count.
            if (messagesPartsNumber > 1) {
                result = string.Format(LanguageService.GetString("TooManyCharactersMessage"), messagesPartsNumber);
            }
            return result;
        }

        /// <summary>
        /// 获得字符串可以拆分成的短信总数
        /// </summary>
        private int GetMessagesPartsNumber(string body) {
            // A new TelnyxSMSService is created on every call, and the count is whatever its
            // GetPartNum reports for the body.
            var telnyxSMSService = new TelnyxSMSService();
            return telnyxSMSService.GetPartNum(body);
        }

        /// <summary>
        /// 获得发送短信的号码
        /// </summary>
        private string GetFromPhoneNumber() {
            // This runs once per recipient while the args list is built, so if no sender number is
            // selected the exception is reported by Save's third catch.
            return this.CtrlSMSFromViewModel.SelectedSMSNumber.Value;
        }

        /// <summary>
        /// 获得目标号码
        /// </summary>
        /// <exception cref="ApplicationException"></exception>
        private IList<string> GetToPhoneNumbers() {
            // A Source outside the three handled values throws an ApplicationException with no
            // custom message, which Save then shows.
            switch (this.Source) {
                case NewSMSEventSource.Empty:
                    return this.GetToNumbersFromEmptySource();
                case NewSMSEventSource.EntityItem:
                    return this.GetToNumbersFromEntityItemSource();
                case NewSMSEventSource.BulkSMS:
                    return this.GetToNumbersFromBulkSMS();
                default:
                    throw new ApplicationException();
            }
        }

        /// <summary>
        /// 获得目标电话号码
        /// </summary>
        private IList<string> GetToNumbersFromBulkSMS() {
            // Returns one number per entity phone info, in order, with no blank or +1 check;
            // duplicates are kept, and each gets its own message.
            return this.CtrlSMSToFromBulkSMSViewModel.EntityPhoneInfos.Select(m => m.SelectedPhone).ToList();
        }

        /// <summary>
        /// 获得目标电话号码
        /// </summary>
        private IList<string> GetToNumbersFromEntityItemSource() {
            var toPhone = this.CtrlSMSToFromEntityItemViewModel.SelectedNumber;
            // Only a selected, non-blank number starting with +1 is accepted: +15551234567 passes,
            // while 5551234567 or +445551234 throws NotCorrectPhoneMessage.
            if (toPhone == null || string.IsNullOrWhiteSpace(toPhone.Value) || !toPhone.Value.StartsWith("+1")) {
                throw new ApplicationException(LanguageService.GetString("NotCorrectPhoneMessage"));
            }
            return new List<string> { toPhone.Value };
        }

        /// <summary>
        /// 获得目标号码
        /// </summary>
        private IList<string> GetToNumbersFromEmptySource() {
            // Format runs first, so the +1 test sees ToNumber as Format leaves it.
            this.CtrlSMSToFromEmptyViewModel.Format();
            var toPhone = this.CtrlSMSToFromEmptyViewModel.ToNumber;
            if (string.IsNullOrWhiteSpace(toPhone) || !toPhone.StartsWith("+1")) {
                throw new ApplicationException(LanguageService.GetString("NotCorrectPhoneMessage"));
            }
            return new List<string> { toPhone };
        }

        /// <summary>
        /// 获得短信文本模板
        /// </summary>
        private string GetTextTemplate() {
            // Text serves as the template for every recipient; blank or whitespace-only text stops
            // Save with EmptyTextMessage.
            var textTemplate = this.Text;
            if (string.IsNullOrWhiteSpace(textTemplate)) {
                throw new ApplicationException(LanguageService.GetString("EmptyTextMessage"));
            }
            return textTemplate;
        }

        /// <summary>
        /// 生成发送短信实体类的列表
        /// </summary>
        private IList<SMSSendDetailArgs> GetSMSSendDetailArgsList(IList<string> toPhoneNumbers, string textTemplate) {
            IList<SMSSendDetailArgs> result = new List<SMSSendDetailArgs>();
            foreach (var toPhoneNumber in toPhoneNumbers) {
                // Recipients keep their order. Sender and customer info are looked up for each
                // one, and the body differs between recipients only for BulkSMS.
                var smsSendDetailArgs = new SMSSendDetailArgs {
                    SMSNumber = this.GetFromPhoneNumber(),
                    CustomerInfo = this.GetCustomerInfo(toPhoneNumber),
                    Type = SMSType.Manual,
                    UserId = PELDEBEX.Client.Global.Global.LoginUserId,
                    ToNumber = toPhoneNumber,
                    Body = FormatBodyForSending(textTemplate, toPhoneNumber)
                };
                result.Add(smsSendDetailArgs);
            }
            return result;
        }

        /// <summary>
        /// 将短信内容模板转化为可以展示的短信内容
        /// </summary>
        private string FormatBodyForMessage(string textTemplate) {
            // Formatting at display time applies only to EntityItem; Empty and BulkSMS show the
            // template unchanged.
            if (this.Source == NewSMSEventSource.EntityItem) {
                return this.CtrlSMSToFromEntityItemViewModel.FormatText(textTemplate);
            }
            return textTemplate;
        }

        /// <summary>
        /// 将短信内容模板转化为可以发送的短信内容
        /// </summary>
        private string FormatBodyForSending(string textTemplate, string phoneNumber) {
            // Formatting at send time applies only to BulkSMS, filling the template for this
            // number. EntityItem text was formatted when a template was chosen, and Empty text is
            // sent as typed.
            if (this.Source == NewSMSEventSource.BulkSMS) {
                return this.CtrlSMSToFromBulkSMSViewModel.FormatText(textTemplate, phoneNumber);
            }
            return textTemplate;
        }

        /// <summary>
        /// 根据使用场景获得对应信用客户信息
        /// </summary>
        private SMSCustomerInfo GetCustomerInfo(string phoneNumber) {
            // Empty and unmatched sources send null; EntityItem builds the info from the selected
            // entity, and BulkSMS looks it up by recipient number.
            switch (this.Source) {
                case NewSMSEventSource.Empty:
                    return null;
                case NewSMSEventSource.EntityItem:
                    return new SMSCustomerInfo {
                        CustomerName = this.CtrlSMSToFromEntityItemViewModel.EntityItem.Name,
                        EntityType = this.CtrlSMSToFromEntityItemViewModel.EntityItem.EntityType,
                        EntityId = this.m_ctrlSMSToFromEntityItemViewModel.EntityId
                    };
                case NewSMSEventSource.BulkSMS:
                    return this.CtrlSMSToFromBulkSMSViewModel.GetConsumerInfo(phoneNumber);
                default:
                    return null;
            }
        }
    }
}
