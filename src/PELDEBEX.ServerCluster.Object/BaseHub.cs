using System;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// 业务对象的 Hub。
    /// </summary>
    /// <remarks>
    /// * 这个类不是抽象的。
    /// </remarks>
    public class BaseHub
    {
    }
}
