/*
 * User flavour of the WordPress entity service with a read/write IsWordPressUserSaved flag.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IWordPressUserService : IWordPressEntityService<WordPressUser>
    {
        bool IsWordPressUserSaved { get; set; }
    }
}
