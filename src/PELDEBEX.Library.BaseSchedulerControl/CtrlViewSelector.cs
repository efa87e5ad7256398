using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraScheduler;

namespace PELDEBEX.Library.BaseSchedulerControl
{
    /// <summary>Chooses the scheduler's view (day, work week, week, month) from a drop-down list.</summary>
    public class CtrlViewSelector : UserControl
    {
        private static readonly SchedulerViewType[] Views = { SchedulerViewType.Day, SchedulerViewType.WorkWeek, SchedulerViewType.Week, SchedulerViewType.Month };
        private readonly ComboBox views = new ComboBox { Name = "cboViews", Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private SchedulerViewType viewType = SchedulerViewType.Month;

        public CtrlViewSelector()
        {
            views.Items.AddRange(new object[] { "Day", "Work Week", "Week", "Month" });
            views.SelectedIndex = Array.IndexOf(Views, viewType);
            views.SelectedIndexChanged += (s, e) =>
            {
                var chosen = Views[views.SelectedIndex];
                if (chosen == viewType) return;
                viewType = chosen;
                OnViewChanged?.Invoke(this, EventArgs.Empty);
            };
            Controls.Add(views);
        }

        /// <summary>Raised when the user chooses another view.</summary>
        public event EventHandler OnViewChanged;

        public SchedulerViewType ViewType
        {
            get => viewType;
            set
            {
                viewType = value;
                var index = Array.IndexOf(Views, value);
                if (index >= 0 && views.SelectedIndex != index)
                {
                    views.SelectedIndex = index;
                }
            }
        }

        public string DayText { get => Caption(0); set => SetCaption(0, value); }
        public string WorkWeekText { get => Caption(1); set => SetCaption(1, value); }
        public string WeekText { get => Caption(2); set => SetCaption(2, value); }
        public string MonthText { get => Caption(3); set => SetCaption(3, value); }

        private string Caption(int index) => (string)views.Items[index];

        private void SetCaption(int index, string text)
        {
            var selected = views.SelectedIndex;
            views.Items[index] = text;
            views.SelectedIndex = selected;
        }
    }
}
