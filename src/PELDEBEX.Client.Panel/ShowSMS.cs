/*
 * Binds the generic entity opener to FrmSMS and the SMS view model.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    public class ShowSMS : ShowEntity<FrmSMS, SMSMainViewModel>
    {
        public ShowSMS()
        {
        }
    }
}
