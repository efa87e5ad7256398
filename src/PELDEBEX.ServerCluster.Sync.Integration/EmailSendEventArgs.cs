/*
 * Asks handlers to send the mail stored in one eml file for one account. The account Id and file
 * path are fixed at construction, while HandlingTask can be set so that a handler doing the work
 * asynchronously hands back its task, letting the sender check or wait for completion.
 */
using System;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
    /// <summary>
    /// 用于表示需要发送邮件事件的参数类。
    /// </summary>
    [Serializable]
    public class EmailSendEventArgs : EventArgs
    {
        private readonly Guid accountId;

        private readonly string emlFilePath;

        /// <summary>
        /// Remains null unless a handler assigns it, so a reader must treat null as no asynchronous
        /// work having been reported.
        /// </summary>
        private Task handlingTask;

        /// <summary>
        /// 初始化类EmailSendEventArgs的新实例。
        /// </summary>
        /// <param name="accountId">帐户Id。</param>
        /// <param name="emlFilePath">需发送邮件的eml文件路径。</param>
        public EmailSendEventArgs(Guid accountId, string emlFilePath)
        {
            this.accountId = accountId;
            this.emlFilePath = emlFilePath;
        }

        /// <summary>
        /// 获取帐户Id。
        /// </summary>
        public Guid AccountId
        {
            get { return accountId; }
        }

        /// <summary>
        /// 获取EML文件路径。
        /// </summary>
        public string EmlFilePath
        {
            get { return emlFilePath; }
        }

        /// <summary>
        /// 获取或设置处理事件的任务。
        /// </summary>
        /// <remarks>
        /// 在使用异步处理事件中业务时，有时需要测试这个业务是否已全部处理完成。为此，可以将处理任务赋值至该属性。
        /// </remarks>
        public Task HandlingTask
        {
            get { return this.handlingTask; }
            set { this.handlingTask = value; }
        }
    }
}
