/*
 * Works out an invoice's outstanding balance and its status id from its total, payments and due
 * date. The injected clock supplies today's date. CalculateStatus reads the stored Balance rather
 * than calling CalculateBalance, so Balance must be set before the status is computed.
 */
using System;
using System.Linq;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module;

public class InvoiceUtils : IInvoiceUtils
{
    private readonly IDateTime _dateTime;

    public InvoiceUtils(IDateTime dateTime)
    {
        _dateTime = dateTime;
    }

    public decimal CalculateBalance(InvoiceBase invoiceBase)
    {
        if (invoiceBase == null) throw new ArgumentNullException(nameof(invoiceBase));
        var paidTotal = invoiceBase.Payments.Sum(e => e.Amount);
        var balance = invoiceBase.Total - paidTotal;
        // An overpayment clamps to zero, so a total of 100 with 120 paid gives 0, not -20.
        balance = balance < decimal.Zero ? decimal.Zero : balance;
        return balance;
    }

    public Guid CalculateStatus(InvoiceBase invoiceBase)
    {
        if (invoiceBase == null) throw new ArgumentNullException(nameof(invoiceBase));

        if (invoiceBase.Type == InvoiceType.Estimate)
        {
            if (_dateTime.Now.Date > invoiceBase.DueDate)
                return InvoiceConstants.EstimateOverdueId;
            return InvoiceConstants.EstimateNotOverdueId;
        }

        // Order matters: a zero balance counts as paid even past the due date, and overdue is
        // checked before unpaid or partial. Estimates depend on the date alone.
        if (invoiceBase.Balance == decimal.Zero)
            return InvoiceConstants.InvoicePaidId;
        if (_dateTime.Now.Date > invoiceBase.DueDate)
            return InvoiceConstants.InvoiceOverdueId;
        if (invoiceBase.Balance == invoiceBase.Total)
            return InvoiceConstants.InvoiceUnPaidId;
        if (invoiceBase.Total > invoiceBase.Balance)
            return InvoiceConstants.InvoicePartialId;

        // Reached only when Balance is greater than Total.
        return Guid.Empty;
    }
}
