/*
 * Keeps the background daemon's queue window in step with the manager: LoadItems fills the list
 * once and maps each item type to its row, and the queue-changed handler then rewrites that row's
 * counts in place. The handler is attached in the constructor and detached when the form closes,
 * so the manager stops calling into a closed window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.Items;
using PELDEBEX.Client.Background.Daemon;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Object;

namespace App.ItemTrees
{
    /// <summary>
    /// The background daemon's queue window: one row per item type with its queued and in-flight counts, kept current
    /// from the manager's queue-changed event while the window is open.
    /// </summary>
    internal class ItemTreeForm : Form
    {
        private readonly ListView list;
        private readonly Dictionary<ItemType, ListViewItem> rows = new Dictionary<ItemType, ListViewItem>();

        public ItemTreeForm()
        {
            Text = LanguageService.GetString("Background.Modules.BackgroundManager");
            Width = 360;
            Height = 240;
            list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            list.Columns.Add("Type", 140);
            list.Columns.Add("Total", 80);
            list.Columns.Add("Completed", 80);
            Controls.Add(list);
            BackgroundManager.InstanceOf().AddQueueChanged(OnQueueChanged);
            FormClosed += (sender, e) => BackgroundManager.InstanceOf().RemoveQueueChanged(OnQueueChanged);
        }

        /// <summary>
        /// Clears and refills both the list and the type-to-row map. If two items share a Type,
        /// both rows are shown, but only the later one is updated by events, because the map keeps
        /// the last row for each Type.
        /// </summary>
        public void LoadItems(TreeListItemArgs[] items)
        {
            list.Items.Clear();
            rows.Clear();
            foreach (var item in items)
            {
                var row = new ListViewItem(new[] { item.UID, item.Total.ToString(), item.Completed.ToString() });
                rows[item.Type] = row;
                list.Items.Add(row);
            }
        }

        private void OnQueueChanged(object sender, BackgroundManager.QueueProgressEventArgs e)
        {
            // The event may be raised on a worker thread. BeginInvoke reposts the call to the
            // window's thread without waiting, and the return keeps the update from also running
            // on the calling thread.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => OnQueueChanged(sender, e)));
                return;
            }
            // Events for a type with no loaded row are ignored.
            if (rows.TryGetValue(e.Type, out var row))
            {
                row.SubItems[1].Text = e.Total.ToString();
                row.SubItems[2].Text = e.GetCompleted().ToString();
            }
        }
    }
}
