/*
 * Declares a project-specific Index subclass with no members of its own.
 */
using System;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
	/// <summary>
	/// Empty body, so all behaviour is inherited from Index.
	/// </summary>
	public class ProjectIndex : Index
	{
	}
}
