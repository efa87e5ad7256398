/*
 * Reads and writes Microsoft 365 calendar events through the calendar API service, using the
 * account token's Id for every call. Get loads an event and its occurrences, which are returned as
 * its exceptions. Save and Update first write the series event. They then match each exception to
 * an occurrence of the written series by original start time and delete or update that occurrence.
 * GetEntityHeader builds the Id, timestamp and removal flag that sync uses to track changes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Graph.Models;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365;

public class Microsoft365CalendarSyncExternalEntityService : DefaultSyncExternalEntityService<string, Microsoft365EventHeader, Microsoft365Event>, IMicrosoft365CalendarSyncExternalEntityService {
    private readonly IMicrosoft365CalendarApiService myCalendarApiService;

    public Microsoft365CalendarSyncExternalEntityService(PELDEBEX.Utils.Common.IDateTime dateTime, IMicrosoft365CalendarApiService calendarApiService) : base(dateTime) {
        myCalendarApiService = calendarApiService;
    }

    public override async Task<Microsoft365Event> Get(AccountBase account, string id) {
        var msAccount = (Microsoft365Account)account;
        var accountId = msAccount.Token.Id;
        var findResult = await myCalendarApiService.Get(accountId, id);
        
        // Recurring events whose range time zone does not convert to a Windows zone name take the
        // account's configured default time zone instead. Events with no Recurrence or Range skip
        // this step.
        if (findResult.Recurrence?.Range != null && string.IsNullOrWhiteSpace(findResult.Recurrence.Range.RecurrenceTimeZone.ToWindowsTimeZone()))
        {
            findResult.Recurrence.Range.RecurrenceTimeZone = msAccount.Config.CalendarSyncConfig.DefaultTimeZone;
        }
        
        // The loaded occurrences travel with the event as its Exceptions.
        var exceptions = await myCalendarApiService.LoadAllOccurrences(accountId, findResult, 1000);
        return new Microsoft365Event() {
            Event = findResult,
            Exceptions = exceptions
        };
    }

    public override async Task<Microsoft365Event> Save(AccountBase account, Microsoft365Event entity) {
        
        var msAccount = (Microsoft365Account)account;
        var accountId = msAccount.Token.Id;
        // New events go into the folder flagged IsDefault; First throws InvalidOperationException
        // if no folder has that flag.
        var folderId = msAccount.Config.CalendarSyncFolders.First(m => m.IsDefault).Id;
        var saveResult = await myCalendarApiService.Save(accountId, folderId, entity.Event);
        
        // Exceptions can only be applied after the series exists, because each one is looked up
        // under the saved event's Id, its recurrence time zone and the exception's OriginalStart.
        // A null OriginalStart or Range throws here.
        foreach (var ex in entity.Exceptions)
        {
            var exception = await myCalendarApiService.GetOccurrence(accountId, saveResult.Id, saveResult.Recurrence.Range.RecurrenceTimeZone.ToWindowsTimeZone(), ex.OriginalStart.Value.DateTime);
            // An exception with no matching occurrence is skipped without error.
            if(exception == null)
                continue;

            if (ex.IsCancelled.GetValueOrDefault()) {
                await myCalendarApiService.Delete(accountId, exception.Id);
            }
            else {
                // Taking the occurrence's Id makes Update change that single occurrence rather
                // than the whole series.
                ex.Id = exception.Id;
                await myCalendarApiService.Update(accountId, ex);
            }
        }

        // The returned entity holds only the saved series event, not the applied exceptions.
        return new Microsoft365Event() {
            Event = saveResult
        };
    }

    public override async Task<Microsoft365Event> Update(AccountBase account, Microsoft365Event entity) {
        var msAccount = (Microsoft365Account)account;
        var accountId = msAccount.Token.Id;

        Event updateResult;
        // The replacement is saved in the same calendar before the old event is deleted, so a
        // failed save leaves the original in place. The exceptions below then attach to the new
        // event's Id.
        if (entity.CreateNewEvent) {
            updateResult = await myCalendarApiService.Save(accountId, entity.Event.Calendar.Id, entity.Event.CreateNew());
            await myCalendarApiService.Delete(accountId, entity.Event.Id);
        }
        else {
            updateResult = await myCalendarApiService.Update(accountId, entity.Event);
        }

        foreach (var ex in entity.Exceptions)
        {
            var exception = await myCalendarApiService.GetOccurrence(accountId, updateResult.Id, updateResult.Recurrence.Range.RecurrenceTimeZone.ToWindowsTimeZone(), ex.OriginalStart.Value.DateTime);
            if(exception == null)
                continue;

            if (ex.IsCancelled.GetValueOrDefault()) {
                await myCalendarApiService.Delete(accountId, exception.Id);
            }
            else {
                ex.Id = exception.Id;
                await myCalendarApiService.Update(accountId, ex);
            }
        }

        return new Microsoft365Event() {
            Event = updateResult
        };
    }

    public override Task Delete(AccountBase account, string id) {
        var accountId = ((Microsoft365Account)account).Token.Id;
        return myCalendarApiService.Delete(accountId, id);
    }

    public override string GetId(Microsoft365Event entity) {
        return entity.Event.Id;
    }

    public override Microsoft365EventHeader GetEntityHeader(AccountBase account, Microsoft365Event entity, bool isDeleteOperation) {
        // When Graph gives no LastModifiedDateTime, the timestamp falls back to the current UTC
        // time, so the header looks freshly changed.
        var result = new Microsoft365EventHeader() {
            Id = entity.Event.Id,
            Timestamp = entity.Event.LastModifiedDateTime?.UtcDateTime ?? DateTime.UtcNow,
            IsRemoved = isDeleteOperation,
            UId = entity.Event.ICalUId
        };
        return result;
    }
}
