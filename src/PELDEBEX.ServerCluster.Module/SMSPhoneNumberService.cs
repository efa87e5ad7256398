/*
 * Lists the phone numbers available from the SMS provider named in the server setting. LoadAll
 * reads the setting, throws ApplicationException when it or its provider name is null, resolves
 * the integration service through the factory and returns the PhoneNumbers of that service's
 * LoadAllPhoneNumbers response.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    public class SMSPhoneNumberService : ISMSPhoneNumberService
    {
        private readonly ISMSIntegrationServiceFactory m_smsIntegrationServiceFactory;
        private readonly ISMSServerSettingService m_smsServerSettingService;
        public SMSPhoneNumberService(ISMSIntegrationServiceFactory smsIntegrationServiceFactory, ISMSServerSettingService smsServerSettingService)
        {
            m_smsIntegrationServiceFactory = smsIntegrationServiceFactory;
            m_smsServerSettingService = smsServerSettingService;
        }

        public async Task<IList<string>> LoadAll()
        {
            var setting = await m_smsServerSettingService.GetSMSServerSetting();
            if (setting?.SMSProviderName == null) throw new ApplicationException("Missing SMS Setting");
            var smsIntegrationService = m_smsIntegrationServiceFactory.Get(setting.SMSProviderName);
            var response = await smsIntegrationService.LoadAllPhoneNumbers();
            return response.PhoneNumbers;
        }
    }
}
