namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCalendarHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCalendarHeaderService : IWordPressEntitySyncHeaderService<WordPressCalendarSyncHeader>
    {
    }
}
