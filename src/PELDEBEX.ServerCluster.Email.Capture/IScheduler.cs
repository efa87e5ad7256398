/*
 * Lifecycle contract to start, pause, resume and stop a scheduled process.
 */
namespace PELDEBEX.ServerCluster.Email.Capture
{
    public interface IScheduler
    {
        void Start();
        void Pause();
        void Resume();
        void Stop();
    }
}
