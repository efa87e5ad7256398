/*
 * Six fixed Guid identifiers, each parsed once at type initialization from a 32-hex-digit string.
 * Guid is a struct, so readonly fields keep these values from ever being replaced.
 */
using System;

namespace PELDEBEX.ServerCluster.Module
{
    public class InvoiceConstants
    {
        public static readonly Guid InvoiceUnPaidId = new Guid("A100865FC07743338CF20B74FC8DBACF");
        public static readonly Guid InvoicePaidId = new Guid("F6141F05FFD74EE19E17D98E492D339D");
        public static readonly Guid InvoicePartialId = new Guid("175F22B23CBE41FE8662A7BFBCF68751");
        public static readonly Guid InvoiceOverdueId = new Guid("A7E7B618B956438E97B113CFA097F256");
        public static readonly Guid EstimateNotOverdueId = new Guid("17D59F2A723A497B9DC0ED416368DC60");
        public static readonly Guid EstimateOverdueId = new Guid("5344DEA5A4DF4E888D7962B913202F67");
    }
}
