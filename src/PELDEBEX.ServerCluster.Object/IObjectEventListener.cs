/*
 * Exposes a Changed event carrying ChangedEventArgs.
 */
using System;

namespace PELDEBEX.ServerCluster.Object;

public interface IObjectEventListener
{
	event EventHandler<ChangedEventArgs> Changed;
}
