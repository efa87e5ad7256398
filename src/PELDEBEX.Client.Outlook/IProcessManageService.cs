/*
 * Declares a contract pairing a Stop call with a CancellationToken that callers can observe.
 */
using System.Threading;
namespace PELDEBEX.Client.Outlook {
  public interface IProcessManageService {
    void Stop();
    CancellationToken Token { get; }
  }
}
