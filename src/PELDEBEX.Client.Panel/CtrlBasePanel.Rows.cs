using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Main.Shell.EventArgs;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel
{
    /// <summary>The rows of a list panel: the bound model and its rows, their refresh, and the focused row.</summary>
    public partial class CtrlBasePanel<TListViewModel, TListView, TEntity>
    {
        private TListViewModel _emptyListViewModel;

        /// <summary>The relations between the tables of the panel's data set.</summary>
        protected List<System.Data.DataRelation> DataRelations { get; set; }

        /// <summary>The bound model; before any page is loaded, an empty one.</summary>
        protected TListViewModel ListViewModel =>
            m_bdsMain.DataSource as TListViewModel ?? (_emptyListViewModel ??= CreateListViewModel(new ListResponse<TListView>()));

        protected IList<TListView> ListViews => ListViewModel?.ListViews;

        protected TListView GetRow(int rowHandle) => m_grvMain.GetRow(rowHandle) as TListView;

        /// <summary>
        /// Replaces the shown rows of the same ids in place; with add, the rows not shown yet are appended when this
        /// panel shows them (IsVisible). _listViewDic (id to row index) is kept in step.
        /// </summary>
        protected void RefreshItems(IList<TListView> listViews, bool add)
        {
            if (listViews == null || ListViews == null)
                return;

            foreach (var listView in listViews)
            {
                m_ListViewCache[listView.Id] = listView;
                if (_listViewDic.TryGetValue(listView.Id, out var index))
                {
                    ListViews[index] = listView;
                    m_bdsListView.ResetItem(index);
                }
                else if (add && IsVisible(listView))
                {
                    m_bdsListView.Add(listView);
                    _listViewDic[listView.Id] = ListViews.Count - 1;
                }
            }
        }

        /// <summary>Shows the loaded rows again, so that the filters (IsVisible) apply to them anew.</summary>
        protected void RefreshData()
        {
            m_bdsListView.ResetBindings(false);
            HandleCurrentChanged();
        }

        /// <summary>The focused row changed: the buttons follow it and the preview shows it.</summary>
        private void HandleCurrentChanged()
        {
            SetButtons();
            OnFocusedRowChanged(m_bdsListView.Current as TListView);
        }

        private void GridView_SelectionChanged(object sender, EventArgs e) => SetButtons();

        private void m_bdsListView_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemDeleted)
                SetButtons();
        }

        /// <summary>The icon column shows each row's icon.</summary>
        private void m_grvMain_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column == m_colIcon && e.IsGetData)
                e.Value = GetIcon(e.Row as TListView);
        }

        /// <summary>Find: shows in the navigator the first entity that the focused row is linked to.</summary>
        private void m_mnuFind_ItemClick(object sender, ItemClickEventArgs e)
        {
            var row = GetRow(m_grvMain.FocusedRowHandle);
            if (row == null)
                return;

            var entity = EntityDB.LoadAllRelatedEntities(row.Id).FirstOrDefault();
            if (entity != null)
                Actions.PerformAction(Actions.Constants.LoadObjectsAndSelect, Actions.Constants.ActionSwitchBusinessPanel, this,
                    new SelectItemsArgs(entity.EntityType, new[] { PELDEBEX.Client.Access.Cache.Shared.CommonDB.GetEntityItem(entity) }));
        }
    }
}

namespace PELDEBEX.Client.Framework
{
    /// <summary>The list panels' commands: Populate reports to the panel's waiting view; a plain list has nothing to populate.</summary>
    public class BasePanelCommandService<T> : PELDEBEX.Client.Panel.IBasePanelCommandService<T> where T : IId, INotifyPropertyChanged
    {
        public System.Threading.Tasks.Task Populate(WaitingViewModel waitingViewModel, T listView) =>
            Populate(listView, waitingViewModel, waitingViewModel, System.Threading.CancellationToken.None);

        protected virtual System.Threading.Tasks.Task Populate(T listView, WaitingViewModel waitingViewModel,
            IProgress<PELDEBEX.Utils.Common.AsyncRequestProgress> progress = null, System.Threading.CancellationToken token = default) =>
            System.Threading.Tasks.Task.CompletedTask;
    }
}
