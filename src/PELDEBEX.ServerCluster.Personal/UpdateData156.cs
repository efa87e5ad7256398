/*
 * Removes the first "Template" entry from the configuration text of NOTIFICATION rows of type
 * EMAIL, then of type MESSAGE. For each type, every matching row is read into a list and the
 * reader is disposed before any UPDATE runs on the same access object. Each configuration passes
 * through RemoveTemplateFromConfiguration, and only rows where that yields non-blank text are
 * written back; all others stay as they are.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PELDEBEX.ServerCluster.Database;

namespace PELDEBEX.ServerCluster.Personal
{
	public class UpdateData156 : IUpdateData
	{
		public void Run(Access access)
		{
			IList<NotificationTemplate> notificationTemplates = LoadEmailNotificationTemplates(access);
			UpdateEmailNotificationTemplates(access, notificationTemplates);

			IList<MessageTemplate> messageTemplates = LoadMessageTemplates(access);
			UpdateMessageTemplates(access, messageTemplates);
		}

		/// <summary>
		/// Reads the result of the parameterless query through access.Connection.ADOReader; the
		/// using block disposes that reader before the list is returned.
		/// </summary>
		private IList<NotificationTemplate> LoadEmailNotificationTemplates(Access access)
		{
			string query = "SELECT ID, CONFIGURATION FROM NOTIFICATION WHERE TYPE = 'EMAIL'";
			access.Query(query, null);

			IList<NotificationTemplate> list = new List<NotificationTemplate>();

			using (IDataReader reader = access.Connection.ADOReader)
			{
				while (reader.Read())
				{
					var pair = new NotificationTemplate
					{
						Id = (Guid)reader["ID"],
						Configuration = (string)reader["CONFIGURATION"]
					};

					list.Add(pair);
				}
			}

			return list;
		}

		private void UpdateEmailNotificationTemplates(Access access, IList<NotificationTemplate> notificationTemplates)
		{
			foreach (NotificationTemplate template in notificationTemplates)
			{
				string updatedConfiguration = RemoveTemplateFromConfiguration(template.Configuration);
				// A null result means no complete Template entry was found, so the row is skipped
				// rather than overwritten with empty text.
				if (!string.IsNullOrWhiteSpace(updatedConfiguration))
				{
					const string updateQuery = "UPDATE NOTIFICATION SET CONFIGURATION = @CONFIGURATION WHERE ID = @ID";
					var parameters = new Parameters();
					parameters.Add("CONFIGURATION", updatedConfiguration);
					parameters.Add("ID", template.Id);
					access.ExecuteCommand(updateQuery, parameters);
				}
			}
		}
	
		/// <summary>
		/// Works on raw text, not parsed JSON: it cuts from the start of the "Template" key through
		/// the first quote-comma after it. Example: {"A": "1", "Template": "x", "B": "2"} becomes
		/// {"A": "1",  "B": "2"}, keeping both surrounding spaces. If the entry is last, with no
		/// quote-comma after it, null is returned and nothing changes.
		/// </summary>
		private string RemoveTemplateFromConfiguration(string configuration)
		{
			// The match needs exactly one space after the colon; any other spacing gives -1 and so
			// null.
			int templateStartIndex = configuration.IndexOf("\"Template\": \"", StringComparison.OrdinalIgnoreCase);
			if (templateStartIndex == -1)
			{
				return null;
			}

			int templateEndIndex = configuration.IndexOf("\",", templateStartIndex, StringComparison.OrdinalIgnoreCase);
			if (templateEndIndex == -1)
			{
				return null;
			}

			// Steps past the closing quote and comma so they are removed together with the value.
			templateEndIndex += "\",".Length;

			string newConfig = configuration.Substring(0, templateStartIndex) + configuration.Substring(templateEndIndex);

			return newConfig;
		}

		private IList<MessageTemplate> LoadMessageTemplates(Access access)
		{
			string query = "SELECT ID, CONFIGURATION FROM NOTIFICATION WHERE TYPE = 'MESSAGE'";
			access.Query(query, null);

			IList<MessageTemplate> list = new List<MessageTemplate>();

			using (IDataReader reader = access.Connection.ADOReader)
			{
				while (reader.Read())
				{
					var pair = new MessageTemplate
					{
						Id = (Guid)reader["ID"],
						Configuration = (string)reader["CONFIGURATION"]
					};

					list.Add(pair);
				}
			}

			return list;
		}

		private void UpdateMessageTemplates(Access access, IList<MessageTemplate> notificationTemplates)
		{
			foreach (MessageTemplate template in notificationTemplates)
			{
				string updatedConfiguration = RemoveTemplateFromConfiguration(template.Configuration);
				if (!string.IsNullOrWhiteSpace(updatedConfiguration))
				{
					const string updateQuery = "UPDATE NOTIFICATION SET CONFIGURATION = @CONFIGURATION WHERE ID = @ID";
					var parameters = new Parameters();
					parameters.Add("CONFIGURATION", updatedConfiguration);
					parameters.Add("ID", template.Id);
					access.ExecuteCommand(updateQuery, parameters);
				}
			}
		}

		private class NotificationTemplate
		{
			public Guid Id { get; set; }

			public string Configuration { get; set; }
		}

		private class MessageTemplate
		{
			public Guid Id { get; set; }

			public string Configuration { get; set; }
		}
	}
}
