/*
 * Inserts a calendar item on a background worker and copies the stored values back onto the
 * caller's object. A body-file upload is attached when the temporary file exists. A clone is then
 * inserted, with a new-item record only for items whose recurrence type is not a single event. For
 * those items invitations may be sent, the new-item record is re-read and a "NewCalendar" event is
 * raised.
 */
using System;
using System.IO;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Calendar.Action.EventArgs;
using PELDEBEX.Client.Framework.Calendar.Main.EventArgs;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Calendar.Main;

internal class InsertWorker : AsyncWorker<InsertCalEventArgs, bool>
{
  private readonly IClientImpl server;

  protected override bool _Run(InsertCalEventArgs param)
  {
    PELDEBEX.Client.Access.Proxy.ICalendarDB calendarDb = this.server.CalendarDB;
    CalendarLong calendarLong1 = param.CalendarLong;
    PELDEBEX.ServerCluster.Relation.ItemNew itemNew = (PELDEBEX.ServerCluster.Relation.ItemNew) null;
    Entity relationEntity = (Entity) null;
    // The first relation's left side owns the upload; without relations the entity stays null.
    if (calendarLong1.ItemRelations != null && calendarLong1.ItemRelations.Count > 0)
      relationEntity = new Entity(calendarLong1.ItemRelations[0].LeftType, calendarLong1.ItemRelations[0].LeftId);
    if (calendarLong1.TempLoc != null && File.Exists(calendarLong1.TempLoc))
      calendarLong1.FileUploadArgs = new FileUploadArgs(relationEntity, BinaryFileUploadType.BodyBinaryFile, calendarLong1.TempLoc);
    // The clone is inserted, and the original is then refreshed field by field so callers holding
    // it see the stored values.
    CalendarLong calendarLong2 = calendarLong1.Clone();
    if (calendarLong1.Calendar.RecurrenceType == RecurrenceType.SingleEvent)
    {
      calendarLong2 = calendarDb.Insert(calendarLong2, (PELDEBEX.ServerCluster.Relation.ItemNew) null);
    }
    else
    {
      bool isKnown = calendarLong1.ItemRelations != null && calendarLong1.ItemRelations.Count > 0;
      // isKnown is true when the item has at least one relation.
      itemNew = new PELDEBEX.ServerCluster.Relation.ItemNew(calendarLong1.Calendar.OwnerId, ItemType.Calendar, Guid.Empty, ItemDirection.Incoming, isKnown, false);
      calendarLong2 = calendarDb.Insert(calendarLong2, itemNew);
    }
    calendarLong1.Calendar = calendarLong2.Calendar;
    calendarLong1.ItemRelations = calendarLong2.ItemRelations;
    calendarLong1.Recurrence = calendarLong2.Recurrence;
    calendarLong1.Reminders = calendarLong2.Reminders;
    calendarLong1.FileUploadArgs = (FileUploadArgs) null;
    // Tests the recurrence type returned by Insert, not the one passed in.
    if (calendarLong1.Calendar.RecurrenceType != RecurrenceType.SingleEvent)
    {
      if (param.SendInvitation)
        CommonLib.InstanceOf().SendInvitationEmail(calendarLong1);
      itemNew = this.server.ItemNewDB.Read(calendarLong1.Calendar.Id, ItemType.Calendar, calendarLong1.Calendar.OwnerId, ItemDirection.Incoming);
      NewCalendarEventArgs eventArgs = new NewCalendarEventArgs();
      eventArgs.Calendar = calendarLong1.Calendar;
      eventArgs.ItemDirection = ItemDirection.Incoming;
      eventArgs.ItemNewTimestamp = itemNew.Timestamp;
      eventArgs.IsKnown = itemNew.IsKnown;
      eventArgs.IsRead = false;
      PELDEBEX.Client.Framework.ModuleInfoCollection.DefaultModule.RaiseSupportedEvent("NewCalendar", (object) this, (EventArgs) eventArgs);
    }
    // A cancelled worker returns false even though the insert has already run.
    return !this.IfCancel;
  }

  public InsertWorker()
  {
    this.server = ServerProvider.Server;
  }
}
