/*
 * Holds one value of a type implementing IBaseTreeListArgs, set by the constructor or SetArgs and
 * read back by GetArgs.
 */
using PELDEBEX.Client.Framework.BaseTreeList;
namespace App.TreeListHolder
{
    internal class ArgsHolder<T> where T : IBaseTreeListArgs
    {
        private T m_TaskArg;

        public T GetArgs()
        {
            return m_TaskArg;
        }

        public void SetArgs(T value)
        {
            m_TaskArg = value;
        }

        /// <summary>
        /// Leaves the held value at default(T) until SetArgs is called.
        /// </summary>
        public ArgsHolder()
        {
        }

        public ArgsHolder(T taskArg)
        {
            SetArgs(taskArg);
        }
    }
}
