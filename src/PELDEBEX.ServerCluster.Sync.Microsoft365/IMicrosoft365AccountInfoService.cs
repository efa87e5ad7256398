/*
 * Declares an asynchronous contract that reads Microsoft 365 account data. Each of its four
 * methods takes the same Microsoft365Token and returns a user, calendar folders, email folders or
 * a test result.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
 /// <summary>
 /// Callers depend only on these awaitable methods, and implementations decide how the token is
 /// used to reach the account.
 /// </summary>
 public   interface IMicrosoft365AccountInfoService
    {
        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="microsoft365Token"></param>
        /// <returns></returns>
        Task<PELDEBEX.ServerCluster.Module.Microsoft365User> GetUser(PELDEBEX.ServerCluster.Module.Microsoft365Token microsoft365Token);

        /// <summary>
        /// 加载所有日历目录
        /// </summary>
        /// <param name="microsoft365Token"></param>
        /// <returns></returns>
        Task<IList<PELDEBEX.ServerCluster.Module.Microsoft365CalendarFolder>> LoadAllCalendarFolders(PELDEBEX.ServerCluster.Module.Microsoft365Token microsoft365Token);

        /// <summary>
        /// Unlike the other members, this one returns no account data; it reports its outcome for
        /// the given token as a TestResult.
        /// </summary>
        Task<PELDEBEX.ServerCluster.Module.TestResult> Test(PELDEBEX.ServerCluster.Module.Microsoft365Token microsoft365Token);
        /// <summary>
        /// 加载所有邮件目录
        /// </summary>
        /// <param name="microsoft365Token"></param>
        /// <returns></returns>
        Task<IList<Microsoft365EmailFolder>> LoadAllEmailFolders(Module.Microsoft365Token microsoft365Token);
    }
}
