/*
 * Starts the configured SMS provider. It reads the SMS server setting, picks the matching
 * integration service from the factory by provider name, attaches the shared receive-message
 * monitor to it and then initializes it. Nothing is started when no setting exists.
 */
using System;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Module
{
    public class SMSInitService : ISMSInitService
    {
        private readonly ISMSServerSettingService _smsServerSettingService;
        private readonly ISMSReceiveMessageMonitor _smsReceiveMessageMonitor;
        private readonly ISMSIntegrationServiceFactory _smsIntegrationServiceFactory;

        public SMSInitService(ISMSReceiveMessageMonitor smsReceiveMessageMonitor,
                              ISMSIntegrationServiceFactory smsIntegrationServiceFactory,
                              ISMSServerSettingService smsServerSettingService)
        {
            _smsReceiveMessageMonitor = smsReceiveMessageMonitor;
            _smsIntegrationServiceFactory = smsIntegrationServiceFactory;
            _smsServerSettingService = smsServerSettingService;
        }

        public async System.Threading.Tasks.Task Init()
        {
            // get sms provider name
            SMSServerSetting smsServerSetting = await _smsServerSettingService.GetSMSServerSetting();
            // A null setting means no provider is configured, so Init returns without touching any
            // integration service.
            if (smsServerSetting != null)
            {
                // Get throws ApplicationException for an unregistered provider name, and that
                // exception propagates out of Init. The monitor is added before Init is awaited,
                // so it is already attached when the provider's own initialization runs.
                ISMSIntegrationService smsIntegrationService =
                    _smsIntegrationServiceFactory.Get(smsServerSetting.SMSProviderName);

                await smsIntegrationService.AddReceiveMessageMonitor(_smsReceiveMessageMonitor);
                await smsIntegrationService.Init();
            }
        }
    }
}
