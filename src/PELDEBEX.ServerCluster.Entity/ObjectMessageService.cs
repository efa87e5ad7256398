using System.Configuration;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Message.Delegate;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// Tells every user, through the message server, that objects of one kind changed; subclasses
    /// name the kind.
    /// </summary>
    public abstract class ObjectMessageService : IObjectMessageService
    {
        private readonly IPermissionService _permissionService;

        protected ObjectMessageService(IPermissionService permissionService)
        {
            _permissionService = permissionService;
        }

        protected abstract MessageType MessageType { get; }

        /// <summary>The message server's queue, read from the settings as EntityMessageService reads it.</summary>
        protected string MessageServerMsmqName => ConfigurationManager.AppSettings[StringResources.StringTable.BNxjuTCve(430)];

        [Transaction(ReadOnly = true)]
        public virtual void OnChanged()
        {
            var messageArgs = new MessageEventArgs(MessageType, null) { ToUserIds = _permissionService.LoadAllUserIds() };
            ProcessMessage.SendMessage(MessageServerMsmqName, MessageType.ToString(), messageArgs);
        }
    }
}
