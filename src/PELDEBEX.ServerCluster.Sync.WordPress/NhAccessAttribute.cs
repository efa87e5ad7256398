using System;

namespace PELDEBEX.ServerCluster.Database.Access
{
	/// <summary>
	/// Marks a DAO of the WordPress sync's tables as NHibernate access ([NhAccess]); the object graph wires each DAO,
	/// so the mark carries no behaviour.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class NhAccessAttribute : Attribute
	{
	}
}
