/*
 * Declares a contract for a service started with an integer port and later stopped.
 */
namespace PELDEBEX.Client.Outlook {
  public interface IWebApiService {
    void Start(int port);
    void Stop();
  }
}
