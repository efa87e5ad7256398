/*
 * Carries a pair of JalneLixCustomer values, before and after a type change, fixed at construction
 * through readonly fields and exposed only through read-only properties.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
  public class CustomerTypeChangeMessage
  {

    private readonly JalneLixCustomer oldCustomer;
    private readonly JalneLixCustomer newCustomer;

    public CustomerTypeChangeMessage(JalneLixCustomer oldCustomer, JalneLixCustomer newCustomer)
    {
      this.oldCustomer = oldCustomer;
      this.newCustomer = newCustomer;
    }

    public JalneLixCustomer OldCustomer => oldCustomer;

    public JalneLixCustomer NewCustomer => newCustomer;

  }
}
