/*
 * Runs a background loop that imports invoices from two fixed form sites and waits one minute
 * between passes. For each site it reads the saved start time, asks the form service for invoices
 * updated after it, and hands each one to the invoice service. After every successful save it
 * advances the start time and persists it, so a restart resumes from the last saved invoice. An
 * invoice that fails to save has its entry id recorded and is skipped. Start creates the worker
 * thread, and Stop aborts it and waits for it to end.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Extensions.Logging;
using Spring.Context.Support;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Server;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class JalneLixInvoiceFormSyncService : IJalneLixInvoiceFormSyncService
    {
        private readonly IJalneLixInvoiceService _jalneLixInvoiceService;

        private static readonly ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        private Thread _thread;

        private readonly TimeSpan _sleepTime = TimeSpan.FromMinutes(1);

        public JalneLixInvoiceFormSyncService(IJalneLixInvoiceService jalneLixInvoiceService)
        {
            _jalneLixInvoiceService = jalneLixInvoiceService;
            // ServicePointManager is static, so this sets TLS 1.2 for the whole process, not only
            // for this service.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
        }

        public void Start()
        {
            // A background thread does not keep the process alive at shutdown.
            _thread = new Thread(Run)
            {
                Name = "JalneLixInvoiceFormSyncService",
                IsBackground = true
            };
            _thread.Start();
            Logger.LogDebug("Response: Saved JalneLixInvoiceFormSync Service");
        }

        public void Stop()
        {
            if (_thread != null && _thread.IsAlive)
            {
                // Abort raises ThreadAbortException inside Run, whose handler calls ResetAbort and
                // breaks out, so Join returns once the loop has ended.
                _thread.Abort();
                _thread.Join();
            }
        }

        public void Run()
        {
            // Services are resolved from the Spring context when the worker thread starts, so the
            // context must already exist by then.
            var ctx = ContextRegistry.GetContext();
            var formService = ctx.GetObject<IJalneLixInvoiceFormService>();
            var jalneLixInvoiceFormSyncConfigDao = ctx.GetObject<IJalneLixInvoiceFormSyncConfigDao>();
            var jalneLixInvoiceFormFailedEntryDao = ctx.GetObject<IJalneLixInvoiceFormFailedEntryDao>();

            while (true)
            {
                try
                {
                    try
                    {
                        var formConfigs = new List<FormConfig>();
                        formConfigs.Add(new FormConfig
                            {
                                Url = "https://login.northwind.example",
                                FormId = 23,
                                PublicKey = "YOUR_PUBLIC_KEY",
                                PrivateKey = "YOUR_PRIVATE_KEY",
                                SiteName = "Northwind "
                            }
                        );
                        formConfigs.Add(new FormConfig
                            {
                                Url = "https://login.northwind-au.example",
                                FormId = 23,
                                PublicKey = "YOUR_PUBLIC_KEY",
                                PrivateKey = "YOUR_PRIVATE_KEY",
                                SiteName = "Northwind Australia"
                            }
                        );
                        foreach (var formConfig in formConfigs)
                        {
                            JalneLixInvoiceFormSyncConfig config = jalneLixInvoiceFormSyncConfigDao.Get(formConfig.Url);
                            // One second is added because the entries query uses >=. Without it,
                            // the entry whose ModifiedOn became StartTime would be fetched and
                            // saved again on every pass.
                            var invoices = formService.LoadAllInvoices(formConfig, config.StartTime.AddSeconds(1));
                            foreach (var invoice in invoices)
                            {
                                try
                                {
                                    _jalneLixInvoiceService.SaveOrUpdate(invoice);
                                    // StartTime takes each saved invoice's ModifiedOn in the order
                                    // the service returns them. It is written to the file after
                                    // every invoice, so progress made before a failure is kept.
                                    config.StartTime = invoice.ModifiedOn;
                                    jalneLixInvoiceFormSyncConfigDao.SaveOrUpdate(config);
                                }
                                catch (Exception e)
                                {
                                    // A failed invoice leaves StartTime unchanged and puts its
                                    // entry id in the failed-entry file. The loop then moves on to
                                    // the next invoice.
                                    jalneLixInvoiceFormFailedEntryDao.AddFailedEntryId(invoice.EntryId);
                                    Logger.LogError(e, "Unable to send JalneLix from Form");
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // An error outside a single invoice, such as a failed request or a bad
                        // total count, ends this pass for the remaining sites as well. All sites
                        // are tried again after the sleep.
                        Logger.LogError(e, "Error when trying to call the Info Form Endpoint");
                    }

                    Thread.Sleep(_sleepTime);
                }
                catch (ThreadAbortException e)
                {
                    // Without ResetAbort the runtime rethrows ThreadAbortException at the end of
                    // this handler. An abort caught by an inner handler is re-raised the same way
                    // and lands here.
                    Thread.ResetAbort();
                    Logger.LogError(e, "JalneLixInvoiceFormSyncService.Run");
                    break;
                }
                catch (Exception e)
                {
                    Logger.LogError(e, "JalneLixInvoiceFormSyncService.Run main loop failed");
                    // Sleeps before retrying so that a repeating failure does not spin the loop.
                    Thread.Sleep(_sleepTime);
                }
            }
        }
    }
}
