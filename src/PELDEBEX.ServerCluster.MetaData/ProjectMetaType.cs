using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace PELDEBEX.ServerCluster.MetaData
{
	/// <summary>
	/// Class of ProjectMetaType.
	/// </summary>

	[Serializable]
	public class ProjectMetaType
	{
		/// <summary>
		/// Id carries no attributes here. Name and Id are plain values with no checks, so null or
		/// empty values are accepted.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Guid ae;

		/// <summary>
		/// Get or set Id.
		/// </summary>

		public Guid Id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => ae;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => ae = value;
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string af;

		/// <summary>
		/// Get or set Name.
		/// </summary>

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => af;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => af = value;
		}

		/// <summary>
		/// The removed flag only marks the type. Nothing in this class deletes or hides a removed
		/// type.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool ag;

		/// <summary>
		/// Get or set if project type is removed
		/// </summary>

		public bool IsRemoved
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => ag;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set => ag = value;
		}
	}
}
