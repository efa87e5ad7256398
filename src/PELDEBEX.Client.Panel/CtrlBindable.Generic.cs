/*
 * Builds two chained binding sources in the constructor: the view model source starts on the view
 * model type, and the entity source reads its Entity member. Bind puts a real view model in place,
 * forces the chain to re-read, and then calls OnBound. Field edits seen by the entity source come
 * out as this control's PropertyChanged. Parse and OnBound are empty hooks for subclasses.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using DataRowView = System.Data.DataRowView;
using PELDEBEX.Client.Access.Cache;

namespace PELDEBEX.Client.Panel
{
	/// <summary>
	/// Control bound to a view model, with a second binding source on the view model's
	/// Entity member, re-raising entity field edits as PropertyChanged.
	/// </summary>
	public class CtrlBindable<TViewModel, TEntity> : CtrlBase, PELDEBEX.ServerCluster.Object.IBindable<TViewModel>, INotifyPropertyChanged
		where TViewModel : PELDEBEX.ServerCluster.Object.ViewModelBase<TEntity>
		where TEntity : PELDEBEX.ServerCluster.Object.IObjectBase, INotifyPropertyChanged

	{
		#region Member Variables
		private IContainer components = null;
		protected BindingSource m_bdsViewModel;
		protected BindingSource m_bdsEntity;
		#endregion

		/// <summary>
		/// Null until Bind runs, because before then the source holds a Type, not a view model.
		/// </summary>
		protected TViewModel ViewModel => m_bdsViewModel.DataSource as TViewModel;

		#region Constructor
		public CtrlBindable()
		{
			InitializeComponent();
			InitializeBindingSources();
			RegisterHandlers();
		}
		#endregion

		#region InitializeComponent

		private void InitializeBindingSources()
		{
			// Attached before the sources are chained below, so these handlers run ahead of the
			// chain's own.
			MovePositionFirst(m_bdsViewModel);
			MovePositionFirst(m_bdsEntity);
			m_bdsViewModel.DataSource = typeof(TViewModel);
			m_bdsEntity.DataSource = m_bdsViewModel;
			// Must match the name of the view model's Entity property, or the chain breaks.
			m_bdsEntity.DataMember = "Entity";
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			m_bdsViewModel = new BindingSource(components);
			m_bdsEntity = new BindingSource(components);
			((ISupportInitialize)m_bdsViewModel).BeginInit();
			((ISupportInitialize)m_bdsEntity).BeginInit();
			SuspendLayout();
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Name = "NAME_PLACEHOLDER";
			Size = new System.Drawing.Size(596, 597);
			((ISupportInitialize)m_bdsViewModel).EndInit();
			((ISupportInitialize)m_bdsEntity).EndInit();
			ResumeLayout(false);
		}
		#endregion

		#region RegisterHandlers
		private void RegisterHandlers()
		{
			m_bdsEntity.ListChanged += new ListChangedEventHandler(OnBdsEntityListChanged);
		}

		private void OnBdsEntityListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.ItemChanged)
			{
				// A change without a descriptor passes null, which listeners take to mean any
				// property changed.
				OnPropertyChanged(e.PropertyDescriptor?.Name);
			}
		}
		#endregion

		#region Methods
		public virtual void Bind(TViewModel viewModel)
		{
			m_bdsViewModel.DataSource = viewModel;
			// Mono's entity source keeps the entity it read until its source is reset: the view model bound again after
			// a save holds the saved entity, and an edit made after that would change the one it replaced.
			m_bdsViewModel.ResetBindings(false);
			// Runs after the reset, so overrides see the entity source already on the new view
			// model's entity.
			OnBound();
		}

		protected virtual void OnBound()
		{
		}

		public virtual void Parse()
		{

		}
		#endregion

		#region INotifyPropertyChanged members

		public new event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged(string propertyName)
		{
			var eventHandler = PropertyChanged;

			if (eventHandler != null)
			{
				eventHandler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion

		protected string GetUsername(Guid userId)
		{
			var user = PELDEBEX.Client.Access.Cache.Shared.UserDB.UserFromUserId(userId);
			return user?.Name;
		}

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
