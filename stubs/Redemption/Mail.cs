// Stand-in for Redemption (a COM library over Outlook's MAPI message store; Outlook is not on this
// machine). This file: messages, contacts, appointments with their recurrence, tasks, recipients and
// attachments. An opened item is a copy; Save writes it back to its folder. Only the members that the
// project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PELDEBEX.Client.Outlook;

namespace Redemption
{
    public class RDOMail
    {
        internal RDOSession OwnerSession;
        internal string StoreId;
        internal string FolderId;
        internal ItemData Item;
        internal string MsgFile;

        internal static RDOMail Create(RDOSession session, string storeId, string folderId, ItemData item, string messageClass = null)
        {
            if (messageClass != null)
            {
                item.Props["MessageClass"] = messageClass;
            }
            var kind = item.Props.TryGetValue("MessageClass", out var value) ? value as string ?? "" : "";
            var mail = kind.StartsWith("IPM.Contact") ? new RDOContactItem()
                : kind.StartsWith("IPM.Appointment") ? new RDOAppointmentItem()
                : kind.StartsWith("IPM.Task") ? new RDOTaskItem()
                : new RDOMail();
            mail.OwnerSession = session;
            mail.StoreId = storeId;
            mail.FolderId = folderId;
            mail.Item = item;
            return mail;
        }

        internal virtual void InitNew()
        {
            CreationTime = LastModificationTime = DateTime.Now;
            Set("Importance", 1);
        }

