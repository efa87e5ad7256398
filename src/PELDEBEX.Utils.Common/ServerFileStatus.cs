/*
 * An enum of three states; None comes first, so it is the default.
 */
namespace PELDEBEX.Utils.Common
{
    public enum ServerFileStatus
    {
        None,
        UnChanged,
        Changed,
    }
}
