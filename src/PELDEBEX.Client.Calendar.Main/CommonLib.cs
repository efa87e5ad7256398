/*
 * Turns calendar items into iCalendar invitations, cancellations and replies. Each one is written
 * as an .eml file under OutgoingEmailPath, uploaded through the server's email file transfer, then
 * deleted locally. The class also wraps calendar database update, delete and read calls, and
 * raises module events after updates and removals so other parts see the change. The server is
 * taken from ServerProvider once, at construction. InstanceOf hands out one lazily created shared
 * instance, but the constructor is public too.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Calendar.Action.EventArgs;
using PELDEBEX.Client.Framework.Calendar.Main.EventArgs;
using PELDEBEX.Client.Framework.Operation;
using PELDEBEX.Client.Global;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;
using DayOfWeek = PELDEBEX.Utils.Mail.DayOfWeek;
using MailWeekOfMonth = PELDEBEX.Utils.Mail.WeekOfMonth;
using WeekOfMonth = PELDEBEX.ServerCluster.Calendar.WeekOfMonth;
using RecurrenceDayOfWeek = PELDEBEX.ServerCluster.Calendar.DayOfWeek;
using FrequencyType = Ical.Net.FrequencyType;
using RecurrenceRange = PELDEBEX.ServerCluster.Calendar.RecurrenceRange;
using EmailAddressItem = PELDEBEX.ServerCluster.Module.EmailAddressItem;
using Event = PELDEBEX.Utils.Mail.Event;

namespace PELDEBEX.Client.Calendar.Main
{
	public class CommonLib
	{
		/// <summary>
		/// Guards the lazy creation in InstanceOf so that concurrent first calls build only one
		/// instance.
		/// </summary>
		private static readonly object _lock = new object();

		private static CommonLib _instance = null;

		private readonly IClientImpl _server;

		/// <summary>
		/// Returns the shared instance and creates it on the first call. The public constructor can
		/// still make separate instances.
		/// </summary>
		public static CommonLib InstanceOf()
		{
			lock (_lock)
			{
				return _instance ?? (_instance = new CommonLib());
			}
		}

		/// <summary>
		/// Captures ServerProvider.Server once, so this instance keeps that server even if the
		/// provider's value changes later.
		/// </summary>
		public CommonLib()
		{
			_server = ServerProvider.Server;
		}

		/// <summary>
		/// Sends a REQUEST to every participant. Start and end are stored in UTC and are converted
		/// to the local time zone for the event. If the upload throws, File.Delete is not reached
		/// and the .eml stays on disk.
		/// </summary>
		public void SendInvitationEmail(CalendarLong itemLong)
		{
			List<NameAddress> requiredParticipants = (from e in itemLong.Calendar.Participants
				select new NameAddress(e.Name, e.Email)).ToList();
			NameAddress fromAddress = null;
			// For an item owned by someone other than the logged-in user, the sender becomes that
			// user's first default address. fromAddress stays null when the user owns the item or
			// has no default address.
			if (itemLong.Calendar.OwnerId != Global.Global.LoginUserId)
			{
				foreach (EmailAddressItem emailAddressItem in UserDB.CurrentUserAddressList())
				{
					if (emailAddressItem.IsDefault)
					{
						fromAddress = new NameAddress(emailAddressItem.Name, emailAddressItem.Address);
						break;
					}
				}
			}
			// Subject, body, organizer and recipients go in twice: once into the ICS event and
			// once for the mail envelope.
			string emlFileName = CalendarUtils.ConvertICSToEml(CalendarUtils.CreateEvent(CalendarMethod.REQUEST, itemLong.Calendar.UID, ZonedDateTime.BuildFromUtcDateTime(itemLong.Calendar.StartTime, TimeZoneInfo.Local), ZonedDateTime.BuildFromUtcDateTime(itemLong.Calendar.EndTime, TimeZoneInfo.Local), itemLong.Calendar.Subject, itemLong.Calendar.Location, itemLong.BodyText, GetRecurrencePattern(itemLong.Recurrence), new NameAddress(itemLong.Calendar.OrganizerName, itemLong.Calendar.Organizer), requiredParticipants, fromAddress, ParticipationStatus.NeedsAction), itemLong.Calendar.Subject, itemLong.BodyText, new NameAddress(itemLong.Calendar.OrganizerName, itemLong.Calendar.Organizer), requiredParticipants, fromAddress, Global.Global.OutgoingEmailPath);
			_server.EmailFileTransferImpl.UploadFile(emlFileName);
			File.Delete(emlFileName);
		}

		/// <summary>
		/// Returns null when there is no recurrence or the frequency is not daily, weekly, monthly
		/// or yearly, so the event goes out without a rule.
		/// </summary>
		private RecurrencePattern GetRecurrencePattern(Recurrence c)
		{
			if (c == null)
			{
				return null;
			}
			RecurrencePattern r = new RecurrencePattern();
			if (c.Range == RecurrenceRange.NoEndDate)
			{
				// -1 marks an open-ended series. Every other range copies OccurrenceCount as it
				// is.
				r.Count = -1;
			}
			else
			{
				r.Count = c.OccurrenceCount;
			}
			r.Interval = c.Periodicity;
			if (c.RecurrenceFrequency == RecurrenceFrequency.Daily)
			{
				r.FrequencyType = FrequencyType.Daily;
				// Only a daily rule with interval 1 takes day flags. Interval 1 with Monday to
				// Friday set gives a weekday series, while interval 2 ignores the flags and
				// repeats every other day.
				if (r.Interval == 1)
				{
					SetRecurrencePatternWithDayOfWeek(c, ref r);
				}
			}
			else if (c.RecurrenceFrequency == RecurrenceFrequency.Monthly)
			{
				r.FrequencyType = FrequencyType.Monthly;
				// WeekOfMonth.Zero means a fixed day number, such as the 15th. Otherwise the rule
				// is relative, such as the second Tuesday, and needs day-of-week flags.
				if (c.WeekOfMonth == WeekOfMonth.Zero)
				{
					r.DayOfMonth = c.DayOfMonth;
				}
				else
				{
					SetRecurrencePatternWithDayOfWeek(c, ref r);
					// A WeekOfMonth value not listed here leaves r.WeekOfMonth unchanged.
					switch (c.WeekOfMonth)
					{
					case WeekOfMonth.First:
						r.WeekOfMonth = MailWeekOfMonth.First;
						break;
					case WeekOfMonth.Second:
						r.WeekOfMonth = MailWeekOfMonth.Second;
						break;
					case WeekOfMonth.Third:
						r.WeekOfMonth = MailWeekOfMonth.Third;
						break;
					case WeekOfMonth.Fourth:
						r.WeekOfMonth = MailWeekOfMonth.Fourth;
						break;
					case WeekOfMonth.Last:
						r.WeekOfMonth = MailWeekOfMonth.Last;
						break;
					}
				}
			}
			else if (c.RecurrenceFrequency == RecurrenceFrequency.Weekly)
			{
				r.FrequencyType = FrequencyType.Weekly;
				SetRecurrencePatternWithDayOfWeek(c, ref r);
			}
			else
			{
				if (c.RecurrenceFrequency != RecurrenceFrequency.Yearly)
				{
					return null;
				}
				r.FrequencyType = FrequencyType.Yearly;
				// A Zero week gives a fixed date, for example MonthOfYear 3 and DayOfMonth 15 for
				// every March 15. Otherwise the month is combined with week and day flags, such as
				// the last Friday of March.
				if (c.WeekOfMonth == WeekOfMonth.Zero)
				{
					r.MonthOfYear = c.MonthOfYear;
					r.DayOfMonth = c.DayOfMonth;
				}
				else
				{
					SetRecurrencePatternWithDayOfWeek(c, ref r);
					r.MonthOfYear = c.MonthOfYear;
					switch (c.WeekOfMonth)
					{
					case WeekOfMonth.First:
						r.WeekOfMonth = MailWeekOfMonth.First;
						break;
					case WeekOfMonth.Second:
						r.WeekOfMonth = MailWeekOfMonth.Second;
						break;
					case WeekOfMonth.Third:
						r.WeekOfMonth = MailWeekOfMonth.Third;
						break;
					case WeekOfMonth.Fourth:
						r.WeekOfMonth = MailWeekOfMonth.Fourth;
						break;
					case WeekOfMonth.Last:
						r.WeekOfMonth = MailWeekOfMonth.Last;
						break;
					}
				}
			}
			return r;
		}

		/// <summary>
		/// Clears DayOfMonth so the rule is weekday based, then copies each weekday bit from the
		/// server flag enum to the separate mail flag enum. Bits are OR-ed in, so any bits already
		/// set on r are kept.
		/// </summary>
		private void SetRecurrencePatternWithDayOfWeek(Recurrence c, ref RecurrencePattern r)
		{
			r.DayOfMonth = 0;
			if ((c.DayOfWeek & RecurrenceDayOfWeek.Monday) == RecurrenceDayOfWeek.Monday)
			{
				r.DayOfWeek |= DayOfWeek.Monday;
			}
			if ((c.DayOfWeek & RecurrenceDayOfWeek.Tuesday) == RecurrenceDayOfWeek.Tuesday)
			{
				r.DayOfWeek |= DayOfWeek.Tuesday;
			}
			if ((c.DayOfWeek & RecurrenceDayOfWeek.Wednesday) == RecurrenceDayOfWeek.Wednesday)
			{
				r.DayOfWeek |= DayOfWeek.Wednesday;
			}
			if ((c.DayOfWeek & RecurrenceDayOfWeek.Thursday) == RecurrenceDayOfWeek.Thursday)
			{
				r.DayOfWeek |= DayOfWeek.Thursday;
			}
			if ((c.DayOfWeek & RecurrenceDayOfWeek.Friday) == RecurrenceDayOfWeek.Friday)
			{
				r.DayOfWeek |= DayOfWeek.Friday;
			}
			if ((c.DayOfWeek & RecurrenceDayOfWeek.Saturday) == RecurrenceDayOfWeek.Saturday)
			{
				r.DayOfWeek |= DayOfWeek.Saturday;
			}
			if ((c.DayOfWeek & RecurrenceDayOfWeek.Sunday) == RecurrenceDayOfWeek.Sunday)
			{
				r.DayOfWeek |= DayOfWeek.Sunday;
			}
		}

		/// <summary>
		/// Follows the same flow as SendInvitationEmail but uses CANCEL and the same UID. The
		/// subject gets the prefix "Canceled: " in both the event and the mail.
		/// </summary>
		public void SendCancellation(CalendarLong itemLong)
		{
			List<NameAddress> toParticipants = new List<NameAddress>();
			foreach (Participant participant in itemLong.Calendar.Participants)
			{
				toParticipants.Add(new NameAddress(participant.Name, participant.Email));
			}
			NameAddress fromAddress = null;
			if (itemLong.Calendar.OwnerId != Global.Global.LoginUserId)
			{
				foreach (EmailAddressItem emailAddressItem in UserDB.CurrentUserAddressList())
				{
					if (emailAddressItem.IsDefault)
					{
						fromAddress = new NameAddress(emailAddressItem.Name, emailAddressItem.Address);
						break;
					}
				}
			}
			string emlFileName = CalendarUtils.ConvertICSToEml(CalendarUtils.CreateEvent(CalendarMethod.CANCEL, itemLong.Calendar.UID, ZonedDateTime.BuildFromUtcDateTime(itemLong.Calendar.StartTime, TimeZoneInfo.Local), ZonedDateTime.BuildFromUtcDateTime(itemLong.Calendar.EndTime, TimeZoneInfo.Local), $"Canceled: {itemLong.Calendar.Subject}", itemLong.Calendar.Location, itemLong.BodyText, GetRecurrencePattern(itemLong.Recurrence), new NameAddress(itemLong.Calendar.OrganizerName, itemLong.Calendar.Organizer), toParticipants, fromAddress, ParticipationStatus.NeedsAction), $"Canceled: {itemLong.Calendar.Subject}", itemLong.BodyText, new NameAddress(itemLong.Calendar.OrganizerName, itemLong.Calendar.Organizer), toParticipants, fromAddress, Global.Global.OutgoingEmailPath);
			_server.EmailFileTransferImpl.UploadFile(emlFileName);
			File.Delete(emlFileName);
		}

		/// <summary>
		/// Builds a REPLY with the responder as the only attendee and the chosen status, and mails
		/// it from that responder to the organizer. Organizer and sender inside the ICS are empty
		/// names, and the times are reused from the incoming event.
		/// </summary>
		public void SendResponse(Event @event, ParticipationStatus participationStatus, NameAddress nameAddress)
		{
			Event evCancel = CalendarUtils.CreateEvent(CalendarMethod.REPLY, @event.UID, @event.Start, @event.End, $"Reply [{participationStatus}] [{@event.Subject}]", @event.Location, @event.Description, null, new NameAddress("", ""), new List<NameAddress> { nameAddress }, new NameAddress("", ""), participationStatus);
			string emlFileName = CalendarUtils.ConvertICSToEml(evCancel, $"Reply [{participationStatus}] [{@event.Subject}]", @event.Description, nameAddress, new List<NameAddress>
			{
				new NameAddress(@event.Organizer.Name, @event.Organizer.Email)
			}, new NameAddress(@event.Organizer.Name, @event.Organizer.Email), Global.Global.OutgoingEmailPath);
			_server.EmailFileTransferImpl.UploadFile(emlFileName);
			File.Delete(emlFileName);
		}

		/// <summary>
		/// Passes a clone to Update and carries TempLoc from the input over to the returned item.
		/// It then raises UpdateCalendar with the read, known and timestamp values taken from
		/// itemNew.
		/// </summary>
		public CalendarLong UpdateCalendarItem(CalendarLong itemLong, ItemNew itemNew)
		{
			CalendarLong updateItemLong = _server.CalendarDB.Update(itemLong.Clone());
			updateItemLong.TempLoc = itemLong.TempLoc;
			UpdateCalendarArgs e = new UpdateCalendarArgs(new NewCalendarEventArgs
			{
				Calendar = updateItemLong.Calendar,
				IsRead = itemNew.IsRead,
				IsKnown = itemNew.IsKnown,
				ItemNewTimestamp = itemNew.Timestamp
			}, updateItemLong, itemNew);
			ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(Operations.UpdateCalendar, this, e);
			return updateItemLong;
		}

		/// <summary>
		/// Saves a clone, discards the result and raises no event, so listeners are not notified.
		/// </summary>
		public void UpdateCalendarLong(CalendarLong itemLong)
		{
			CalendarLong updateItemLong = itemLong.Clone();
			_server.CalendarDB.Update(updateItemLong);
		}

		public string DownloadCalendarItem(Guid binaryItemId)
		{
			return _server.BinaryFileTransferImpl.DownloadFromServerToClient(binaryItemId);
		}

		/// <summary>
		/// For each item, deletes it, sends a cancellation only for the Invitation type, then
		/// raises RemoveCalendar. If a cancellation throws, that item is already deleted, its event
		/// is not raised, and the items after it are not processed.
		/// </summary>
		public void RemoveCalendarItem(IList<CalendarLong> calendarLongs)
		{
			foreach (CalendarLong calendarLong in calendarLongs)
			{
				_server.CalendarDB.Delete(calendarLong.Calendar.Id);
				if (calendarLong.Calendar.CalendarType == CalendarType.Invitation)
				{
					SendCancellation(calendarLong);
				}
				NewCalendarEventArgs e = new NewCalendarEventArgs
				{
					Calendar = calendarLong.Calendar
				};
				ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(Operations.RemoveCalendar, this, e);
			}
		}

		/// <summary>
		/// Does the same as the list overload for one item, but the caller decides whether a
		/// cancellation is sent.
		/// </summary>
		public void RemoveCalendarItem(CalendarLong itemLong, bool sendCancellation)
		{
			_server.CalendarDB.Delete(itemLong.Calendar.Id);
			if (sendCancellation)
			{
				SendCancellation(itemLong);
			}
			NewCalendarEventArgs e = new NewCalendarEventArgs
			{
				Calendar = itemLong.Calendar
			};
			ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(Operations.RemoveCalendar, this, e);
		}

		/// <summary>
		/// Reads one item by id and passes false through to the database read.
		/// </summary>
		public CalendarLong Read(Guid calendarItemId)
		{
			return _server.CalendarDB.Read(calendarItemId, false);
		}
	}
}
