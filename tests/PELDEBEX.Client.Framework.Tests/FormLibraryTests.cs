/*
 * Opens each form-library dialog through Ui.Drive, with the same call its callers make, and once
 * it is visible a timer callback reads and sets its controls and usually ends it with a button, so
 * the test gets the value the opening call returns. Controls are found by name or type, not
 * through fields. Some tests also check what is left afterwards on the form object or on a
 * cancellation source passed in. Two tests involve other threads or nesting: the progress dialog
 * lives on its own thread, and the help link opens a second modal window over the first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;
using Xunit;

namespace PELDEBEX.Client.Framework.Tests
{
    /// <summary>The form library's dialogs, opened the way their callers open them and answered through their controls.</summary>
    public class FormLibraryTests
    {
        [Fact]
        public void MessageBoxReturnsTheClickedButtonAndTheApplyToAllChoice()
        {
            bool applyAll = false;
            // The test ticks nothing, yet expects applyAll to come back true alongside the No
            // answer for the three items.
            var result = Ui.Drive<FrmMessageBox, DialogResult>(
                () => FrmMessageBox.Show("Delete 3 items?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, 3, out applyAll),
                form => form.Buttons.Single(b => b.DialogResult == DialogResult.No).PerformClick());

            Assert.Equal(DialogResult.No, result);
            Assert.True(applyAll);
        }

        [Fact]
        public void ErrorDialogShowsTheDetailsAndClosesOnItsButton()
        {
            var result = Ui.Drive<frmError, DialogResult>(() => frmError.ShowError(null, "Import", "System.Exception: boom"), f =>
            {
                // The details text must appear unchanged in the memo named txt_mload.
                Assert.Equal("System.Exception: boom", Ui.Named<MemoEdit>(f, "txt_mload").Text);
                Ui.Click(f, "btn_OK");
            });

            // The error dialog's OK button ends it with Cancel, which is the result its callers
            // get.
            Assert.Equal(DialogResult.Cancel, result);
        }

        [Fact]
        public void HelpDialogReturnsTheClickedButtonAndShowsItsLinkOnlyWhenAsked()
        {
            var result = Ui.Drive<FrmHelpDialog, DialogResult>(
                () => FrmHelpDialog.Show(null, "Sync failed.", "Sync", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error, true, HelpUsage.SkypeHelp),
                f =>
                {
                    // With the help flag true and SkypeHelp given, exactly one link label is
                    // expected, and it must be visible.
                    Assert.True(Ui.All<LinkLabel>(f).Single().Visible);
                    f.Buttons.Single(b => b.DialogResult == DialogResult.Retry).PerformClick();
                });

            Assert.Equal(DialogResult.Retry, result);
        }

        [Fact]
        public void HelpDialogKeepsTheAnswerGivenAfterItsHelpLink()
        {
            FrmHelpDoc help = null;
            var result = Ui.Drive<FrmHelpDialog, DialogResult>(
                () => FrmHelpDialog.Show(null, "Sync failed.", "Sync", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error, true, HelpUsage.SkypeHelp),
                f =>
                {
                    var link = Ui.All<LinkLabel>(f).Single();
                    // Control.OnClick is protected, so it is reached by reflection; invoking it
                    // raises the link's Click event as a click would.
                    var onClick = typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    // This nested Drive runs inside the outer timer's callback and blocks until
                    // the help window is closed, so the test relies on the link opening that
                    // window modally; only then does the outer act go on to click Retry.
                    Ui.Drive<FrmHelpDoc, object>(() => onClick.Invoke(link, new object[] { EventArgs.Empty }), doc => (help = doc).Close()); // the help window, over the question
                    f.Buttons.Single(b => b.DialogResult == DialogResult.Retry).PerformClick();
                });

            Assert.NotNull(help);
            Assert.Equal(DialogResult.Retry, result);
        }

        [Fact]
        public void LoadingCancelButtonCancelsTheWork()
        {
            var cancellation = new System.Threading.CancellationTokenSource();
            using (var form = new FrmLoading(cancellation, true))
            {
                // The form's CancellationTokenRegistration method is registered to run when the
                // source is cancelled; the test then expects btnCancel to have cancelled the
                // source.
                cancellation.Token.Register(form.CancellationTokenRegistration);
                Ui.Drive<FrmLoading, DialogResult>(() => form.ShowDialog(), f => Ui.Click(f, "btnCancel"));
            }

            Assert.True(cancellation.IsCancellationRequested);
        }

        [Fact]
        public void AsyncProgressShowsItsDialogOnItsOwnThreadAndTakesTheStatus()
        {
            // AsyncProgress is expected to create its dialog on a thread of its own, so every
            // later access to the form goes through Invoke.
            var progress = new AsyncProgress(true, true);
            var form = (FrmProgressDialog)progress.Frm;
            progress.Frm.Status = "Uploading"; // from the test's thread, as a worker sets it; the dialog takes it on its own
            var shown = false;
            // Polls at most 50 times, 100 ms apart (about five seconds), for the dialog to be
            // visible with a control showing the status; the Sleep sits in the loop's step, after
            // each check.
            for (var i = 0; i < 50 && !shown; i++, Thread.Sleep(100))
                shown = (bool)form.Invoke(new Func<bool>(() => form.Visible && Ui.All<Control>(form).Any(c => c.Text == "Uploading")));
            // Close is marshalled to the dialog's thread as well, and runs before the assertion so
            // that a failure leaves no window open.
            form.Invoke(new MethodInvoker(form.Close));
            Assert.True(shown);
        }

        [Fact]
        public void ChooseUserReturnsTheCheckedUsersOnceEachAndGroupsTheUngrouped()
        {
            var ann = new UserView { Id = Guid.NewGuid(), Name = "Ann" };
            var bob = new UserView { Id = Guid.NewGuid(), Name = "Bob" };
            var cid = new UserView { Id = Guid.NewGuid(), Name = "Cid" };
            // Ann is in Sales, Bob in both groups and Cid in none; only Bob is passed in as
            // already chosen.
            var groups = new List<UserGroup>
            {
                new UserGroup { Name = "Sales", UserIds = new List<Guid> { ann.Id, bob.Id } },
                new UserGroup { Name = "Support", UserIds = new List<Guid> { bob.Id } }
            };
            using (var form = new FrmChooseUser(new[] { ann, bob, cid }, groups, new HashSet<Guid> { bob.Id }))
            {
                var result = Ui.Drive<FrmChooseUser, DialogResult>(() => form.ShowDialog(), f =>
                {
                    var groupBoxes = Ui.All<CheckBox>(f).ToList();
                    // One check box per group in list order, then one for users in no group, whose
                    // text is expected to be its resource key.
                    Assert.Equal(new[] { "Sales", "Support", "Sys.FrmChooseUser.NoGroup" }, groupBoxes.Select(c => c.Text));
                    // Sales has one of its two users chosen, so its box is indeterminate;
                    // Support's only user is Bob, so it is checked.
                    Assert.Equal(CheckState.Indeterminate, groupBoxes[0].CheckState);
                    Assert.Equal(CheckState.Checked, groupBoxes[1].CheckState);
                    // Ticking the no-group box and checking every user in the list held in its Tag
                    // also chooses Cid.
                    groupBoxes[2].Checked = true;
                    ((CheckedListBoxControl)groupBoxes[2].Tag).CheckAll();
                    Ui.Click(f, "cmdOk");
                });

                Assert.Equal(DialogResult.OK, result);
                // Bob is in two groups yet is expected once; the result is Bob then Cid.
                Assert.Equal(new[] { "Bob", "Cid" }, form.GetSelectedUsers().Select(u => u.Name));
            }
        }

        [Fact]
        public void ChooseEmailAddressPreselectsTheDefaultAndReturnsTheChosenOnes()
        {
            var home = new PELDEBEX.ServerCluster.Property.EmailAddress { Email = "ann@home.test" };
            var work = new PELDEBEX.ServerCluster.Property.EmailAddress { Email = "ann@work.test", IsDefault = true };
            using (var form = new FrmChooseEmailAddress { EmailAddresses = new[] { home, work } })
            {
                var result = Ui.Drive<FrmChooseEmailAddress, DialogResult>(() => form.ShowDialog(), f =>
                {
                    // With the default address preselected, btnBackfill is expected to be enabled
                    // already, and clicking it must return only that address in EmailAddresses.
                    Assert.True(Ui.Named<Button>(f, "btnBackfill").Enabled);
                    Ui.Click(f, "btnBackfill");
                });

                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(new[] { "ann@work.test" }, form.EmailAddresses.Select(e => e.Email));
            }
        }

        [Fact]
        public void EnterFileNameRefusesAnEmptyNameAndReturnsTheTypedOne()
        {
            using (var form = new FrmEnterFilename())
            {
                var result = Ui.Drive<FrmEnterFilename, DialogResult>(() => form.ShowDialog(), f =>
                {
                    // OK stays disabled while the name is empty; the name typed next has spaces
                    // around it, which InputName is expected to drop.
                    Assert.False(Ui.Named<Button>(f, "btn_ok").Enabled);
                    Ui.Named<TextEdit>(f, "txt_name").Text = "  report.txt ";
                    Ui.Click(f, "btn_ok");
                });

                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("report.txt", form.InputName);
            }
        }

        [Fact]
        public void EditPhoneNumberReturnsThePartsTyped()
        {
            using (var form = new FrmEditPhoneNumber())
            {
                var result = Ui.Drive<FrmEditPhoneNumber, DialogResult>(() => form.ShowDialog(), f =>
                {
                    Ui.Named<TextEdit>(f, "txtCountryCode").Text = "1";
                    Ui.Named<TextEdit>(f, "txtAreaCode").Text = "514";
                    Ui.Named<TextEdit>(f, "txtLocalNumber").Text = "5550100";
                    Ui.Click(f, "btnOK");
                });

                Assert.Equal(DialogResult.OK, result);
                // No extension was typed, so the joined parts end in a space followed by an
                // Extension that is empty or null.
                Assert.Equal("1 514 5550100 ", $"{form.CountryCode} {form.AreaCode} {form.LocalNumber} {form.Extension}");
            }
        }

        [Fact]
        public void ConfirmExclusionReturnsTheAnswerAndTheTicks()
        {
            // Create does not return the form's own type, so it is cast.
            var form = (FrmConfirmExclusion)new FrmConfirmExclusionFactory().Create();
            form.ConfirmText = "Exclude the service?";
            // ShowForm itself is the show step, so the bool it returns, expected true for
            // yesButton, is the result.
            var yes = Ui.Drive<FrmConfirmExclusion, bool>(form.ShowForm, f =>
            {
                Ui.Named<CheckEdit>(f, "chkExclude").Checked = true;
                Ui.Click(f, "yesButton");
            });

            Assert.True(yes);
            Assert.True(form.Exclude);
            // Only chkExclude was ticked, so NoPrompt is expected to stay false.
            Assert.False(form.NoPrompt);
        }

        [Fact]
        public void CommentRaisesSaveWithTheEditedHtmlOnlyWhenChanged()
        {
            // Both forms add to one list: the first is closed without an edit and must not raise
            // Save, while the second, changed, must raise it exactly once.
            var saved = new List<string>();
            using (var form = new FrmComment())
            {
                form.SetHtmlText("<html><body><p>first</p></body></html>", false);
                form.Save += (s, e) => saved.Add(e.HtmlBody);
                Ui.Drive<FrmComment, DialogResult>(() => form.ShowDialog(), f => Ui.Click(f, "simpleButton1"));
            }
            using (var form = new FrmComment())
            {
                form.SetHtmlText("<html><body><p>first</p></body></html>", false);
                form.Save += (s, e) => saved.Add(e.HtmlBody);
                Ui.Drive<FrmComment, DialogResult>(() => form.ShowDialog(), f =>
                {
                    // The editing surface is the form's only RichTextBox; the new line is expected
                    // to become a second paragraph in the saved HTML.
                    Ui.All<RichTextBox>(f).Single().Text = "first\nsecond";
                    Ui.Click(f, "simpleButton1");
                });
            }

            Assert.Single(saved);
            Assert.Contains("<p>second</p>", saved[0]);
        }

        [Fact]
        public void SimpleEditorFormKeepsTheCallersHtmlOnCancelAndReturnsTheEditOnSave()
        {
            // One form is shown twice: Cancel must keep the caller's Html, then Save must replace
            // it with the edit.
            using (var form = new SimpleEditorForm { Html = "<p>draft</p>" })
            {
                Ui.Drive<SimpleEditorForm, DialogResult>(() => form.ShowDialog(), f =>
                {
                    Ui.All<RichTextBox>(f).Single().Text = "changed";
                    Ui.Click(f, "btnCancel");
                });
                Assert.Equal("<p>draft</p>", form.Html);

                var result = Ui.Drive<SimpleEditorForm, DialogResult>(() => form.ShowDialog(), f =>
                {
                    Ui.All<RichTextBox>(f).Single().Text = "final";
                    Ui.Click(f, "btnSave");
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.Contains("final", form.Html);
            }
        }

        [Fact]
        public void ProgressShowsTheReportAndItsCancelButtonCancelsTheWork()
        {
            var cancellation = new System.Threading.CancellationTokenSource();
            using (var form = new FrmProgress(cancellation))
            {
                Ui.Drive<FrmProgress, DialogResult>(() => form.ShowDialog(), f =>
                {
                    // Report runs on the UI thread inside the timer tick; it is expected to set
                    // the bar to the done count, 4 of 10, and show the text as the panel's
                    // description.
                    f.Report(new AsyncRequestProgress(AsyncRequestStatus.InProgress, 4, 10, "Copying"));
                    Assert.Equal(4, Ui.All<ProgressBarControl>(f).Single().EditValue);
                    Assert.Equal("Copying", Ui.All<DevExpress.XtraWaitForm.ProgressPanel>(f).Single().Description);
                    Ui.Click(f, "m_btnCancel");
                });

                Assert.True(cancellation.IsCancellationRequested);
                // Cancel must both cancel the source and hide the dialog.
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void FileViewListsAFolderSelectsAFileAndGoesBack()
        {
            // A folder with a unique name under the temporary path, holding a subfolder, a .txt
            // file and a .log file; the finally block deletes it whatever the outcome.
            var folder = Path.Combine(Path.GetTempPath(), "fileview-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            File.WriteAllText(Path.Combine(folder, "a.txt"), "a");
            File.WriteAllText(Path.Combine(folder, "b.log"), "b");
            try
            {
                using (var form = new Form())
                {
                    var view = new CtrlFileView { Dock = DockStyle.Fill };
                    form.Controls.Add(view);
                    form.Show();
                    // With only *.txt in the filter, a.txt can be selected and b.log cannot.
                    view.FilterString = "Text|*.txt";
                    view.SetCurrentPath(folder);

                    Assert.True(view.SelectFile(Path.Combine(folder, "a.txt")));
                    Assert.False(view.SelectFile(Path.Combine(folder, "b.log")));
                    Assert.Equal(new[] { Path.Combine(folder, "a.txt") }, view.SelectedPaths);

                    // Moving into sub gives one step of history, and GoBack is expected to return
                    // to the first folder.
                    view.SetCurrentPath(Path.Combine(folder, "sub"));
                    Assert.True(view.CanGoBack);
                    view.GoBack();
                    Assert.Equal(folder, view.CurrentPath);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A view model whose actions are recorded or ignored: only Dismiss does work, keeping the
        /// ids, and the subject is taken from the reminder's name.
        /// </summary>
        private class Reminders : FrmReminderViewModel
        {
            public readonly List<Guid> Dismissed = new List<Guid>();
            public override void Open(ReminderViewModel reminderViewModel) { }
            protected override void Dismiss(IList<Guid> ids) => Dismissed.AddRange(ids);
            protected override void Snooze(IList<Guid> ids, TimeSpan snoozeDuration) { }
            public override void UpdateReminderSubjectAndDescription(ReminderViewModel reminderViewModel) => Subject = reminderViewModel.Name;
        }

        [Fact]
        public void ReminderDismissesTheSelectedReminderAndClosesWhenNoneIsLeft()
        {
            var call = new ReminderViewModel { Id = Guid.NewGuid(), Name = "Call Ann" };
            var model = new Reminders();
            Assert.True(model.AddReminders(new List<ReminderViewModel> { call }));
            using (var form = new FrmReminder())
            {
                form.SetViewModel(model);
                Ui.Drive<FrmReminder, DialogResult>(() => form.ShowDialog(), f =>
                {
                    // Selecting the only reminder and dismissing it must pass its id to Dismiss,
                    // empty the list and hide the form.
                    Ui.All<ListBox>(f).Single().SelectedIndex = 0;
                    Ui.Click(f, "m_btnDismiss");
                });

                Assert.Equal(new[] { call.Id }, model.Dismissed);
                Assert.Empty(model.ReminderViewModels);
                Assert.False(form.Visible);
            }
        }
    }
}
