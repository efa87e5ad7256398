/*
 * Declares an empty subclass of Index that adds no members of its own.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using PELDEBEX.ServerCluster.Entity;

    public class InvoiceIndexHistory : Index
    {
    }
}
