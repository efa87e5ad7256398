/*
 * Generic base for permission objects; T must be the deriving class itself.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
	[Serializable]
	[DataContract]
	public class PermissionBase<T> : ObjectBase<T>, IPermissionBase where T : PermissionBase<T>
	{
		/// <summary>
		/// Does no work beyond the ObjectBase constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PermissionBase() { }
	}
}