        internal T Get<T>(string key)
        {
            if (!Item.Props.TryGetValue(key, out var value) || value == null)
            {
                return default;
            }
            return typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), Convert.ToInt32(value)) : (T)Convert.ChangeType(value, typeof(T));
        }

        /// <summary>Sets a property; null or empty text removes it, as MAPI keeps no empty text property.</summary>
        internal void Set(string key, object value)
        {
            if (value == null || value as string == "")
            {
                Item.Props.Remove(key);
            }
            else
            {
                Item.Props[key] = value is Enum ? Convert.ToInt32(value) : value;
            }
        }

        public string EntryID => Item.EntryID;

        public RDOSession Session => OwnerSession;

        public RDOStore Store => StoreId == null ? null : new RDOStore(OwnerSession, StoreId);

        public RDOFolder Parent => FolderId == null ? null : new RDOFolder2(Store, FolderId);

        public DateTime LastModificationTime { get => Get<DateTime>(nameof(LastModificationTime)); private set => Set(nameof(LastModificationTime), value); }

        public DateTime CreationTime { get => Get<DateTime>(nameof(CreationTime)); private set => Set(nameof(CreationTime), value); }

        public string Subject { get => Get<string>(nameof(Subject)); set => Set(nameof(Subject), value); }

        public string Categories { get => Get<string>(nameof(Categories)); set => Set(nameof(Categories), value); }

        public bool Sent { get => Get<bool>(nameof(Sent)); set => Set(nameof(Sent), value); }

        public int BodyFormat => Get<int>(nameof(BodyFormat));

        /// <summary>The plain text body; setting it makes the item plain text.</summary>
        public string Body
        {
            get => Get<string>(nameof(Body));
            set
            {
                Set(nameof(Body), value);
                Set(nameof(HTMLBody), null);
                Set(nameof(BodyFormat), rdoBodyFormat.olFormatPlain);
            }
        }

        /// <summary>The HTML body; setting it also sets the plain text body to its text.</summary>
        public string HTMLBody
        {
            get => Get<string>(nameof(HTMLBody));
            set
            {
                Set(nameof(HTMLBody), value);
                Set(nameof(Body), StandInFiles.TextOf(value));
                Set(nameof(BodyFormat), string.IsNullOrEmpty(value) ? rdoBodyFormat.olFormatPlain : rdoBodyFormat.olFormatHTML);
            }
        }

        public RDOFields Fields => new RDOFields(this);

        public RDORecipients Recipients => new RDORecipients(Item.Recipients);

        public RDOAttachments Attachments => new RDOAttachments(this);

        /// <summary>Stores the item in its folder (or its message file) and stamps its modification time.</summary>
        public virtual void Save()
        {
            LastModificationTime = DateTime.Now;
            lock (StandInStore.Sync)
            {
                if (MsgFile != null)
                {
                    SaveAs(MsgFile, rdoSaveAsType.olMSGUnicode);
                    return;
                }
                var profile = OwnerSession.CurrentProfile();
                var folder = Parent.Data;
                var index = folder.Items.FindIndex(i => i.EntryID == EntryID);
                if (index < 0)
                {
                    folder.Items.Add(Item.Clone());
                }
                else
                {
                    folder.Items[index] = Item.Clone();
                }
                StandInStore.Save(profile);
            }
        }

        /// <summary>Deletes the item for good (or its message file).</summary>
        public virtual void Delete(object flags = null)
        {
            // The flags argument is ignored, so the item is always removed outright; Redemption
            // honours its delete flags, where one of them moves the item to Deleted Items instead.
            lock (StandInStore.Sync)
            {
                if (MsgFile != null)
                {
                    File.Delete(MsgFile);
                    return;
                }
                var profile = OwnerSession.CurrentProfile();
                Parent.Data.Items.RemoveAll(i => i.EntryID == EntryID);
                StandInStore.Save(profile);
            }
        }

        public void SaveAs(string path, object type) => StandInFiles.Write(this, path, (int)(rdoSaveAsType)type);

        public void Import(string path, object type) => StandInFiles.Read(this, path, (int)(rdoSaveAsType)type);

        /// <summary>Outlook would open the item in its window; the stand-in host has no window to open.</summary>
        public void Display(object modal = null, object parent = null)
        {
        }
    }

    /// <summary>Properties by name: MAPI tags, DASL names and the item's own property names.</summary>
    public class RDOFields
    {
        private readonly RDOMail _mail;

        internal RDOFields(RDOMail mail)
        {
            _mail = mail;
        }

        public object this[string name]
        {
            get => SqlQuery.Value(_mail.Item, _mail.StoreId, _mail.FolderId, name);
            set => _mail.Set(SqlQuery.Canonical(name), value);
        }
    }

    public class RDOContactItem : RDOMail
    {
        public string FirstName { get => Get<string>(nameof(FirstName)); set => Set(nameof(FirstName), value); }
        public string LastName { get => Get<string>(nameof(LastName)); set => Set(nameof(LastName), value); }
        public string MiddleName { get => Get<string>(nameof(MiddleName)); set => Set(nameof(MiddleName), value); }
        public string Suffix { get => Get<string>(nameof(Suffix)); set => Set(nameof(Suffix), value); }
        public string NickName { get => Get<string>(nameof(NickName)); set => Set(nameof(NickName), value); }
        public string Title { get => Get<string>(nameof(Title)); set => Set(nameof(Title), value); }
        public string JobTitle { get => Get<string>(nameof(JobTitle)); set => Set(nameof(JobTitle), value); }
        public string Profession { get => Get<string>(nameof(Profession)); set => Set(nameof(Profession), value); }
        public string Spouse { get => Get<string>(nameof(Spouse)); set => Set(nameof(Spouse), value); }
        public string CompanyName { get => Get<string>(nameof(CompanyName)); set => Set(nameof(CompanyName), value); }
        public string Department { get => Get<string>(nameof(Department)); set => Set(nameof(Department), value); }
        public string ManagerName { get => Get<string>(nameof(ManagerName)); set => Set(nameof(ManagerName), value); }
        public string OfficeLocation { get => Get<string>(nameof(OfficeLocation)); set => Set(nameof(OfficeLocation), value); }
        public string AssistantName { get => Get<string>(nameof(AssistantName)); set => Set(nameof(AssistantName), value); }
        public string WebPage { get => Get<string>(nameof(WebPage)); set => Set(nameof(WebPage), value); }
        public DateTime Birthday { get => Get<DateTime>(nameof(Birthday)); set => Set(nameof(Birthday), value); }
        public DateTime Anniversary { get => Get<DateTime>(nameof(Anniversary)); set => Set(nameof(Anniversary), value); }

        public string Email1Address { get => Get<string>(nameof(Email1Address)); set => SetEmail(1, value); }
        public string Email2Address { get => Get<string>(nameof(Email2Address)); set => SetEmail(2, value); }
        public string Email3Address { get => Get<string>(nameof(Email3Address)); set => SetEmail(3, value); }
        public string Email1AddressType => Get<string>(nameof(Email1AddressType));
        public string Email2AddressType => Get<string>(nameof(Email2AddressType));
        public string Email3AddressType => Get<string>(nameof(Email3AddressType));
        public string Email1EntryID => Get<string>(nameof(Email1EntryID));
        public string Email2EntryID => Get<string>(nameof(Email2EntryID));
        public string Email3EntryID => Get<string>(nameof(Email3EntryID));

        /// <summary>An address typed in by hand is an internet (SMTP) address.</summary>
        private void SetEmail(int index, string address)
        {
            Set($"Email{index}Address", address);
            Set($"Email{index}AddressType", string.IsNullOrEmpty(address) ? null : "SMTP");
        }

        public string AssistantTelephoneNumber { get => Get<string>(nameof(AssistantTelephoneNumber)); set => Set(nameof(AssistantTelephoneNumber), value); }
        public string BusinessTelephoneNumber { get => Get<string>(nameof(BusinessTelephoneNumber)); set => Set(nameof(BusinessTelephoneNumber), value); }
        public string Business2TelephoneNumber { get => Get<string>(nameof(Business2TelephoneNumber)); set => Set(nameof(Business2TelephoneNumber), value); }
        public string BusinessFaxNumber { get => Get<string>(nameof(BusinessFaxNumber)); set => Set(nameof(BusinessFaxNumber), value); }
        public string CallbackTelephoneNumber { get => Get<string>(nameof(CallbackTelephoneNumber)); set => Set(nameof(CallbackTelephoneNumber), value); }
        public string CarTelephoneNumber { get => Get<string>(nameof(CarTelephoneNumber)); set => Set(nameof(CarTelephoneNumber), value); }
        public string HomeTelephoneNumber { get => Get<string>(nameof(HomeTelephoneNumber)); set => Set(nameof(HomeTelephoneNumber), value); }
        public string Home2TelephoneNumber { get => Get<string>(nameof(Home2TelephoneNumber)); set => Set(nameof(Home2TelephoneNumber), value); }
        public string HomeFaxNumber { get => Get<string>(nameof(HomeFaxNumber)); set => Set(nameof(HomeFaxNumber), value); }
        public string ISDNNumber { get => Get<string>(nameof(ISDNNumber)); set => Set(nameof(ISDNNumber), value); }
        public string MobileTelephoneNumber { get => Get<string>(nameof(MobileTelephoneNumber)); set => Set(nameof(MobileTelephoneNumber), value); }
        public string OtherTelephoneNumber { get => Get<string>(nameof(OtherTelephoneNumber)); set => Set(nameof(OtherTelephoneNumber), value); }
        public string OtherFaxNumber { get => Get<string>(nameof(OtherFaxNumber)); set => Set(nameof(OtherFaxNumber), value); }
        public string PagerNumber { get => Get<string>(nameof(PagerNumber)); set => Set(nameof(PagerNumber), value); }
        public string PrimaryTelephoneNumber { get => Get<string>(nameof(PrimaryTelephoneNumber)); set => Set(nameof(PrimaryTelephoneNumber), value); }
        public string RadioTelephoneNumber { get => Get<string>(nameof(RadioTelephoneNumber)); set => Set(nameof(RadioTelephoneNumber), value); }
        public string TelexNumber { get => Get<string>(nameof(TelexNumber)); set => Set(nameof(TelexNumber), value); }
        public string TTYTDDTelephoneNumber { get => Get<string>(nameof(TTYTDDTelephoneNumber)); set => Set(nameof(TTYTDDTelephoneNumber), value); }

        public string HomeAddressStreet { get => Get<string>(nameof(HomeAddressStreet)); set => Set(nameof(HomeAddressStreet), value); }
        public string HomeAddressCity { get => Get<string>(nameof(HomeAddressCity)); set => Set(nameof(HomeAddressCity), value); }
        public string HomeAddressState { get => Get<string>(nameof(HomeAddressState)); set => Set(nameof(HomeAddressState), value); }
        public string HomeAddressPostalCode { get => Get<string>(nameof(HomeAddressPostalCode)); set => Set(nameof(HomeAddressPostalCode), value); }
        public string HomeAddressCountry { get => Get<string>(nameof(HomeAddressCountry)); set => Set(nameof(HomeAddressCountry), value); }
        public string HomeAddressPostOfficeBox { get => Get<string>(nameof(HomeAddressPostOfficeBox)); set => Set(nameof(HomeAddressPostOfficeBox), value); }
        public string BusinessAddressStreet { get => Get<string>(nameof(BusinessAddressStreet)); set => Set(nameof(BusinessAddressStreet), value); }
        public string BusinessAddressCity { get => Get<string>(nameof(BusinessAddressCity)); set => Set(nameof(BusinessAddressCity), value); }
        public string BusinessAddressState { get => Get<string>(nameof(BusinessAddressState)); set => Set(nameof(BusinessAddressState), value); }
        public string BusinessAddressPostalCode { get => Get<string>(nameof(BusinessAddressPostalCode)); set => Set(nameof(BusinessAddressPostalCode), value); }
        public string BusinessAddressCountry { get => Get<string>(nameof(BusinessAddressCountry)); set => Set(nameof(BusinessAddressCountry), value); }
        public string BusinessAddressPostOfficeBox { get => Get<string>(nameof(BusinessAddressPostOfficeBox)); set => Set(nameof(BusinessAddressPostOfficeBox), value); }
        public string OtherAddressStreet { get => Get<string>(nameof(OtherAddressStreet)); set => Set(nameof(OtherAddressStreet), value); }
        public string OtherAddressCity { get => Get<string>(nameof(OtherAddressCity)); set => Set(nameof(OtherAddressCity), value); }
        public string OtherAddressState { get => Get<string>(nameof(OtherAddressState)); set => Set(nameof(OtherAddressState), value); }
        public string OtherAddressPostalCode { get => Get<string>(nameof(OtherAddressPostalCode)); set => Set(nameof(OtherAddressPostalCode), value); }
        public string OtherAddressCountry { get => Get<string>(nameof(OtherAddressCountry)); set => Set(nameof(OtherAddressCountry), value); }
        public string OtherAddressPostOfficeBox { get => Get<string>(nameof(OtherAddressPostOfficeBox)); set => Set(nameof(OtherAddressPostOfficeBox), value); }
        public string MailingAddressStreet { get => Get<string>(nameof(MailingAddressStreet)); set => Set(nameof(MailingAddressStreet), value); }
        public string MailingAddressCity { get => Get<string>(nameof(MailingAddressCity)); set => Set(nameof(MailingAddressCity), value); }
        public string MailingAddressState { get => Get<string>(nameof(MailingAddressState)); set => Set(nameof(MailingAddressState), value); }
        public string MailingAddressPostalCode { get => Get<string>(nameof(MailingAddressPostalCode)); set => Set(nameof(MailingAddressPostalCode), value); }
        public string MailingAddressCountry { get => Get<string>(nameof(MailingAddressCountry)); set => Set(nameof(MailingAddressCountry), value); }
        public string MailingAddressPostOfficeBox { get => Get<string>(nameof(MailingAddressPostOfficeBox)); set => Set(nameof(MailingAddressPostOfficeBox), value); }

        /// <summary>The whole address as text; setting it puts the text in the street and empties the other parts.</summary>
        public string HomeAddress { get => Address("Home"); set => SetAddress("Home", value); }
        public string BusinessAddress { get => Address("Business"); set => SetAddress("Business", value); }
        public string OtherAddress { get => Address("Other"); set => SetAddress("Other", value); }
        public string MailingAddress { get => Address("Mailing"); set => SetAddress("Mailing", value); }

        private static readonly string[] AddressParts = { "Street", "PostOfficeBox", "City", "State", "PostalCode", "Country" };

        private string Address(string kind) =>
            string.Join("\r\n", AddressParts.Select(part => Get<string>(kind + "Address" + part)).Where(text => !string.IsNullOrEmpty(text)));

        private void SetAddress(string kind, string text)
        {
            foreach (var part in AddressParts)
            {
                Set(kind + "Address" + part, part == "Street" && !string.IsNullOrEmpty(text) ? text : null);
            }
        }

        public bool HasPicture => Item.Props.ContainsKey("ContactPicture");

        public void AddPicture(string path) => Set("ContactPicture", File.ReadAllBytes(path));

        public void RemovePicture() => Set("ContactPicture", null);
    }

    /// <summary>
    /// The members of an appointment (the interop's interface name). RDOAppointmentItem is the item;
    /// an occurrence of a recurring series is one too, and saving or deleting it records an exception
    /// on its series.
    /// </summary>
    public class IRDOAppointmentItem : RDOMail
    {
        internal IRDOAppointmentItem Master;
        internal DateTime OriginalDate;

        internal override void InitNew()
        {
            base.InitNew();
            Set(nameof(GlobalAppointmentID), StandInStore.NewId());
            var start = DateTime.UtcNow.Date.AddHours(DateTime.UtcNow.Hour + 1);
            StartUTC = start;
            EndUTC = start.AddMinutes(30);
            AllDayEvent = false;
            BusyStatus = OutlookBusyStatus.olBusy;
            MeetingStatus = OutlookMeetingStatus.olNonMeeting;
            Set(nameof(Organizer), OwnerSession.CurrentProfile().Name);
        }

        public string GlobalAppointmentID => Get<string>(nameof(GlobalAppointmentID));
        public string Location { get => Get<string>(nameof(Location)); set => Set(nameof(Location), value); }
        public string Organizer => Get<string>(nameof(Organizer));
        public string SenderEmailAddress => Get<string>(nameof(SenderEmailAddress));
        public bool AllDayEvent { get => Get<bool>(nameof(AllDayEvent)); set => Set(nameof(AllDayEvent), value); }
        public bool ReminderSet { get => Get<bool>(nameof(ReminderSet)); set => Set(nameof(ReminderSet), value); }
        public int ReminderMinutesBeforeStart { get => Get<int>(nameof(ReminderMinutesBeforeStart)); set => Set(nameof(ReminderMinutesBeforeStart), value); }
        public OutlookBusyStatus BusyStatus { get => Get<OutlookBusyStatus>(nameof(BusyStatus)); set => Set(nameof(BusyStatus), value); }
        public OutlookMeetingStatus MeetingStatus { get => Get<OutlookMeetingStatus>(nameof(MeetingStatus)); set => Set(nameof(MeetingStatus), value); }

        public DateTime StartUTC { get => DateTime.SpecifyKind(Get<DateTime>(nameof(StartUTC)), DateTimeKind.Utc); set => Set(nameof(StartUTC), ToUtc(value)); }
        public DateTime EndUTC { get => DateTime.SpecifyKind(Get<DateTime>(nameof(EndUTC)), DateTimeKind.Utc); set => Set(nameof(EndUTC), ToUtc(value)); }

        /// <summary>Local time of this machine.</summary>
        public DateTime Start { get => StartUTC.ToLocalTime(); set => StartUTC = value.ToUniversalTime(); }
        public DateTime End { get => EndUTC.ToLocalTime(); set => EndUTC = value.ToUniversalTime(); }

        public RDOTimeZone StartTimeZone { get => OwnerSession.TimeZones[Get<string>(nameof(StartTimeZone))]; set => Set(nameof(StartTimeZone), value?.ID); }
        public RDOTimeZone EndTimeZone { get => OwnerSession.TimeZones[Get<string>(nameof(EndTimeZone))]; set => Set(nameof(EndTimeZone), value?.ID); }

        public bool IsRecurring => Item.Recurrence != null;

        /// <summary>The series' pattern; asking for it makes the item recurring (daily from its start).</summary>
        public RDORecurrencePattern GetRecurrencePattern()
        {
            if (Item.Recurrence != null)
            {
                return new RDORecurrencePattern(this);
            }
            Item.Recurrence = new RecurrenceData();
            return new RDORecurrencePattern(this)
            {
                RecurrenceType = OutlookRecurrenceType.olRecursDaily,
                Interval = 1,
                PatternStartDate = Start.Date,
                NoEndDate = true,
                PatternEndKind = OutlookRecurrenceEndKind.rekNoEndDate,
            };
        }

        public void ClearRecurrencePattern()
        {
            Item.Recurrence = null;
        }

        public override void Save()
        {
            if (Master == null)
            {
                base.Save();
                return;
            }
            // Saving or deleting an occurrence only records the exception in the series item's
            // in-memory recurrence data; nothing reaches the store until the series item itself is
            // saved. Redemption writes the exception into the series message in the store at once.
            RecordException(false);
            Master.Item.Recurrence.Exceptions.Last().Item = Item.Clone();
        }

        public override void Delete(object flags = null)
        {
            if (Master == null)
            {
                base.Delete(flags);
                return;
            }
            RecordException(true);
        }

        private void RecordException(bool deleted)
        {
            var exceptions = Master.Item.Recurrence.Exceptions;
            exceptions.RemoveAll(e => e.OriginalDate == OriginalDate);
            exceptions.Add(new ExceptionData { OriginalDate = OriginalDate, Deleted = deleted });
        }

        private static DateTime ToUtc(DateTime value) => value.Kind == DateTimeKind.Local ? value.ToUniversalTime() : DateTime.SpecifyKind(value, DateTimeKind.Utc);
    }

    public class RDOAppointmentItem : IRDOAppointmentItem
    {
    }

    public class RDOTaskItem : RDOMail
    {
        public OutlookTaskStatus Status { get => Get<OutlookTaskStatus>(nameof(Status)); set => Set(nameof(Status), value); }
        public DateTime StartDate { get => Get<DateTime>(nameof(StartDate)); set => Set(nameof(StartDate), value); }
        public DateTime DueDate { get => Get<DateTime>(nameof(DueDate)); set => Set(nameof(DueDate), value); }
        public int PercentComplete { get => Get<int>(nameof(PercentComplete)); set => Set(nameof(PercentComplete), value); }
    }

    /// <summary>The recurrence of an appointment; changes are saved with the appointment.</summary>
    public class RDORecurrencePattern
    {
        private readonly IRDOAppointmentItem _item;

        internal RDORecurrencePattern(IRDOAppointmentItem item)
        {
            _item = item;
        }

        private T Get<T>(string key)
        {
            var props = _item.Item.Recurrence.Props;
            return !props.TryGetValue(key, out var value) || value == null ? default
                : typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), Convert.ToInt32(value)) : (T)Convert.ChangeType(value, typeof(T));
        }

        private void Set(string key, object value) => _item.Item.Recurrence.Props[key] = value is Enum ? Convert.ToInt32(value) : value;

        /// <summary>Minutes from start to end of each occurrence.</summary>
        public int Duration => (int)(_item.EndUTC - _item.StartUTC).TotalMinutes;

        public OutlookRecurrenceType RecurrenceType { get => Get<OutlookRecurrenceType>(nameof(RecurrenceType)); set => Set(nameof(RecurrenceType), value); }
        public OutlookRecurrenceEndKind PatternEndKind { get => Get<OutlookRecurrenceEndKind>(nameof(PatternEndKind)); set => Set(nameof(PatternEndKind), value); }
        public int DayOfMonth { get => Get<int>(nameof(DayOfMonth)); set => Set(nameof(DayOfMonth), value); }
        public int DayOfWeekMask { get => Get<int>(nameof(DayOfWeekMask)); set => Set(nameof(DayOfWeekMask), value); }
        public int Instance { get => Get<int>(nameof(Instance)); set => Set(nameof(Instance), value); }
        public int Interval { get => Get<int>(nameof(Interval)); set => Set(nameof(Interval), value); }
        public int MonthOfYear { get => Get<int>(nameof(MonthOfYear)); set => Set(nameof(MonthOfYear), value); }
        public int Occurrences { get => Get<int>(nameof(Occurrences)); set => Set(nameof(Occurrences), value); }
        public bool NoEndDate { get => Get<bool>(nameof(NoEndDate)); set => Set(nameof(NoEndDate), value); }
        public DateTime PatternStartDate { get => Get<DateTime>(nameof(PatternStartDate)); set => Set(nameof(PatternStartDate), value); }
        public DateTime PatternEndDate { get => Get<DateTime>(nameof(PatternEndDate)); set => Set(nameof(PatternEndDate), value); }

        public RDOExceptions Exceptions => new RDOExceptions(_item);

        /// <summary>
        /// The index-th occurrence (from 1), or null past the end of the series. Days step by the
        /// interval; weeks take the days of DayOfWeekMask (Sunday = 1, Monday = 2, ... Saturday = 64);
        /// months and years step from the first date.
        /// </summary>
        public object GetOccurence(int index)
        {
            // Only an occurrence number is accepted here, while Redemption's GetOccurence also
            // takes a date.
            var first = PatternStartDate.Date + _item.Start.TimeOfDay;
            var interval = Math.Max(1, Interval);
            DateTime? start = null;
            switch (RecurrenceType)
            {
                case OutlookRecurrenceType.olRecursDaily:
                    start = first.AddDays((index - 1) * interval);
                    break;
                case OutlookRecurrenceType.olRecursWeekly:
                    var mask = DayOfWeekMask == 0 ? 1 << (int)first.DayOfWeek : DayOfWeekMask;
                    for (int day = 0, found = 0; index > 0 && day < 7 * interval * (index + 1); day++)
                    {
                        var date = first.AddDays(day);
                        if ((day / 7) % interval == 0 && (mask & (1 << (int)date.DayOfWeek)) != 0 && ++found == index)
                        {
                            start = date;
                            break;
                        }
                    }
                    break;
                // Monthly patterns, including the nth-weekday kind, step whole months from the
                // first date and ignore DayOfMonth and Instance. Redemption places each occurrence
                // by those pattern fields.
                case OutlookRecurrenceType.olRecursMonthly:
                case OutlookRecurrenceType.olRecursMonthNth:
                    start = first.AddMonths((index - 1) * interval);
                    break;
                // Every other type steps one year at a time and ignores Interval, DayOfMonth,
                // MonthOfYear and Instance, which Redemption uses to place yearly occurrences.
                default:
                    start = first.AddYears(index - 1);
                    break;
            }
            if (start == null || index < 1
                || (PatternEndKind == OutlookRecurrenceEndKind.rekEndAfterOccurrences && index > Occurrences)
                || (PatternEndKind == OutlookRecurrenceEndKind.rekEndByDate && start.Value.Date > PatternEndDate.Date))
            {
                return null;
            }
            var saved = _item.Item.Recurrence.Exceptions.FirstOrDefault(e => e.OriginalDate == start.Value && !e.Deleted);
            var data = saved?.Item?.Clone() ?? new ItemData { EntryID = _item.EntryID, Props = new Dictionary<string, object>(_item.Item.Props), Recipients = _item.Item.Recipients.ToList() };
            var occurrence = (IRDOAppointmentItem)RDOMail.Create(_item.OwnerSession, _item.StoreId, _item.FolderId, data);
            occurrence.Master = _item;
            occurrence.OriginalDate = start.Value;
            if (saved == null)
            {
                occurrence.Start = start.Value;
                occurrence.EndUTC = occurrence.StartUTC.AddMinutes(Duration);
            }
            return occurrence;
        }
    }

    public class RDOExceptions : IEnumerable
    {
        private readonly IRDOAppointmentItem _item;

        internal RDOExceptions(IRDOAppointmentItem item)
        {
            _item = item;
        }

        public void Clear() => _item.Item.Recurrence.Exceptions.Clear();

        public IEnumerator GetEnumerator() => _item.Item.Recurrence.Exceptions.Select(e => new RDOException(_item, e)).ToList().GetEnumerator();
    }

    public class RDOException
    {
        private readonly IRDOAppointmentItem _item;
        private readonly ExceptionData _data;

        internal RDOException(IRDOAppointmentItem item, ExceptionData data)
        {
            _item = item;
            _data = data;
        }

        public bool Deleted => _data.Deleted;

        public DateTime OriginalDate => _data.OriginalDate;

        /// <summary>The changed occurrence; null for a deleted one.</summary>
        public object Item
        {
            get
            {
                if (_data.Item == null)
                {
                    return null;
                }
                var occurrence = (IRDOAppointmentItem)RDOMail.Create(_item.OwnerSession, _item.StoreId, _item.FolderId, _data.Item.Clone());
                occurrence.Master = _item;
                occurrence.OriginalDate = _data.OriginalDate;
                return occurrence;
            }
        }
    }

    public class RDORecipients : IEnumerable
    {
        private readonly List<Dictionary<string, object>> _recipients;

        internal RDORecipients(List<Dictionary<string, object>> recipients)
        {
            _recipients = recipients;
        }

        public void Clear() => _recipients.Clear();

        /// <summary>
        /// The address is set to the name itself, so ResolveAll later succeeds only when that text
        /// holds an @. Redemption instead looks names up in the address books.
        /// </summary>
        public RDORecipient Add(string name)
        {
            var data = new Dictionary<string, object> { ["Name"] = name, ["Address"] = name, ["Type"] = 1, ["MeetingResponseStatus"] = (int)rdoResponseStatus.olResponseNone };
            _recipients.Add(data);
            return new RDORecipient(data);
        }

        /// <summary>An internet address resolves to itself; true when every recipient is resolved.</summary>
        public bool ResolveAll(object showDialog = null, object parentWindow = null) =>
            _recipients.All(r => (r["Address"] as string ?? "").Contains("@"));

        public IEnumerator GetEnumerator() => _recipients.Select(r => new RDORecipient(r)).ToList().GetEnumerator();
    }

    public class RDORecipient
    {
        private readonly Dictionary<string, object> _data;

        internal RDORecipient(Dictionary<string, object> data)
        {
            _data = data;
        }

        public string Address => _data["Address"] as string;

        public string Name => _data["Name"] as string;

        public int Type { get => Convert.ToInt32(_data["Type"]); set => _data["Type"] = value; }

        public int MeetingResponseStatus => Convert.ToInt32(_data["MeetingResponseStatus"]);
    }

    /// <summary>The stand-in keeps one attachment: a contact's picture.</summary>
    public class RDOAttachments
    {
        private readonly RDOMail _mail;

        internal RDOAttachments(RDOMail mail)
        {
            _mail = mail;
        }

        public RDOAttachment GetFirst() =>
            _mail.Item.Props.TryGetValue("ContactPicture", out var picture) ? new RDOAttachment { AsArray = picture } : null;
    }

    public class RDOAttachment
    {
        public object AsArray { get; internal set; }
    }
}
