/*
 * Groups a source Id, a subject and a list of eml file paths for one email. The constructor starts
 * with an empty list so EmlFilePaths is not null on a new instance, though the setter can replace
 * it with any list, null included.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
    /// <summary>
    /// 用于表示Email文件的类。
    /// </summary>
    [Serializable]
    public class JalneLixEmail
    {
        private Guid id;

        private IList<string> emlFilePaths;

        private string subject;

        /// <summary>
        /// 初始化类JalneLixEmail的新实例。
        /// </summary>
        public JalneLixEmail()
        {
            // Creating the list here lets callers add paths straight after construction without
            // first assigning a list.
            this.emlFilePaths = new List<string>();
        }

        /// <summary>
        /// 获取或设置Id。
        /// </summary>
        /// <remarks>
        /// 该ID表示的是邮件来源的ID，而不是邮件本身的ID。
        /// </remarks>
        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// 获取或设置EmlFilePaths。
        /// </summary>
        public IList<string> EmlFilePaths
        {
            get { return emlFilePaths; }
            set { emlFilePaths = value; }
        }

        /// <summary>
        /// 获取或设置Subject。
        /// </summary>
        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }
    }
}
