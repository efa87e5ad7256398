/*
 * Saves changes to an existing calendar item on a background worker and refreshes the caller's
 * object from the server. A body-file upload is attached when the temporary file exists. A clone
 * is updated, and the item is then read back by id and copied onto the original. Invitations go
 * out when requested. For items whose recurrence type is not a single event, an "UpdateCalendar"
 * event carries the new-item record. Exceptions are logged with the item id and rethrown.
 */
using System;
using System.IO;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Calendar.Action.EventArgs;
using PELDEBEX.Client.Framework.Calendar.Main.EventArgs;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Calendar.Main;

internal class UpdateWorker : AsyncWorker<UpdateCalendarEventArgs, bool>
{
  private readonly IClientImpl server;

  protected override bool _Run(UpdateCalendarEventArgs param)
  {
    try
    {
      PELDEBEX.Client.Access.Proxy.ICalendarDB calendarDb = this.server.CalendarDB;
      CalendarLong calendarLong1 = param.CalendarLong;
      Entity relationEntity = (Entity) null;
      if (calendarLong1.ItemRelations != null && calendarLong1.ItemRelations.Count > 0)
        relationEntity = new Entity(calendarLong1.ItemRelations[0].LeftType, calendarLong1.ItemRelations[0].LeftId);
      if (calendarLong1.TempLoc != null && File.Exists(calendarLong1.TempLoc))
      {
        calendarLong1.FileUploadArgs = new FileUploadArgs(relationEntity, BinaryFileUploadType.BodyBinaryFile, calendarLong1.TempLoc);
        // Cleared before cloning, so the clone sent to Update carries the empty id alongside the
        // upload args.
        calendarLong1.Calendar.BodyBinaryFileId = Guid.Empty;
      }
      CalendarLong calendarLong2 = calendarLong1.Clone();
      calendarDb.Update(calendarLong2);
      // Update's result is unused; the stored state comes from a fresh Read by the clone's id.
      CalendarLong calendarLong3 = calendarDb.Read(calendarLong2.Calendar.Id, true);
      calendarLong1.Calendar = calendarLong3.Calendar;
      calendarLong1.ItemRelations = calendarLong3.ItemRelations;
      calendarLong1.Recurrence = calendarLong3.Recurrence;
      calendarLong1.Reminders = calendarLong3.Reminders;
      calendarLong1.FileUploadArgs = (FileUploadArgs) null;
      // Invitations here go out for every recurrence type, before the event check.
      if (param.SendInvitation)
        CommonLib.InstanceOf().SendInvitationEmail(calendarLong1);
      if (calendarLong3.Calendar.RecurrenceType != RecurrenceType.SingleEvent)
      {
        NewCalendarEventArgs eventArgs = new NewCalendarEventArgs();
        eventArgs.Calendar = calendarLong1.Calendar;
        // These defaults, taken from local relations and false, are replaced below only when a
        // new-item record exists; a null record is passed on as it is.
        eventArgs.IsKnown = calendarLong1.ItemRelations != null && calendarLong1.ItemRelations.Count != 0;
        eventArgs.IsRead = false;
        eventArgs.BinaryFilePath = calendarLong1.TempLoc;
        PELDEBEX.ServerCluster.Relation.ItemNew itemNew = this.server.ItemNewDB.Read(calendarLong1.Calendar.Id, ItemType.Calendar, calendarLong1.Calendar.OwnerId, ItemDirection.Incoming);
        if (itemNew != (PELDEBEX.ServerCluster.Relation.ItemNew) null)
        {
          eventArgs.ItemNewTimestamp = itemNew.Timestamp;
          eventArgs.IsKnown = itemNew.IsKnown;
          eventArgs.IsRead = itemNew.IsRead;
        }
        UpdateCalendarArgs curCalArgs = new UpdateCalendarArgs(eventArgs, calendarLong1, itemNew);
        PELDEBEX.Client.Framework.ModuleInfoCollection.DefaultModule.RaiseSupportedEvent("UpdateCalendar", (object) this, (EventArgs) curCalArgs);
      }
      return !this.IfCancel;
    }
    catch (Exception ex)
    {
      this.m_logger.LogError(ex, $"Failed to update PELDEBEX.ServerCluster.Calendar.Calendar.Id {param.CalendarLong.Calendar.Id}");
      // The bare throw keeps the original stack trace for the worker's caller.
      throw;
    }
  }

  public UpdateWorker()
  {
    this.server = ServerProvider.Server;
  }
}
