/*
 * Two calendar dialogs built in code. FrmViewAppointment puts each caption/value pair of the
 * appointment into a two-column table of read-only text boxes. FrmViewSettings copies
 * CalendarConfig's view settings into its controls when it is built, and it writes them back and
 * saves them only when OK is clicked, so Cancel leaves the shared config unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework.Calendar.Main.EventArgs;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Client.Calendar.Main
{
    /// <summary>An appointment that the user may read but not change (another user's, or one from an invitation):
    /// its subject, place, times and the local copy of its body.</summary>
    public class FrmViewAppointment : Form
    {
        public FrmViewAppointment(OpenItemEventArgs args)
        {
            var item = args.Item;
            Text = item.Subject;
            Size = new Size(420, 260);
            var fields = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            // All-day times show only the short date ("d") with no local-time conversion; timed
            // ones are converted to local time and shown as short date and time ("g").
            foreach (var (caption, value) in new[]
                     {
                         ("Subject", item.Subject), ("Location", item.Location),
                         ("Start", item.AllDay ? item.StartTime.ToString("d") : item.StartTime.ToLocalTime().ToString("g")),
                         ("End", item.AllDay ? item.EndTime.ToString("d") : item.EndTime.ToLocalTime().ToString("g")),
                         ("Body", args.MhtFile)
                     })
            {
                fields.Controls.Add(new Label { Text = LanguageService.GetString(caption), AutoSize = true });
                // A null value, such as an unset MhtFile, shows as empty text. The Body row shows
                // the MhtFile string itself, not the file's content.
                fields.Controls.Add(new TextBox { Text = value ?? "", ReadOnly = true, Width = 300 });
            }
            // The Cancel result closes the dialog on click, and CancelButton also maps Escape to
            // this button.
            var close = new Button { Text = LanguageService.GetString("Close"), DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { fields, close });
            CancelButton = close;
        }
    }

    /// <summary>The calendar's view settings: the day view's work time, the work week's days and the month view's
    /// options; OK saves them (CalendarConfig).</summary>
    public class FrmViewSettings : Form
    {
        private readonly CheckBox workTimeOnly = new CheckBox { Name = "chkWorkTimeOnly", Text = "Show work time only", AutoSize = true };
        private readonly NumericUpDown dayStart = new NumericUpDown { Name = "numDayStart", Minimum = 0, Maximum = 23 };
        private readonly NumericUpDown dayEnd = new NumericUpDown { Name = "numDayEnd", Minimum = 1, Maximum = 24 };
        private readonly CheckBox showWeekend = new CheckBox { Name = "chkShowWeekend", Text = "Show weekend", AutoSize = true };
        private readonly CheckBox compressWeekend = new CheckBox { Name = "chkCompressWeekend", Text = "Compress weekend", AutoSize = true };
        private readonly CheckBox showStartTime = new CheckBox { Name = "chkShowStartTime", Text = "Show start time", AutoSize = true };
        private readonly CheckBox showEndTime = new CheckBox { Name = "chkShowEndTime", Text = "Show end time", AutoSize = true };

        public FrmViewSettings()
        {
            var config = CalendarConfig.InstanceOf();
            Text = LanguageService.GetString("TX_CALENDAR_BTN_REFRESH");
            Size = new Size(320, 330);
            workTimeOnly.Checked = config.DayShowWorkTimeOnly;
            // The clamps keep the values inside the controls' ranges, since setting Value outside
            // Minimum..Maximum throws. The start uses only the hour part, so 8:30 shows as 8. The
            // end uses truncated total hours limited to 1..24, so 17:30 shows as 17 and 0:00 shows
            // as 1.
            dayStart.Value = Math.Min(23, config.DayStartTime.Hours);
            dayEnd.Value = Math.Max(1, Math.Min(24, (int)config.DayEndTime.TotalHours));
            showWeekend.Checked = config.MonthShowWeekend;
            compressWeekend.Checked = config.MonthCompressWeekend;
            showStartTime.Checked = config.MonthShowStartTime;
            showEndTime.Checked = config.MonthShowEndTime;
            var fields = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            fields.Controls.AddRange(new Control[]
            {
                workTimeOnly, new Label { Text = "Work time from (hour)", AutoSize = true }, dayStart,
                new Label { Text = "to (hour)", AutoSize = true }, dayEnd, showWeekend, compressWeekend, showStartTime, showEndTime
            });
            var ok = new Button { Name = "btnOK", Text = "OK" };
            var cancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) =>
            {
                config.DayShowWorkTimeOnly = workTimeOnly.Checked;
                config.DayStartTime = TimeSpan.FromHours((double)dayStart.Value);
                // The end is forced at least one hour past the start: start 10 and end 9 save as
                // 10:00 to 11:00. Since dayStart tops out at 23, the end is at most 24. Minutes
                // dropped when loading are lost here: 8:30 saves back as 8:00 even if left
                // untouched.
                config.DayEndTime = TimeSpan.FromHours((double)Math.Max(dayEnd.Value, dayStart.Value + 1));
                config.MonthShowWeekend = showWeekend.Checked;
                config.MonthCompressWeekend = compressWeekend.Checked;
                config.MonthShowStartTime = showStartTime.Checked;
                config.MonthShowEndTime = showEndTime.Checked;
                config.SaveConfig();
                // The OK button has no DialogResult of its own, so the settings are saved first;
                // setting the form's result then closes the modal dialog.
                DialogResult = DialogResult.OK;
            };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            buttons.Controls.AddRange(new Control[] { ok, cancel });
            Controls.AddRange(new Control[] { fields, buttons });
            // Enter clicks OK through AcceptButton, so it saves just like a mouse click.
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
