/*
 * Checks which invoices the overdue run picks and which status each invoice gets, with the clock
 * fixed at 10:00 UTC on the 15th. Due builds an invoice due on the given day of the clock's month.
 */
using System;
using PELDEBEX.ServerCluster.Entity;
using Xunit;

namespace PELDEBEX.ServerCluster.Module.Tests
{
    /// <summary>
    /// The nightly invoice status run: the invoices that became overdue are picked, and each
    /// gets its status from the balance and the due date.
    /// </summary>
    public class InvoiceStatusTests
    {
        /// <summary>
        /// The status id alone is enough for the checks made here.
        /// </summary>
        private static Invoice Due(int day, decimal total, decimal balance, Guid status) =>
            new Invoice { DueDate = new DateTime(2026, 12, day), Total = total, Balance = balance, Status = new InvoiceStatus { Id = status } };

        [Fact]
        public void MonitorPicksOnlyPastDueInvoicesNotYetPaidOrOverdue()
        {
            var dao = new MemoryInvoiceBaseDao();
            // Due on the 14th, before the clock's day, and still unpaid: the only invoice that
            // should be picked.
            var pending = Due(14, 100m, 100m, InvoiceConstants.InvoiceUnPaidId);
            // One invoice is due on the clock's own day; it is not picked although its midnight
            // due time is before the clock's 10:00. The paid and the already overdue invoices are
            // left out as well.
            dao.Rows.AddRange(new InvoiceBase[]
            {
                pending,
                Due(15, 100m, 100m, InvoiceConstants.InvoiceUnPaidId),
                Due(1, 100m, 0m, InvoiceConstants.InvoicePaidId),
                Due(1, 100m, 100m, InvoiceConstants.InvoiceOverdueId),
            });
            var service = Memory.Create<InvoiceBaseService>(dao, new FixedClock());

            Assert.Same(pending, Assert.Single(service.LoadAllPendingOverDue()));
        }

        [Fact]
        public void StatusFollowsBalanceThenDueDate()
        {
            var utils = new InvoiceUtils(new FixedClock());

            // A zero balance gives Paid even though the due date has passed.
            Assert.Equal(InvoiceConstants.InvoicePaidId, utils.CalculateStatus(Due(1, 100m, 0m, Guid.Empty)));
            // A part-paid invoice that is past due gives Overdue rather than Partial.
            Assert.Equal(InvoiceConstants.InvoiceOverdueId, utils.CalculateStatus(Due(14, 100m, 40m, Guid.Empty)));
            // Due on the clock's day with the full balance open gives UnPaid, not Overdue.
            Assert.Equal(InvoiceConstants.InvoiceUnPaidId, utils.CalculateStatus(Due(15, 100m, 100m, Guid.Empty)));
            // Due later in the month with 40 of 100 open gives Partial.
            Assert.Equal(InvoiceConstants.InvoicePartialId, utils.CalculateStatus(Due(31, 100m, 40m, Guid.Empty)));
            // An estimate past its due date gives the estimate overdue id, not the invoice one.
            Assert.Equal(InvoiceConstants.EstimateOverdueId, utils.CalculateStatus(new Estimate { DueDate = new DateTime(2026, 12, 14) }));
        }
    }
}
