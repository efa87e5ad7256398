namespace PELDEBEX.Client.Outlook.Manager
{
    // The agent's entity clients by entity type, as the sync module (PELDEBEX.Client.Outlook.Sync) asks for them.
    public interface IOutlookCalendarService : IOutlookEntityService<OutlookCalendar, OutlookCalendarHeader> { }

    public interface IOutlookCategoryService : IOutlookEntityService<OutlookCategory, OutlookCategoryHeader> { }

    public interface IOutlookContactService : IOutlookEntityService<OutlookContact, OutlookContactHeader> { }

    public interface IOutlookEmailService : IOutlookEntityService<OutlookEmail, OutlookEmailHeader> { }

    public interface IOutlookTaskService : IOutlookEntityService<OutlookTask, OutlookTaskHeader> { }
}
