namespace PELDEBEX.Client.Outlook
{
    /// <summary>
    /// outlook代理配置
    /// </summary>
    public class OutlookAgentInstanceConstants
    {

        /// <summary>
        /// The agent mutex name
        /// </summary>
        public static readonly string AgentMutextName = "AgentMutex";

        /// <summary>
        /// x64启动位置
        /// </summary>
        public static readonly string X64StartPosition  = "Wow6432Node";
        /// <summary>
        /// x86启动位置
        /// </summary>
        public static readonly string X86StartPosition = "SOFTWARE";
    }
}
