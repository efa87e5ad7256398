/*
 * Empty control that specialises UIElement to edit a single PostAddress.
 */
using PELDEBEX.ServerCluster.Property;
namespace PELDEBEX.Client.Entity;
public class CtrlAddressBase : UIElement<PostAddress>
{
	public CtrlAddressBase()
	{
	}
}
