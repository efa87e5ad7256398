/*
 * Fixes CtrlBindable's type arguments to SMSMainViewModel and SMSMain, adding no behaviour of its
 * own.
 */
namespace PELDEBEX.Client.Panel
{
  using PELDEBEX.ServerCluster.Module;

  public class CtrlSMSDetailsBase : CtrlBindable<SMSMainViewModel, SMSMain>
  {
    public CtrlSMSDetailsBase()
    {
    }
  }
}
