using PELDEBEX.Client.Outlook;

namespace PELDEBEX.Utils.Redemption
{
    /// <summary>Contacts of an Outlook folder, read and written through Redemption.</summary>
    public interface IRedemptionContactService : IEntityService<OutlookContact, OutlookContactHeader>
    {
    }

    /// <summary>Calendar items of an Outlook folder, read and written through Redemption.</summary>
    public interface IRedemptionCalendarService : IEntityService<OutlookCalendar, OutlookCalendarHeader>
    {
    }

    /// <summary>Tasks of an Outlook folder, read through Redemption.</summary>
    public interface IRedemptionTaskService : IEntityService<OutlookTask, OutlookTaskHeader>
    {
    }
}

namespace PELDEBEX.Utils.Redemption.Category
{
    /// <summary>The profile's master category list, read and written through Redemption.</summary>
    public interface IRedemptionCategoryService : IEntityService<OutlookCategory, OutlookCategoryHeader>
    {
    }
}
