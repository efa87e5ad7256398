/*
 * Refreshes invoices once a day on a timer. Start creates the timer and arms it. Each tick loads
 * the list returned by LoadAllPendingOverDue, passes every invoice to Update, and then re-arms the
 * timer for one minute past the next midnight. Stop only disables the timer, so Start must run
 * first.
 */
using System;
using System.Reflection;
using System.Timers;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module;

public class InvoiceStatusMonitor : IMonitor
{
    private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
    private readonly IInvoiceBaseService _invoiceBaseService;
    private Timer _timer;

    public InvoiceStatusMonitor(
        IInvoiceBaseService invoiceBaseService
    )
    {
        _invoiceBaseService = invoiceBaseService;
    }

    public void Start()
    {
        _timer = new Timer();
        _timer.Elapsed += OnElapsedTime;
        SetInternal();
    }

    private void OnElapsedTime(object e, ElapsedEventArgs o)
    {
        try
        {
            // The timer is switched off while the batch runs so a slow run cannot overlap the next
            // tick; the inner try lets one failed update be logged without skipping the rest.
            _timer.Enabled = false;
            var overdueInvoiceList = _invoiceBaseService.LoadAllPendingOverDue();
            foreach (var invoiceBase in overdueInvoiceList)
            {
                try
                {
                    _invoiceBaseService.Update(invoiceBase);
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, $"Problem in update invoice status");
                }
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Problem in Invoice status monitor");
        }
        finally
        {
            // Re-arming in finally keeps the daily schedule alive even when loading the list
            // throws.
            SetInternal();
        }
    }

    private void SetInternal()
    {
        var now = DateTime.Now;
        // At 22:30 the interval is 00:01 next day minus 22:30, which is 1 h 31 min or 5,460,000
        // ms.
        _timer.Interval = (now.Date.AddDays(1) //next day
            .AddMinutes(1) - now).TotalMilliseconds; //one minute
        _timer.Enabled = true;
    }

    public void Stop()
    {
        _timer.Enabled = false;
    }
}
