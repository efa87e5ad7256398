/*
 * Contract for reading and saving the WordPressSyncConfig; Get takes no key.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IWordPressConfigurationDao
    {
        WordPressSyncConfig Get();

        void Save(WordPressSyncConfig syncConfig);
    }
}
