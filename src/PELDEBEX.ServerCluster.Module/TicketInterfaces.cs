/*
 * Declares the ticket module's DAO and service contracts, one set per ticket type. Each interface
 * adds no members and only ties a generic base contract to a concrete type. Every type gets a DAO
 * and a history DAO, and the ticket screens' types also get services.
 */
using NHibernate.Linq;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster;
using PELDEBEX.Utils.Common;
using Spring.Data.NHibernate;
using Spring.Transaction.Interceptor;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;
using System.Reflection;
using System;

namespace PELDEBEX.ServerCluster.Module
{
    public interface ITicketAssigneeDao : IObjectDao<TicketAssignee>
    {
    }

    public interface ITicketAssigneeHistoryDao : IObjectHistoryDao<TicketAssigneeHistory>
    {
    }

    public interface ITicketAssigneeHistoryService : IObjectHistoryService<TicketAssigneeHistory>
    {
    }

    public interface ITicketCategoryDao : IObjectDao<TicketCategory>
    {
    }

    public interface ITicketCategoryHistoryDao : IObjectHistoryDao<TicketCategoryHistory>
    {
    }

    public interface ITicketCategoryHistoryService : IObjectHistoryService<TicketCategoryHistory>
    {
    }

    public interface ITicketCategoryService : IPropertyObjectService<TicketCategory>
    {
    }

    /// <summary>
    /// Ticket is the only type here built on IEntityDao, while the others use IObjectDao.
    /// </summary>
    public interface ITicketDao : IEntityDao<Ticket>
    {
    }

    public interface ITicketHistoryDao : IObjectHistoryDao<TicketHistory>
    {
    }

    /// <summary>
    /// The ticket's history service uses IEntityHistoryService, but its history DAO at 798 uses
    /// IObjectHistoryDao.
    /// </summary>
    public interface ITicketHistoryService : IEntityHistoryService<TicketHistory>
    {
    }

    /// <summary>
    /// Pairs Ticket with TicketListView, the row type that TicketMessage carries.
    /// </summary>
    public interface ITicketMessageService : IEntityMessageService<Ticket, TicketListView>
    {
    }

    public interface ITicketReplyDao : IObjectDao<TicketReply>
    {
    }

    public interface ITicketReplyHistoryDao : IObjectHistoryDao<TicketReplyHistory>
    {
    }

    public interface ITicketReplyHistoryService : IObjectHistoryService<TicketReplyHistory>
    {
    }

    public interface ITicketReplyService : IObjectService<TicketReply>
    {
    }

    public interface ITicketStatusDao : IObjectDao<TicketStatus>
    {
    }

    public interface ITicketStatusHistoryDao : IObjectHistoryDao<TicketStatusHistory>
    {
    }

    public interface ITicketStatusHistoryService : IObjectHistoryService<TicketStatusHistory>
    {
    }

    /// <summary>
    /// Status and category both use IPropertyObjectService, and both types implement IDefault,
    /// IOrderIndex and IName.
    /// </summary>
    public interface ITicketStatusService : IPropertyObjectService<TicketStatus>
    {
    }

    public interface ITicketToCompanyDao : IObjectDao<TicketToCompany>
    {
    }

    public interface ITicketToCompanyHistoryDao : IObjectHistoryDao<TicketToCompanyHistory>
    {
    }

    public interface ITicketToCompanyHistoryService : IObjectHistoryService<TicketToCompanyHistory>
    {
    }

    /// <summary>
    /// The link rows get a DAO, a history DAO and a history service, but no plain service.
    /// </summary>
    public interface ITicketToContactDao : IObjectDao<TicketToContact>
    {
    }

    public interface ITicketToContactHistoryDao : IObjectHistoryDao<TicketToContactHistory>
    {
    }

    public interface ITicketToContactHistoryService : IObjectHistoryService<TicketToContactHistory>
    {
    }
}
