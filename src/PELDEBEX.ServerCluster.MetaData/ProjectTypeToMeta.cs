/*
 * Pairs one project type id with one project meta id as an ObjectBase item; each Guid sits in a
 * private field and is exposed through a property whose Field attribute gives its name.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.MetaData
{
	[Serializable]
	[Item("ProjectTypeToMeta", true, new string[] { })]
	public class ProjectTypeToMeta : ObjectBase<ProjectTypeToMeta>
	{
		// Backing field for ProjectTypeId; it stays Guid.Empty until the setter runs.
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Guid ah;

		/// <summary>
		/// Get project type id.
		/// </summary>

		[Field("ProjectTypeId")]
		public Guid ProjectTypeId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => ah;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => ah = value;
		}

		// Backing field for ProjectMetaId; the setter stores any Guid without a check.
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Guid ai;

		/// <summary>
		/// Get project meta id.
		/// </summary>

		[Field("ProjectMetaId")]
		public Guid ProjectMetaId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => ai;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => ai = value;
		}
	}
}
