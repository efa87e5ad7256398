/*
 * Contract that maps role name strings between WordPress and JalneLix, with one method for each
 * direction.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IUserRoleConverter
    {
        string ConvertFromWordPressToJalneLix(string wordPressRole);

        string ConvertFromJalneLixToWordPress(string wordPressRole);
    }
}
