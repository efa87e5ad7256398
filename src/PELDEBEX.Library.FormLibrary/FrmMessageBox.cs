using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils.Localization;
using PELDEBEX.Client.Language;
using Form = DevExpress.XtraEditors.XtraForm;

namespace PELDEBEX.Library.FormLibrary
{
    public class FrmMessageBox : XtraMessageBoxForm
    {
        public bool IfShowRepeat = false;
        public int Count = 0;
        private string _CheckAllMessage = string.Empty;
        private CheckEdit CkbApplyAll = null;

        public FrmMessageBox()
        {
            Load += FrmMessageBox_Load;
            LanguageService.LanguageChanged += LanguageService_LanguageChanged;
        }

        /// <summary>
        /// 全部适用提示信息
        /// </summary>
        public string CheckAllMessage
        {
            get
            {
                return this._CheckAllMessage;
            }
            set
            {
                this._CheckAllMessage = value;
            }
        }

        public bool IsApplyAll
        {
            get { return CkbApplyAll?.Checked ?? false; }
        }

        static FrmMessageBox() {
            DevExpress.XtraEditors.Controls.Localizer.Active = new MessageBoxLocalizer();
        }

        private void FrmMessageBox_Load(object sender, EventArgs e)
        {
            if (!IfShowRepeat)
            {
                return;
            }

            SuspendLayout();

            //messgebox中焦点管理很好，button占用开头的tabindex
            foreach (SimpleButton ctrl in this.Buttons)
            {
                ctrl.Location = new Point(ctrl.Location.X, ctrl.Location.Y + 20 + 8);
            }

            string message = this.CheckAllMessage;
            if (string.IsNullOrWhiteSpace(message))
            {
                message = LanguageService.GetString("NAME_APPLY_ALL_REPETITION", Count);
            }

            CkbApplyAll = new CheckEdit
            {
                Text = message
            };
            CkbApplyAll.Properties.AutoWidth = true;
            CkbApplyAll.Checked = true;

            if (ClientSize.Width < CkbApplyAll.Width + 20)
            {
                ClientSize = new Size(CkbApplyAll.Width + 20, ClientSize.Height);
            }

            CkbApplyAll.Location = new Point(55, 50);
            Height = Height + 10 + CkbApplyAll.Height;

            Controls.Add(CkbApplyAll);

            SetText();

            ResumeLayout(true);
        }

        protected override void Dispose(bool disposing) {
            LanguageService.LanguageChanged -= LanguageService_LanguageChanged;
            base.Dispose(disposing);
        }

        private void LanguageService_LanguageChanged(object sender, string e) {
            if (InvokeRequired) { BeginInvoke(new Action(SetText)); return; }
            SetText();
        }

        private void SetText() {
        }

        /// <summary>
        /// Displays a message box and returns the result.
        /// </summary>
        /// <param name="text">
        /// The message. Use the \n escape char to break the text into multiple lines.
        /// </param>
        /// <param name="caption">
        /// The title bar caption of the message box.
        /// </param>
        /// <param name="buttons">
        /// Specifies the buttons displayed in the message box window. The dialog result 
        /// value depends on the clicked button.
        /// </param>
        /// <param name="icon">
        /// Specifies the icon displayed in the message box window.
        /// </param>
        /// <returns>
        /// The result depends on the clicked button in accordance with the following 
        /// table:
        /// <list type="table">
        /// <listheader>
        /// <term>Clicked Button</term> <term>Result</term>
        /// </listheader>
        /// <item>
        /// <term>Yes</term> <term>DialogResult.Yes</term>
        /// </item>
        /// <item>
        /// <term>No</term> <term>DialogResult.No</term>
        /// </item>
        /// <item>
        /// <term>OK</term> <term>DialogResult.OK</term>
        /// </item>
        /// <item>
        /// <term>Cancel</term> <term>DialogResult.Cancel</term>
        /// </item>
        /// <item>
        /// <term>Retry</term> <term>DialogResult.Retry</term>
        /// </item>
        /// <item>
        /// <term>Abort</term> <term>DialogResult.Abort</term>
        /// </item>
        /// </list>
        /// </returns>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, int count, out bool ifApplyAll)
        {
            return Show(null, text, caption, buttons, icon, count, out ifApplyAll);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, string checkAllMessage, out bool ifApplyAll) {
            return Show(null, text, caption, buttons, icon, checkAllMessage, out ifApplyAll);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, int count, out bool ifApplyAll)
        {
            using FrmMessageBox fmb = new FrmMessageBox();
            DialogResult[] DrSets = FormUtils.SwitchButtons(buttons);
            Icon ImageList = FormUtils.SwitchIcons(icon);

            fmb.IfShowRepeat = (count >= 1);
            fmb.Count = count;
            DialogResult dr = fmb.ShowMessageBoxDialog(new XtraMessageBoxArgs(owner, text, caption, DrSets, ImageList, 0));

            ifApplyAll = fmb.IsApplyAll;

            return dr;
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, string checkAllMessage, out bool ifApplyAll)
        {
            using FrmMessageBox fmb = new FrmMessageBox();
            DialogResult[] DrSets = FormUtils.SwitchButtons(buttons);
            Icon ImageList = FormUtils.SwitchIcons(icon);

            fmb.IfShowRepeat = !string.IsNullOrWhiteSpace(checkAllMessage);
            fmb.CheckAllMessage = checkAllMessage;
            DialogResult dr = fmb.ShowMessageBoxDialog(new XtraMessageBoxArgs(owner, text, caption, DrSets, ImageList, 0));

            ifApplyAll = fmb.IsApplyAll;

            return dr;
        }
    }
}
