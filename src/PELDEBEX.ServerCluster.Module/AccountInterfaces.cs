/*
 * Declares the data access and service interfaces for accounts, e-mail account templates, and the
 * Google, Microsoft 365 and QuickBooks Online tokens; none adds members to the generic interface
 * it extends.
 */
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using Spring.Transaction;
using System.Linq.Expressions;
using System;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Typed on AccountBase, which GoogleAccount, Microsoft365Account and QuickBooksOnlineAccount
    /// derive from.
    /// </summary>
    public interface IAccountDao : IObjectDao<AccountBase>
    {
    }

    public interface IEmailAccountTemplateDao : IObjectDao<EmailAccountTemplate>
    {
    }

    public interface IGoogleTokenDao : IObjectDao<GoogleToken>
    {
    }

    public interface IGoogleTokenService : IObjectService<GoogleToken>
    {
    }

    public interface IMicrosoft365TokenDao : IObjectDao<Microsoft365Token>
    {
    }

    public interface IMicrosoft365TokenService : IObjectService<Microsoft365Token>
    {
    }

    /// <summary>
    /// QuickBooks Online tokens have a data access interface here, but no service interface.
    /// </summary>
    public interface IQuickBooksOnlineTokenDao : IObjectDao<QuickBooksOnlineToken>
    {
    }
}
