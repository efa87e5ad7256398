/*
 * Subclass of Index that adds no members of its own.
 */
using System;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    public class InvoiceIndex : Index
    {
    }
}
