using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
	/// <summary>
	/// Guid-keyed base of the permission records (sessions).
	/// </summary>
	[Serializable]
	[DataContract]
	public class PermissionBase : ObjectBase, IPermissionBase
	{
	}

	/// <summary>
	/// A permission record: an object with the Guid identity of IObjectBase.
	/// </summary>
	public interface IPermissionBase : IObjectBase
	{
	}

	/// <summary>
	/// The services that hand out permission records (sessions, privileges).
	/// </summary>
	public interface IPermissionBaseService
	{
	}
}
