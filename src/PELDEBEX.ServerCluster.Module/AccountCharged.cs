/*
 * Defines which account is charged; members number from 0.
 */
using System.Runtime.CompilerServices;

namespace PELDEBEX.ServerCluster.Module
{
	public enum AccountCharged
	{
		PickupAt,
		DeliverTo,
		ThirdParty
	}
}
