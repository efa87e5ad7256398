/*
 * Pairs a tree-list argument object with a WriteLogType value, exposing both as read-write
 * properties that do no checks.
 */
using System;
using PELDEBEX.Client.Framework.BaseTreeList;

namespace PELDEBEX.Library.BaseTreeList
{
    public class TreeListLog
    {
        private IBaseTreeListArgs m_args;
        private WriteLogType m_type;

        public IBaseTreeListArgs Args
        {
            get { return m_args; }
            set { m_args = value; }
        }

        public WriteLogType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// Leaves Args null and Type at the enum's default value until they are assigned.
        /// </summary>
        public TreeListLog()
        {
        }

        public TreeListLog(IBaseTreeListArgs args, WriteLogType type)
        {
            Args = args;
            Type = type;
        }
    }
}
