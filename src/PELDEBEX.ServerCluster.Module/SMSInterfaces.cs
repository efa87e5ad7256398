/*
 * Binds the generic data-access and service contracts to the SMS types, with one empty interface
 * per type and role, so that each dao, history dao and service can be referenced by its own name.
 * None of the interfaces adds a member, so every call goes through the generic base it extends,
 * typed to one stored class.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using Spring.Data.Core;
using System.Collections.Generic;
using System;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IMessageTemplateDao : IObjectDao<MessageTemplate>
    {
    }

    public interface IMessageTemplateHistoryDao : IObjectHistoryDao<MessageTemplateHistory>
    {
    }

    public interface IMessageTemplateHistoryService : IObjectHistoryService<MessageTemplateHistory>
    {
    }

    public interface IMessageTemplateService : IObjectService<MessageTemplate>
    {
    }

    public interface ISMSDetailDao : IObjectDao<SMSDetail>
    {
    }

    public interface ISMSDetailHistoryDao : IObjectHistoryDao<SMSDetailHistory>
    {
    }

    public interface ISMSDetailHistoryService : IObjectHistoryService<SMSDetailHistory>
    {
    }

    /// <summary>
    /// SMSMain takes the entity dao contract rather than the object one used by the other SMS types
    /// here. It is also the only SMS type paired with a message service over a list view.
    /// </summary>
    public interface ISMSMainDao : IEntityDao<SMSMain>
    {
    }

    public interface ISMSMainHistoryDao : IObjectHistoryDao<SMSMainHistory>
    {
    }

    public interface ISMSMainHistoryService : IObjectHistoryService<SMSMainHistory>
    {
    }

    /// <summary>
    /// SMSMainListView is its second type argument, the same pairing of entity and list view that
    /// ISavedSearchMessageService uses for SavedSearch.
    /// </summary>
    public interface ISMSMainMessageService : IEntityMessageService<SMSMain, SMSMainListView>
    {
    }

    public interface ISMSToCompanyDao : IObjectDao<SMSToCompany>
    {
    }

    public interface ISMSToCompanyHistoryDao : IObjectHistoryDao<SMSToCompanyHistory>
    {
    }

    public interface ISMSToCompanyHistoryService : IObjectHistoryService<SMSToCompanyHistory>
    {
    }

    public interface ISMSToCompanyService : IObjectService<SMSToCompany>
    {
    }

    public interface ISMSToContactDao : IObjectDao<SMSToContact>
    {
    }

    public interface ISMSToContactHistoryDao : IObjectHistoryDao<SMSToContactHistory>
    {
    }

    public interface ISMSToContactHistoryService : IObjectHistoryService<SMSToContactHistory>
    {
    }

    public interface ISMSToContactService : IObjectService<SMSToContact>
    {
    }

    public interface IUserSMSNumberDao : IObjectDao<UserSMSNumber>
    {
    }

    public interface IUserSMSNumberHistoryDao : IObjectHistoryDao<UserSMSNumberHistory>
    {
    }

    public interface IUserSMSNumberHistoryService : IObjectHistoryService<UserSMSNumberHistory>
    {
    }
}
