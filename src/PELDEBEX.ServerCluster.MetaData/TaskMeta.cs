using System;
using System.Runtime.CompilerServices;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.MetaData
{
	/// <summary>
	/// Metadata definition object for the Task entity.
	/// </summary>

	[Serializable]
	[Item("TaskMeta", true, new string[] { })]
	public class TaskMeta : EntityMeta<TaskMeta>
	{
	}
}
