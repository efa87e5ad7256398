/*
 * Opens an entity's editor form for the Edit action. Initialize announces the module by its entity
 * name and then registers Edit, ViewProperties and the local create action. An edit request
 * carries an id, and the subclass turns it into a view model. If the entity has an owner, the
 * current user must hold Modify for it. The view model is then reset, given the list's TopMost
 * setting and handed to one shared show-entity instance.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Common;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Access.Cache;
using PELDEBEX.ServerCluster.Entity;
using AccessRight = PELDEBEX.Client.Access.Cache.Shared.AccessRight;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Client.Config;
using PELDEBEX.Library.FormLibrary;

namespace PELDEBEX.Client.Panel
{
	public abstract partial class BaseEditor<TShowEntity, TFormEditor, TViewModel, TEntity, TCreateEventArgs> : BaseClass
		where TShowEntity : ShowEntity<TFormEditor, TViewModel>, new()
		where TFormEditor : Form, IBindable<TViewModel>, new()
		where TViewModel : ViewModelBase<TEntity>, IId
		where TEntity : IObjectBase, INotifyPropertyChanged
		where TCreateEventArgs : CreateEntityEventArgs
	{
		#region Member Variables
		/// <summary>
		/// Built once in the constructor through the new() constraint and reused for every edit
		/// this editor opens.
		/// </summary>
		private readonly TShowEntity m_showEntity;
		#endregion

		#region Abstract Protected Properties
		public abstract string EntityName { get; }
		public abstract ItemType ItemType { get; }
		protected abstract ItemListConfig ItemListConfig { get; }
		#endregion

		#region Abstract Methods
		public abstract TViewModel OnCreatingViewModel(TCreateEventArgs createEventArgs);
		public abstract TViewModel OnEditViewModel(IdEventArgs idEventArgs);
		#endregion

		#region Constructor
		protected BaseEditor()
		{
			m_showEntity = new TShowEntity();
		}
		#endregion

		#region Initialize-RegisterHandlers
		public override void Initialize()
		{
			ModuleInfoCollection.OnModuleInitializing(this, LanguageService.GetString(Strings.InitializingEditor, EntityName));

			RegisterHandlers();
		}

		public override void RegisterHandlers()
		{
			base.RegisterHandlers();

			AddSupportedAction(Actions.Edit, OnEdit, true);
			AddSupportedAction(Actions.ViewProperties, OnViewProperties, true);
			AddSupportedAction(Framework.Phone.ApplicationActionName.CreateLocal, OnCreate, true);
		}
		#endregion

		#region Event(Action) handlers
		private EventArgs OnEdit(string action, object sender, EventArgs e)
		{
			// Every path returns EventArgs.Empty. Arguments of another type, or a null view model
			// from the subclass, end the action with nothing shown.
			var idEventArgs = e as IdEventArgs;
			if (idEventArgs == null)
			{
				return EventArgs.Empty;
			}

			var viewModel = OnEditViewModel(idEventArgs);
			if (viewModel == null)
			{
				return EventArgs.Empty;
			}

			// Only entities implementing IOwnerBase are checked, and the right is looked up for
			// the pair of this editor's ItemType and the entity's OwnerId.
			var ownerEntity = viewModel.Entity as IOwnerBase;
			if ((ownerEntity != null) && (!PELDEBEX.Client.Access.Cache.Shared.PermissionDB.IsAuthorized(new OwnerItem(ItemType, ownerEntity.OwnerId), AccessRight.Modify)))
			{
				string message = LanguageService.GetString(Strings.ErrorOpeningUnownedPanel);
				string panelName = LanguageService.ProductName;
				PELDEBEXMessageBox.Show(message, panelName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return EventArgs.Empty;
			}

			// Cleared after the permission check and before showing, so the editor opens with no
			// pending change.
			viewModel.IsChanged = false;
			viewModel.TopMost = ItemListConfig.TopMost;

			m_showEntity.Show(viewModel);

			return EventArgs.Empty;
		}        
		#endregion
	}
}
