/*
 * Extends IProgress<T>, contravariant in T, with one extra reporting method, ReportWithSameRate.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
	public interface IExtendProgress<in T>:IProgress<T>
	{
		void ReportWithSameRate(T value); // method
	}
}
