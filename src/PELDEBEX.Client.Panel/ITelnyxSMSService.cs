/*
 * Declares a contract that returns an integer part count for message text.
 */
namespace PELDEBEX.Client.Panel
{
    public interface ITelnyxSMSService
    {
        int GetPartNum(string text);
    }
}
