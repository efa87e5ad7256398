/*
 * Concrete link-to control for phones; all behavior comes from CtrlPhoneLinkToBase.
 */
namespace PELDEBEX.Client.Panel
{
	public class CtrlPhoneLinkTo : CtrlPhoneLinkToBase
	{
		public CtrlPhoneLinkTo()
		{
		}
	}
}
