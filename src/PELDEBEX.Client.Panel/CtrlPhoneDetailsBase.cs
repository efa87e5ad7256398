/*
 * Non-generic base fixing the bindable control to PhoneViewModel and Phone.
 */
namespace PELDEBEX.Client.Panel
{
    using Client.Global;
    using ServerCluster.Module;

    public class CtrlPhoneDetailsBase : CtrlBindable<PhoneViewModel, Phone>
    {
    }
}
