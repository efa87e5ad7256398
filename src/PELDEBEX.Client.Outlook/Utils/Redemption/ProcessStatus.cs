/*
 * Holds a single FormState value as a settable property.
 */
namespace PELDEBEX.Utils.Redemption
{
    public class ProcessStatus
    {
        public FormState FormState { get; set; }
    }
}
