using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.Utils.WebApi;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// Issues and checks the agent's tokens for an account name.
    /// </summary>
    public interface IStringTokenManager
    {
        Task<string> GenerateToken(string account);

        bool CheckToken(string account, string token);
    }

    /// <summary>
    /// Checks the posted login fields and gives the account name, or null when refused.
    /// </summary>
    public interface IDictionaryLoginValidator : ILoginValidator<IDictionary<string, string>, string>
    {
    }

    /// <summary>
    /// The settings of the agent as the tray window edits and saves them.
    /// </summary>
    public interface IConfigubleQuickBooksDesktopWebConfig : IQuickBooksDesktopWebConfig
    {
    }
}
