using System;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
    /// <summary>
    /// 用于表示Email同步文件头信息的类。
    /// </summary>
    [Serializable]
    public class JalneLixEmailSyncHeaderInfo
    {
    }
}
