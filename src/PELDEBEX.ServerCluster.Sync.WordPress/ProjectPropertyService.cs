// The project properties (statuses and priorities as one ProjectProperty, PropertyType telling which) that the
// WordPress sync's project steps read and write; the first commit names IProjectPropertyService and holds no class.
// Each property is stored as the server's ProjectStatus or ProjectPriority record of the same id.
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Client
{
	/// <summary>
	/// One service over project statuses and project priorities: both kinds are reached as
	/// ProjectProperty through a single Guid id, and PropertyType tells which kind a value is.
	/// </summary>
	public interface IProjectPropertyService
	{
		ProjectProperty Get(Guid id);

		/// <summary>
		/// Writes isDefault onto the new record and returns the same entity, with its Id set to the
		/// id of the record the DAO saved.
		/// </summary>
		ProjectProperty Save(ProjectProperty entity, bool isDefault);

		ProjectProperty Update(ProjectProperty entity);

		void Delete(Guid id);

		IDictionary<Guid, ProjectProperty> LoadAllDictionary();
	}
}

namespace PELDEBEX.ServerCluster.Module
{
	using PELDEBEX.ServerCluster.Client;

	public class ProjectPropertyService : IProjectPropertyService
	{
		/// <summary>
		/// Statuses and priorities live in two separate stores. Every method checks the status
		/// store before the priority store.
		/// </summary>
		private readonly IObjectDao<ProjectStatus> statusDao;
		private readonly IObjectDao<ProjectPriority> priorityDao;

		public ProjectPropertyService(IObjectDao<ProjectStatus> statusDao, IObjectDao<ProjectPriority> priorityDao)
		{
			this.statusDao = statusDao;
			this.priorityDao = priorityDao;
		}

		/// <summary>
		/// Copies the shared ObjectBase fields. Name, icon index and completion are passed in
		/// because ObjectBase does not carry them; each caller reads them from the typed record.
		/// </summary>
		private static ProjectProperty ToProperty(ObjectBase e, ProjectPropertyType type, string name, int iconIndex, int complete) =>
			new ProjectProperty { Id = e.Id, Version = e.Version, Timestamp = e.Timestamp, IsRemoved = e.IsRemoved, PropertyType = type, Name = name, IconIndex = iconIndex, Complete = complete };

		[Transaction(ReadOnly = true)]
		public ProjectProperty Get(Guid id)
		{
			// An id found among statuses is never looked up among priorities. An id found in
			// neither store gives null.
			var status = statusDao.Get(id);
			if (status != null)
			{
				return ToProperty(status, ProjectPropertyType.Status, status.Name, status.IconIndex, status.Complete);
			}
			var priority = priorityDao.Get(id);
			return priority == null ? null : ToProperty(priority, ProjectPropertyType.Priority, priority.Name, priority.IconIndex, priority.Complete);
		}

		[Transaction]
		public ProjectProperty Save(ProjectProperty entity, bool isDefault)
		{
			// Any PropertyType other than Status is saved as a priority. The enum's integer value
			// is stored in the record's Type.
			if (entity.PropertyType == ProjectPropertyType.Status)
			{
				var status = statusDao.Save(new ProjectStatus { Name = entity.Name, Type = (int)entity.PropertyType, IconIndex = entity.IconIndex, Complete = entity.Complete, IsDefault = isDefault, IsRemoved = entity.IsRemoved });
				entity.Id = status.Id;
			}
			else
			{
				var priority = priorityDao.Save(new ProjectPriority { Name = entity.Name, Type = (int)entity.PropertyType, IconIndex = entity.IconIndex, Complete = entity.Complete, IsDefault = isDefault, IsRemoved = entity.IsRemoved });
				entity.Id = priority.Id;
			}
			return entity;
		}

		[Transaction]
		public ProjectProperty Update(ProjectProperty entity)
		{
			// Both stores are checked, so a record with this id is updated in each store that
			// holds it. If neither store holds it, nothing is written, yet the entity is still
			// returned unchanged. Type and IsDefault are never changed here.
			var status = statusDao.Get(entity.Id);
			if (status != null)
			{
				status.Name = entity.Name;
				status.IconIndex = entity.IconIndex;
				status.Complete = entity.Complete;
				status.IsRemoved = entity.IsRemoved;
				statusDao.Update(status);
			}
			var priority = priorityDao.Get(entity.Id);
			if (priority != null)
			{
				priority.Name = entity.Name;
				priority.IconIndex = entity.IconIndex;
				priority.Complete = entity.Complete;
				priority.IsRemoved = entity.IsRemoved;
				priorityDao.Update(priority);
			}
			return entity;
		}

		[Transaction]
		public void Delete(Guid id)
		{
			// An id held by neither store is ignored without error.
			if (statusDao.Get(id) != null)
			{
				statusDao.Delete(id);
			}
			else if (priorityDao.Get(id) != null)
			{
				priorityDao.Delete(id);
			}
		}

		[Transaction(ReadOnly = true)]
		public IDictionary<Guid, ProjectProperty> LoadAllDictionary()
		{
			// Statuses come first, then priorities. ToDictionary throws ArgumentException if a
			// status and a priority share an id.
			return statusDao.LoadAll().Select(e => ToProperty(e, ProjectPropertyType.Status, e.Name, e.IconIndex, e.Complete))
				.Concat(priorityDao.LoadAll().Select(e => ToProperty(e, ProjectPropertyType.Priority, e.Name, e.IconIndex, e.Complete)))
				.ToDictionary(e => e.Id);
		}
	}
}
