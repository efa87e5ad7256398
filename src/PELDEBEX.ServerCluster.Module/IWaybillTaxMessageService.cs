/*
 * A callback contract with one method, OnChanged, that takes no arguments.
 */
using System.ServiceModel;

namespace PELDEBEX.ServerCluster.Module
{
	public interface IWaybillTaxMessageService
	{
		void OnChanged();
	}
}
