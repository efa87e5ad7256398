// Stand-in for DevExpress.XtraWizard (DevExpress WinForms, not served by any registry): a wizard that shows one page
// at a time with Back, Next, Cancel and Finish buttons; Finish and Cancel close the form that holds it with OK or Cancel.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    public class BaseWizardPage : Panel
    {
        public BaseWizardPage() { Dock = DockStyle.Fill; }
    }

    public class WizardPage : BaseWizardPage
    {
        public string DescriptionText { get; set; }
    }

    public class WizardPageChangingEventArgs : EventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page) { PrevPage = prevPage; Page = page; }
        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; }
        public bool Cancel { get; set; }
    }

    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    public class WizardControl : Control, System.ComponentModel.ISupportInitialize
    {
        private readonly Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
        private readonly Button back = new Button { Text = "< Back", Width = 80 };
        private readonly Button next = new Button { Text = "Next >", Width = 80 };
        private readonly Button cancel = new Button { Text = "Cancel", Width = 80 };
        private BaseWizardPage selectedPage;

        public WizardControl()
        {
            foreach (var button in new[] { back, next, cancel }) buttons.Controls.Add(button);
            buttons.Resize += (s, e) =>
            {
                cancel.Location = new Point(buttons.Width - 90, 6);
                next.Location = new Point(buttons.Width - 180, 6);
                back.Location = new Point(buttons.Width - 270, 6);
            };
            Controls.Add(buttons);
            back.Click += (s, e) => Select(Pages.IndexOf(selectedPage) - 1);
            next.Click += (s, e) =>
            {
                var index = Pages.IndexOf(selectedPage);
                if (index < Pages.Count - 1) Select(index + 1);
                else Close(DialogResult.OK);
            };
            cancel.Click += (s, e) => Close(DialogResult.Cancel);
        }

        public List<BaseWizardPage> Pages { get; } = new List<BaseWizardPage>();
        public string PreviousText { get => back.Text; set => back.Text = value; }
        public string NextText { get; set; } = "Next >";
        public string CancelText { get => cancel.Text; set => cancel.Text = value; }
        public string FinishText { get; set; } = "Finish";
        public event WizardPageChangingEventHandler SelectedPageChanging;

        public BaseWizardPage SelectedPage
        {
            get => selectedPage;
            set => Select(Pages.IndexOf(value));
        }

        private void Select(int index)
        {
            if (index < 0 || index >= Pages.Count) return;
            var args = new WizardPageChangingEventArgs(selectedPage, Pages[index]);
            if (selectedPage != null) SelectedPageChanging?.Invoke(this, args);
            if (args.Cancel) return;
            selectedPage = Pages[index];
            foreach (var page in Pages) page.Visible = page == selectedPage;
            selectedPage.BringToFront();
            back.Enabled = index > 0;
            next.Text = index == Pages.Count - 1 ? FinishText : NextText;
        }

        private void Close(DialogResult result)
        {
            var form = FindForm();
            if (form == null) return;
            form.DialogResult = result;
            form.Close();
        }

        public void BeginInit() { }

        public void EndInit()
        {
            if (selectedPage == null) Select(0);
        }
    }
}
