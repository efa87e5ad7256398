/*
 * Background worker that deletes a calendar item completely. It removes the item's shared
 * relations and then its other relations for the logged-in user, deletes the item and raises
 * RemoveCalendar. It can also send a cancellation through the shared CommonLib instance. It
 * returns the item id, or Guid.Empty when the worker was cancelled.
 */
using System;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Calendar.Action.EventArgs;
using PELDEBEX.Client.Framework.Calendar.Main.EventArgs;
using PELDEBEX.Client.Framework.Operation;
using PELDEBEX.Client.Global;
using PELDEBEX.Library.FormLibrary;

namespace PELDEBEX.Client.Calendar.Main
{
	internal class RemoveWorker : AsyncWorker<RemoveCalendarEventArgs, Guid>
	{
		private readonly IClientImpl _server;

		public RemoveWorker()
		{
			_server = ServerProvider.Server;
		}

		protected override Guid _Run(RemoveCalendarEventArgs param)
		{
			PELDEBEX.ServerCluster.Calendar.CalendarLong itemLong = param.ItemLong;
			bool ifSendCancellation = param.IfSendCancellation;
			// A null result means there are no shared relations, and the loop is skipped.
			var itemRelations = _server.ItemRelationDB.ListAllShared(Global.Global.LoginUserId, PELDEBEX.ServerCluster.Object.ItemType.Calendar, itemLong.Calendar.Id);
			NewCalendarEventArgs e;
			if (itemRelations != null)
			{
				foreach (PELDEBEX.ServerCluster.Relation.ItemRelation itemRelation in itemRelations)
				{
					_server.ItemRelationDB.Delete(itemRelation.LeftType, itemRelation.LeftId, itemRelation.RightType, itemRelation.RightId);
				}
			}
			// Relations are looked up again after the shared ones are gone and are all removed
			// before the item itself is deleted.
			itemRelations = _server.ItemRelationDB.ListAll(Global.Global.LoginUserId, PELDEBEX.ServerCluster.Object.ItemType.Calendar, itemLong.Calendar.Id);
			if (itemRelations != null)
			{
				foreach (PELDEBEX.ServerCluster.Relation.ItemRelation itemRelation2 in itemRelations)
				{
					_server.ItemRelationDB.Delete(itemRelation2.LeftType, itemRelation2.LeftId, itemRelation2.RightType, itemRelation2.RightId);
				}
			}
			_server.CalendarDB.Delete(itemLong.Calendar.Id);
			e = new NewCalendarEventArgs
			{
				Calendar = itemLong.Calendar
			};
			ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(Operations.RemoveCalendar, this, e);
			// The cancellation is built from the in-memory item, so it still works after the
			// database record is deleted.
			if (ifSendCancellation)
			{
				CommonLib.InstanceOf().SendCancellation(itemLong);
			}
			// IfCancel is checked only at the end, after deletion, the event and any mail have
			// already happened. Guid.Empty just tells the caller the worker was cancelled.
			if (base.IfCancel)
			{
				return Guid.Empty;
			}
			return itemLong.Calendar.Id;
		}
	}
}
