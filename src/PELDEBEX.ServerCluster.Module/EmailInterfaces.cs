/*
 * Declares e-mail data-access, history and sync header interfaces, each adding no members and only
 * naming its generic base for e-mails.
 */
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using Spring.Transaction.Interceptor;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;
using System;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// EmailFileTransferService saves imported e-mails and reads back their stored Timestamp
    /// through this.
    /// </summary>
    public interface IEmailDao : IEntityDao<Email>
    {
    }

    public interface IEmailHistoryDao : IObjectHistoryDao<EmailHistory>
    {
    }

    public interface IEmailHistoryService : IEntityHistoryService<EmailHistory>
    {
    }

    public interface IEmailSyncHeaderService : IEntityHeaderService<EmailSyncHeader>
    {
    }
}
