/*
 * Email provider kinds, each carrying a Description attribute with display text readable through
 * reflection.
 */
using System.ComponentModel;
using PELDEBEX.Utils.Common;


namespace PELDEBEX.ServerCluster.Email.Capture
{
    public enum EmailProvider
    {
        [Description("Normal Provider")]
        Normal = 0,
        [Description("Exchange2007 Journal")]
        Exchange2007 = 1,
    }
}
