/*
 * Sends a user-group cache-clear message when OnChanged runs. It loads every user id from the
 * permission service and sends one message to all of them on a configured topic, keyed by the
 * UserGroup message type.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Message.Delegate;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
	public class UserGroupMessageService : IObjectMessageService
	{
		private readonly IPermissionService m_permissionService;

		private readonly string m_topic;

		public UserGroupMessageService(IPermissionService permissionService)
		{
			m_permissionService = permissionService;
			// Read once at construction. If the TopicMessage setting is absent, the topic is null.
			m_topic = ConfigurationManager.AppSettings["TopicMessage"];
		}

		private MessageType MessageType
		{
			get
			{
				return MessageType.UserGroup;
			}
		}

		[Transaction(ReadOnly = true)]
		public void OnChanged()
		{
			IList<Guid> userIds = m_permissionService.LoadAllUserIds();
			// Formatting the enum gives its name, so the key becomes "clear_cache_UserGroup".
			string key = string.Format("clear_cache_{0}", MessageType);
			// ToUserIds lists every user loaded above.
			MessageEventArgs args = new MessageEventArgs(MessageType, null) { ToUserIds = userIds };
			ProcessMessage.SendMessage(m_topic, key, args);
		}
	}
}
