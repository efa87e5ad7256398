namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// A background worker that its host starts and stops.
    /// </summary>
    public interface IMonitor
    {
        void Start();

        void Stop();
    }
}
