using PELDEBEX.Client.Outlook;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Redemption
{
    /// <summary>
    /// COM release helper for Redemption objects.
    /// </summary>
    public class RDOObjectUtils
    {
        /// <summary>
        /// Null is ignored and release errors are swallowed, so this can be called from finally
        /// blocks.
        /// </summary>
        public static void ReleaseComObject(object item)
        {
            if (item != null)
            {
                try
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(item);
                    item = null;
                }
                catch { }
            }
        }
    }
}
