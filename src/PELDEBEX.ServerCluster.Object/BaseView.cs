/*
 * A serializable view type that adds nothing to NotifiableObject.
 */
using System;

namespace PELDEBEX.ServerCluster.Object
{
	[Serializable]
	public class BaseView : NotifiableObject
	{
	}
}
