using System;
using System.Runtime.CompilerServices;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.MetaData
{
	/// <summary>
	/// Metadata definition object for the Project entity.
	/// </summary>

	[Serializable]
	[Item("ProjectMeta", true, new string[] { })]
	public class ProjectMeta : EntityMeta<ProjectMeta>
	{
	}
}
