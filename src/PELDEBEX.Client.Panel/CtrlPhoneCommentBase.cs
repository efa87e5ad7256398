/*
 * Non-generic base fixing the comment control to PhoneViewModel and Phone.
 */
namespace PELDEBEX.Client.Panel
{
    using ServerCluster.Module;

    public class CtrlPhoneCommentBase : CtrlComment<PhoneViewModel, Phone>
    {
    }
}
