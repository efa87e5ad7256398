using System.Windows.Forms;

using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Forms;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// 短信编辑窗口
    /// </summary>
    public class SMSMainEditor : ShowEntity<FrmSMS, SMSMainViewModel>
    {        
    }
}
