/*
 * Contract that gets, saves or updates, and verifies a WordPressAccount, Verify answering with a
 * VerifyResult.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using PELDEBEX.ServerCluster.Module;
    using PELDEBEX.ServerCluster.Object;

    public interface IWordPressConfigService
    {
        WordPressAccount Get();

        void SaveOrUpdate(WordPressAccount account);

        VerifyResult Verify(WordPressAccount account);
    }
}
