namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCalendarService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCalendarService : IWordPressEntityService<WordPressCalendar>
    {
    }
}
