using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
	/// <summary>
	/// Who a sharing or membership is granted to.
	/// </summary>
	public enum PrincipalType
	{
		User,
		USER = User
	}

	/// <summary>
	/// A named right that roles grant at an access level.
	/// </summary>
	[Serializable]
	[DataContract]
	public class Privilege : ObjectBase
	{
		[DataMember]
		public string Name { get; set; }
	}

	/// <summary>
	/// A team of users; the system's own teams cannot be deleted.
	/// </summary>
	[Serializable]
	[DataContract]
	public class Team : ObjectBase
	{
		[DataMember]
		public bool IsSystem { get; set; }
	}

	/// <summary>
	/// A user as assignees and pickers show it: id and name.
	/// </summary>
	[Serializable]
	[DataContract]
	public class UserView
	{
		[DataMember]
		public Guid Id { get; set; }

		[DataMember]
		public string Name { get; set; }

		public override string ToString() => Name;
	}

	/// <summary>
	/// A named group of users, in the order the pickers list groups.
	/// </summary>
	[Serializable]
	[DataContract]
	public class UserGroup : ObjectBase
	{
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public int OrderIndex { get; set; }

		[DataMember]
		public IList<Guid> UserIds { get; set; } = new List<Guid>();
	}

	/// <summary>
	/// A user's membership of a team.
	/// </summary>
	[Serializable]
	[DataContract]
	public class TeamUser : ObjectBase
	{
		[DataMember]
		public Guid TeamId { get; set; }

		[DataMember]
		public Guid SystemUserId { get; set; }
	}

	/// <summary>
	/// A principal (team or group) that a user stands for.
	/// </summary>
	[Serializable]
	[DataContract]
	public class SystemUserPrincipal : ObjectBase
	{
	}

	/// <summary>
	/// A role held by a user.
	/// </summary>
	[Serializable]
	[DataContract]
	public class SystemUserRole : ObjectBase
	{
		[DataMember]
		public Role Role { get; set; }
	}

	/// <summary>
	/// A user's settings; it takes the Id of its user.
	/// </summary>
	[Serializable]
	[DataContract]
	public class SystemUserConfig : ObjectBase
	{
		[DataMember]
		public Guid LanguageId { get; set; }
	}

	/// <summary>
	/// A right on one entity granted to a principal.
	/// </summary>
	[Serializable]
	[DataContract]
	public class PrincipalObjectSharing : ObjectBase
	{
		public PrincipalObjectSharing()
		{
		}

		public PrincipalObjectSharing(string principalType, Guid principalId, string entityType, Guid entityId, AccessRight accessRight)
		{
			PrincipalType = principalType;
			PrincipalId = principalId;
			EntityType = entityType;
			EntityId = entityId;
			AccessRight = accessRight;
		}

		public PrincipalObjectSharing(PrincipalType principalType, Guid principalId, string entityType, Guid entityId, AccessRight accessRight)
			: this(principalType.ToString(), principalId, entityType, entityId, accessRight)
		{
		}

		[DataMember]
		public Guid OwnerId { get; set; }

		[DataMember]
		public Guid RelationInfoId { get; set; }

		[DataMember]
		public string PrincipalType { get; set; }

		[DataMember]
		public Guid PrincipalId { get; set; }

		[DataMember]
		public string EntityType { get; set; }

		[DataMember]
		public Guid EntityId { get; set; }

		[DataMember]
		public AccessRight AccessRight { get; set; }
	}

	/// <summary>
	/// A right of one user on one entity, as the sharings resolve to it.
	/// </summary>
	[Serializable]
	[DataContract]
	public class PrincipalSharingMap : ObjectBase
	{
		public PrincipalSharingMap()
		{
		}

		public PrincipalSharingMap(Guid userId, string entityType, Guid entityId, AccessRight accessRight)
		{
			UserId = userId;
			EntityType = entityType;
			EntityId = entityId;
			AccessRight = accessRight;
		}

		[DataMember]
		public Guid UserId { get; set; }

		[DataMember]
		public string EntityType { get; set; }

		[DataMember]
		public Guid EntityId { get; set; }

		[DataMember]
		public AccessRight AccessRight { get; set; }
	}

	/// <summary>
	/// Data access for the users' rights on entities.
	/// </summary>
	public interface IPrincipalSharingMapDao : IObjectDao<PrincipalSharingMap>
	{
	}

	/// <summary>
	/// Marks a call with the access right it needs on its entity.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = true)]
	public class PermissionRequiredAttribute : Attribute
	{
	}

	/// <summary>
	/// A right granted to a principal on the entities related to one entity.
	/// </summary>
	[Serializable]
	[DataContract]
	public class PrincipalRelationSharing : ObjectBase
	{
	}

	/// <summary>
	/// One principal's right on an entity, as the sharing screen lists it.
	/// </summary>
	[Serializable]
	[DataContract]
	public class PrincipalSharingListView
	{
	}

	/// <summary>
	/// The sharings of one entity, as the sharing screen sends them back.
	/// </summary>
	[Serializable]
	[DataContract]
	public class PrincipalSharingRequest
	{
	}

	/// <summary>
	/// The user name and password of a login.
	/// </summary>
	[DataContract]
	public class LoginCredential : Credential
	{
	}

	/// <summary>
	/// The user name and password sent to a remote account service.
	/// </summary>
	[DataContract]
	public class Credential
	{
		[DataMember]
		public string Username { get; set; }

		[DataMember]
		public string Password { get; set; }
	}
}
