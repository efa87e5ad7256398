namespace PELDEBEX.ServerCluster.Module
{
	using System;
	using PELDEBEX.ServerCluster.Entity;

	/// <summary>
	/// The guid id entity index.
	/// </summary>
	public class ContactIndex : Index
	{
	}
}
