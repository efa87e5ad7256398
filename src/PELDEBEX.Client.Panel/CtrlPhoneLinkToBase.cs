/*
 * Specializes the generic CtrlLinkTo control to the Phone type and adds nothing else.
 */
using PELDEBEX.ServerCluster.Module;
namespace PELDEBEX.Client.Panel
{
	public class CtrlPhoneLinkToBase : CtrlLinkTo<Phone>
	{
		public CtrlPhoneLinkToBase()
		{
		}
	}
}
