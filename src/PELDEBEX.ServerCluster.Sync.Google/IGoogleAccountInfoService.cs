/*
 * Declares async operations that each take a Google refresh token and either test it or load all
 * calendar or email folders.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Module;
namespace PELDEBEX.ServerCluster.Sync.Google
{
    public interface IGoogleAccountInfoService
    {
        Task<TestResult> Test(string refreshToken);

        Task<IList<GoogleCalendarFolder>> LoadAllCalendarFolders(string refreshToken);

        Task<IList<GoogleEmailFolder>> LoadAllEmailFolders(string refreshToken);
    }
}
