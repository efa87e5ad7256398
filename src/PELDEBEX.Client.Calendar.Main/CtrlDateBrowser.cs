/*
 * Shows a tree of date ranges and reports the one the user picks. Build puts the named range types
 * first, then a root whose year nodes gain months, weeks and days only as the user expands them.
 * Each dated node carries its kind and a Custom DateValue running from its start to the next
 * period's start. Selecting a node that holds a DateValue raises DateChanged and then
 * HidePopupContainer. AddDateRangeType and SetProperties rebuild the whole tree, which drops any
 * expansion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.DateBrowser.EventArgs;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Client.DateBrowser
{
    /// <summary>
    /// The date browser of the list panels ("DateBrowser"): the named ranges (all dates, today, and those the panel
    /// adds by "AddDateRangeType"), then the years, their months, weeks and days (DateType). Choosing an entry raises
    /// "DateChanged" with its range (a year, month, week or day as a custom range) and "HidePopupContainer".
    /// </summary>
    [Module("DateBrowser", AllowMultipleInstances = true)]
    public class CtrlDateBrowser : BaseUserControl
    {
        private readonly TreeView tree = new TreeView { Name = "tvDates", Dock = DockStyle.Fill, HideSelection = false };
        /// <summary>
        /// Named ranges appear above the dates in insertion order, with AllDates and Today first.
        /// </summary>
        private readonly List<DateRangeType> rangeTypes = new List<DateRangeType> { DateRangeType.AllDates, DateRangeType.Today };

        public CtrlDateBrowser()
        {
            Width = 220;
            Height = 300;
            Controls.Add(tree);
            tree.BeforeExpand += (s, e) => AddChildren(e.Node);
            tree.AfterSelect += (s, e) => Choose(e.Node);
            Build();
        }

        public override void Initialize()
        {
            RegisterHandlers();
            base.Initialize();
        }

        public override void RegisterHandlers()
        {
            base.RegisterHandlers();
            AddSupportedAction("SetProperties", (k, s, e) => { Build(); return EventArgs.Empty; });
            AddSupportedAction("AddDateRangeType", AddDateRangeType);
        }

        private EventArgs AddDateRangeType(string key, object sender, EventArgs e)
        {
            // Types already in the list are skipped, so sending the same type twice adds only one
            // node.
            foreach (var type in ((DateLoadEventArgs)e).DateRangeTypes.Where(t => !rangeTypes.Contains(t)))
                rangeTypes.Add(type);
            Build();
            return EventArgs.Empty;
        }

        private void Build()
        {
            tree.BeginUpdate();
            tree.Nodes.Clear();
            foreach (var type in rangeTypes)
                tree.Nodes.Add(new TreeNode(LanguageService.GetString(type.ToString())) { Tag = new DateValue(type) });
            var root = new TreeNode(LanguageService.GetString("Dates")) { Tag = DateType.Root };
            // Counts down from next year to five years back, which gives seven year nodes, newest
            // first. Each range ends, exclusive, on the first day of the following year.
            for (var year = DateTime.Today.Year + 1; year >= DateTime.Today.Year - 5; year--)
                root.Nodes.Add(DateNode(DateType.Year, new DateTime(year, 1, 1), new DateTime(year + 1, 1, 1), year.ToString()));
            tree.Nodes.Add(root);
            tree.EndUpdate();
        }

        private static TreeNode DateNode(DateType type, DateTime from, DateTime to, string text)
        {
            var node = new TreeNode(text) { Tag = new KeyValuePair<DateType, DateValue>(type, new DateValue(DateRangeType.Custom, from, to)) };
            // An empty child with a null Tag makes the node show an expand glyph, and AddChildren
            // recognises and replaces it. Day nodes get no placeholder and cannot expand.
            if (type != DateType.Day)
                node.Nodes.Add(new TreeNode());
            return node;
        }

        /// <summary>Fills a year with its months, a month with its weeks (from Sunday), a week with its days.</summary>
        private static void AddChildren(TreeNode node)
        {
            // Returns unless the node still holds only the placeholder, so expanding a node again
            // does not rebuild its children.
            if (!(node.Tag is KeyValuePair<DateType, DateValue> entry) || node.Nodes.Count != 1 || node.Nodes[0].Tag != null)
                return;
            node.Nodes.Clear();
            var range = entry.Value;
            switch (entry.Key)
            {
                case DateType.Year:
                    for (var month = range.From; month < range.To; month = month.AddMonths(1))
                        node.Nodes.Add(DateNode(DateType.Month, month, month.AddMonths(1), month.ToString("MMMM")));
                    break;
                case DateType.Month:
                    // Starts each month on the Sunday on or before its 1st. If the 1st is a
                    // Wednesday (DayOfWeek 3), the first week begins three days earlier. Weeks
                    // continue while their start is before the month's end, so the first and last
                    // weeks can reach into the neighbouring months.
                    for (var week = range.From.AddDays(-(int)range.From.DayOfWeek); week < range.To; week = week.AddDays(7))
                        node.Nodes.Add(DateNode(DateType.Week, week, week.AddDays(7), week.ToString("d") + " - " + week.AddDays(6).ToString("d")));
                    break;
                case DateType.Week:
                    for (var day = range.From; day < range.To; day = day.AddDays(1))
                        node.Nodes.Add(DateNode(DateType.Day, day, day.AddDays(1), day.ToString("ddd d")));
                    break;
            }
        }

        private void Choose(TreeNode node)
        {
            // The root's Tag is a DateType rather than a DateValue, so selecting the root gives
            // null and raises nothing.
            var value = node.Tag is KeyValuePair<DateType, DateValue> entry ? entry.Value : node.Tag as DateValue;
            if (value == null)
                return;
            RaiseSupportedEvent("DateChanged", this, new DateChangedEventArgs(value));
            RaiseSupportedEvent("HidePopupContainer", this, EventArgs.Empty);
        }
    }
}
