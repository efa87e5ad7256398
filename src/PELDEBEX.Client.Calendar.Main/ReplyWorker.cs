/*
 * Applies a participant's reply to a calendar invitation and sends the matching response. _Run
 * stores the reply in a field that the private helpers read, then dispatches on it. Accept and
 * Maybe save the item, Decline removes it, and any other status returns null without doing
 * anything. Saving inserts the item when its id is empty and updates it otherwise, then raises
 * "NewCalendar". Removing deletes the user's relations, writes a removed new-item record and
 * raises "CancelCalendar". Each handled case changes the database before sending the response and
 * returns the reply's item.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Calendar.Action.EventArgs;
using PELDEBEX.Client.Framework.Calendar.Main.EventArgs;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;

namespace PELDEBEX.Client.Calendar.Main;

internal class ReplyWorker : AsyncWorker<CalendarReplyEventArgs, CalendarLong>
{
  private readonly IClientImpl server;
  /// <summary>
  /// Assigned at the start of each _Run and read by every helper, so no helper may run before that
  /// assignment.
  /// </summary>
  private CalendarReplyEventArgs Reply;

  protected override CalendarLong _Run(CalendarReplyEventArgs param)
  {
    this.Reply = param;
    if (param.Method == ParticipantStatus.Accept)
      return this.Accept();
    if (param.Method == ParticipantStatus.Decline)
      return this.Decline();
    return param.Method == ParticipantStatus.Maybe ? this.AcceptTentatively() : (CalendarLong) null;
  }

  private CalendarLong Accept()
  {
    // Saving runs first, so an exception there stops the response from being sent.
    this.SaveCalendar();
    CommonLib.InstanceOf().SendResponse(this.Reply.CalendarEvent, ParticipationStatus.Accepted, this.Reply.Sender);
    return this.Reply.ItemLong;
  }

  private CalendarLong AcceptTentatively()
  {
    this.SaveCalendar();
    CommonLib.InstanceOf().SendResponse(this.Reply.CalendarEvent, ParticipationStatus.Tentative, this.Reply.Sender);
    return this.Reply.ItemLong;
  }

  private CalendarLong Decline()
  {
    CalendarLong itemLong = this.Reply.ItemLong;
    // RemoveCalendar returns quietly for a null item or calendar, yet the decline is still sent.
    this.RemoveCalendar(itemLong);
    CommonLib.InstanceOf().SendResponse(this.Reply.CalendarEvent, ParticipationStatus.Declined, this.Reply.Sender);
    return this.Reply.ItemLong;
  }

  private void SaveCalendar()
  {
    CalendarLong itemLong = this.Reply.ItemLong;
    PELDEBEX.Client.Access.Proxy.ICalendarDB calendarDb = this.server.CalendarDB;
    if (itemLong == null || itemLong.Calendar == null)
      return;
    PELDEBEX.ServerCluster.Relation.ItemNew itemNew;
    NewCalendarEventArgs eventArgs;
    // Items with an empty id go through Insert, and all others go through Update.
    if (itemLong.Calendar.Id == Guid.Empty)
    {
      // VisualStatusId becomes 2 for Accept and 1 for Maybe; Decline never reaches this method.
      if (this.Reply.Method == ParticipantStatus.Accept)
        itemLong.Calendar.VisualStatusId = 2;
      else if (this.Reply.Method == ParticipantStatus.Maybe)
        itemLong.Calendar.VisualStatusId = 1;
      itemNew = new PELDEBEX.ServerCluster.Relation.ItemNew(itemLong.Calendar.OwnerId, ItemType.Calendar, Guid.Empty, ItemDirection.Incoming, itemLong.ItemRelations != null && itemLong.ItemRelations.Count > 0, false);
      CalendarLong calendarLong = calendarDb.Insert(itemLong, itemNew);
      // Copying back makes the id read below the one assigned by Insert.
      itemLong.Calendar = calendarLong.Calendar;
      itemLong.ItemRelations = calendarLong.ItemRelations;
      itemLong.Recurrence = calendarLong.Recurrence;
      itemLong.Reminders = calendarLong.Reminders;
    }
    else
    {
      if (this.Reply.Method == ParticipantStatus.Accept)
        itemLong.Calendar.VisualStatusId = 2;
      else if (this.Reply.Method == ParticipantStatus.Maybe)
        itemLong.Calendar.VisualStatusId = 1;
      calendarDb.Update(this.Reply.ItemLong);
    }
    itemNew = this.server.ItemNewDB.Read(itemLong.Calendar.Id, ItemType.Calendar, itemLong.Calendar.OwnerId, ItemDirection.Incoming);
    eventArgs = new NewCalendarEventArgs();
    eventArgs.Calendar = itemLong.Calendar;
    eventArgs.ItemDirection = ItemDirection.Incoming;
    eventArgs.ItemNewTimestamp = itemNew.Timestamp;
    eventArgs.IsKnown = itemNew.IsKnown;
    eventArgs.IsRead = false;
    PELDEBEX.Client.Framework.ModuleInfoCollection.DefaultModule.RaiseSupportedEvent("NewCalendar", (object) this, (EventArgs) eventArgs);
  }

  private void RemoveCalendar(CalendarLong cal)
  {
    if (cal == null || cal.Calendar == null)
      return;
    // Relations listed for the logged-in user and this item id are deleted as one batch.
    IList<PELDEBEX.ServerCluster.Relation.ItemRelation> list = this.server.ItemRelationDB.ListAll(PELDEBEX.Client.Global.Global.LoginUserId, ItemType.Calendar, cal.Calendar.Id);
    this.server.ItemRelationDB.Delete(list);
    // The record is built locally, flagged as removed and read, and written through ItemNewDBIdle
    // without being read first.
    PELDEBEX.ServerCluster.Relation.ItemNew obj = new PELDEBEX.ServerCluster.Relation.ItemNew()
    {
      ItemId = cal.Calendar.Id,
      ItemType = ItemType.Calendar,
      Direction = ItemDirection.Incoming,
      IsKnown = false,
      IsRead = true
    };
    ((ObjectBase) obj).IsRemoved = true;
    obj.UserId = PELDEBEX.Client.Global.Global.LoginUserId;
    PELDEBEX.ServerCluster.Relation.ItemNew itemNew = obj;
    this.server.ItemNewDBIdle.Update(itemNew);
    NewCalendarEventArgs eventArgs = new NewCalendarEventArgs();
    eventArgs.Calendar = cal.Calendar;
    PELDEBEX.Client.Framework.ModuleInfoCollection.DefaultModule.RaiseSupportedEvent("CancelCalendar", (object) this, (EventArgs) eventArgs);
  }

  public ReplyWorker()
  {
    this.server = ServerProvider.Server;
  }
}
