/*
 * Opens the edit window for an entity type, either for a new entity or to update an existing one.
 * The module registers the Entity_New and Entity_Update actions. Each handler picks the edit
 * module that matches the entity type, forwards the same action and arguments to it, then centers
 * the module's form over the main window and shows it. Both handlers return null in every case.
 */
using System;
using System.Windows.Forms;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Entity.EntityDetail.EventArgs;
using PELDEBEX.Client.Global;
using PELDEBEX.Library.FormLibrary;
namespace PELDEBEX.Client.Entity
{
	[Module("Entity.EntityDetail.Modules.FormManager")]
	public sealed class FormManager : BaseClass
	{
		public FormManager()
		{
			RegisterHandlers();
		}

		public override void RegisterHandlers()
		{
			base.RegisterHandlers();

			AddSupportedAction(ActionID.Entity_New, new ActionModuleHandler(FormManager_New), true);
			AddSupportedAction(ActionID.Entity_Update, new ActionModuleHandler(FormManager_Update), true);
		}

		#region Action Handler Implementation

		/// <summary>
		/// Expects o to be a NewFormArgs, and any other type makes the cast throw. Only four entity
		/// types are handled. For an attribute type, for example, the ATTRIBUTETYPE_EDIT module is
		/// created and receives Entity_New with the same args before it is shown.
		/// </summary>
		private EventArgs FormManager_New(string e, object m, EventArgs o)
		{
			NewFormArgs args = (NewFormArgs)o;

			IModule txn = null;
			switch (args.EntityType) {
				case ServerCluster.Object.EntityType.AttributeType:
					txn = ModuleInfoCollection.InstanceOf()[ACL2009.Util.AppConstants.ATTRIBUTETYPE_EDIT].CreateModule(this);
					txn.PerformAction(ActionID.Entity_New, this, args);
					break;
				case ServerCluster.Object.EntityType.LocationType:
					txn = ModuleInfoCollection.InstanceOf()[ACL2009.Util.AppConstants.LOCATIONTYPE_EDIT].CreateModule(this);
					txn.PerformAction(ActionID.Entity_New, this, args);
					break;
				case ServerCluster.Object.EntityType.ObjectType:
					txn = ModuleInfoCollection.InstanceOf()[ACL2009.Util.AppConstants.OBJECTTYPE_EDIT].CreateModule(this);
					txn.PerformAction(ActionID.Entity_New, this, args);
					break;
				case ServerCluster.Object.EntityType.RelationshipType:
					txn = ModuleInfoCollection.InstanceOf()[ACL2009.Util.AppConstants.RELATIONSHIPTYPE_EDIT].CreateModule(this);
					txn.PerformAction(ActionID.Entity_New, this, args);
					break;
			}

			// An entity type with no matching case leaves txn null, so nothing is shown.
			if (txn == null)
				return null;
			// The module is cast to Form, so each edit module created above must be a Form.
			Common.CenterFormStartPosition((Form)txn, Global.Global.FrmMain);
			txn.ShowUI(false, null, true);
			((Form)txn).BringToFront();

			return null;
		}

		private EventArgs FormManager_Update(string e, object m, EventArgs o)
		{
			// Uses the same routing as FormManager_New, but the entity type comes from
			// args.Entity, which must be non-null.
			LoadFormArgs args = (LoadFormArgs)o;

			IModule txn = null;
			switch (args.Entity.EntityType) {
				case ServerCluster.Object.EntityType.AttributeType:
					txn = ModuleInfoCollection.InstanceOf()[ACL2009.Util.AppConstants.ATTRIBUTETYPE_EDIT].CreateModule(this);
					txn.PerformAction(ActionID.Entity_Update, this, args);
					break;
				case ServerCluster.Object.EntityType.LocationType:
					txn = ModuleInfoCollection.InstanceOf()[ACL2009.Util.AppConstants.LOCATIONTYPE_EDIT].CreateModule(this);
					txn.PerformAction(ActionID.Entity_Update, this, args);
					break;
				case ServerCluster.Object.EntityType.ObjectType:
					txn = ModuleInfoCollection.InstanceOf()[ACL2009.Util.AppConstants.OBJECTTYPE_EDIT].CreateModule(this);
					txn.PerformAction(ActionID.Entity_Update, this, args);
					break;
				case ServerCluster.Object.EntityType.RelationshipType:
					txn = ModuleInfoCollection.InstanceOf()[ACL2009.Util.AppConstants.RELATIONSHIPTYPE_EDIT].CreateModule();
					txn.PerformAction(ActionID.Entity_Update, this, args);
					break;
			}

			if (txn == null)
				return null;
			Common.CenterFormStartPosition((Form)txn, Global.Global.FrmMain);
			txn.ShowUI(false, null, true);
			((Form)txn).BringToFront();
			return null;
		}

		#endregion
	}
}
