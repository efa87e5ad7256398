/*
 * Extension that releases a COM wrapper and returns its remaining reference count.
 */
using PELDEBEX.Client.Outlook;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Redemption
{
    public static class RDOObjectUtils
    {
        public static int ReleaseComObject(this object item)
        {
            if (item != null)
            {
                try
                {
                    return System.Runtime.InteropServices.Marshal.ReleaseComObject(item);
                }
                catch { }
            }
            // A null input or a failed release returns 0.
            return 0;
        }
    }
}
