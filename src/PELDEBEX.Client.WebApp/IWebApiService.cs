/*
 * Declares a web API service started on a given port and stopped.
 */
namespace PELDEBEX.Client.WebApp
{
    public interface IWebApiService
    {
        void Start(int port);
        void Stop();

    }
}
