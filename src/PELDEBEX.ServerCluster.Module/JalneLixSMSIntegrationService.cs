/*
 * Each generic call is passed to the matching JalneLixSMS service. Init goes to the init service,
 * phone number loading to the phone number service, monitor registration to the received-event
 * monitor, and Send to the send service, with the request and response converted on the way.
 */
using System;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Adapts the generic SMS integration contract onto the JalneLixSMS services.
    /// </summary>
    public class JalneLixSMSIntegrationService : IJalneLixSMSIntegrationService, ISMSIntegrationService
    {
        private readonly IJalneLixSMSPhoneNumberService _jalneLixSMSPhoneNumberService;
        private readonly IJalneLixSMSMessageReceivedEventMonitor _jalneLixSMSMessageReceivedEventMonitor;
        private readonly IJalneLixSMSSendService _jalneLixSMSSendService;
        private readonly IJalneLixSMSInitService _jalneLixSMSInitService;

        public JalneLixSMSIntegrationService(IJalneLixSMSPhoneNumberService jalneLixSMSPhoneNumberService,
            IJalneLixSMSMessageReceivedEventMonitor jalneLixSMSMessageReceivedEventMonitor,
            IJalneLixSMSSendService jalneLixSMSSendService,
            IJalneLixSMSInitService jalneLixSMSInitService)
        {
            _jalneLixSMSPhoneNumberService = jalneLixSMSPhoneNumberService;
            _jalneLixSMSMessageReceivedEventMonitor = jalneLixSMSMessageReceivedEventMonitor;
            _jalneLixSMSSendService = jalneLixSMSSendService;
            _jalneLixSMSInitService = jalneLixSMSInitService;
        }

        /// <summary>
        /// Fixed name returned by every instance; it is not read from settings.
        /// </summary>
        public string ProviderName {
            get { return @"JalneLixSMS"; }
        }

        public System.Threading.Tasks.Task Init()
        {
            return _jalneLixSMSInitService.Init();
        }

        /// <summary>
        /// Wraps the phone number list unchanged in the generic response type.
        /// </summary>
        public async Task<SMSLoadAllPhoneNumbersResponse> LoadAllPhoneNumbers()
        {
            SMSLoadAllPhoneNumbersResponse smsLoadAllPhoneNumbersResponse = new SMSLoadAllPhoneNumbersResponse();
            smsLoadAllPhoneNumbersResponse.PhoneNumbers = await _jalneLixSMSPhoneNumberService.LoadAll();
            return smsLoadAllPhoneNumbersResponse;
        }

        /// <summary>
        /// Conversion happens on both sides of the awaited send, and exceptions from the send
        /// service pass straight to the caller.
        /// </summary>
        public async Task<SMSSendResponse> Send(SMSSendRequest smsSendRequest)
        {
            JalneLixSMSSendRequest jalneLixSMSSendRequest = GetJalneLixSMSSendRequest(smsSendRequest);
            JalneLixSMSSendResponse jalneLixSMSSendResponse = await _jalneLixSMSSendService.Send(jalneLixSMSSendRequest);
            return GetSMSSendResponse(jalneLixSMSSendResponse);
        }

        public System.Threading.Tasks.Task AddReceiveMessageMonitor(ISMSReceiveMessageMonitor smsReceiveMessageMonitor)
        {
            return _jalneLixSMSMessageReceivedEventMonitor.AddReceiveMessageMonitor(smsReceiveMessageMonitor);
        }

        /// <summary>
        /// Maps FromNumber to SendFrom, ToNumber to SendTo and Body to TextMessage. It also adds
        /// the id of the running process's local time zone, so the request depends on the host's
        /// time zone setting.
        /// </summary>
        private JalneLixSMSSendRequest GetJalneLixSMSSendRequest(SMSSendRequest m)
        {
            return new JalneLixSMSSendRequest
            {
                TimeZoneInfoId = TimeZoneInfo.Local.Id,
                SendFrom = m.FromNumber,
                SendTo = m.ToNumber,
                TextMessage = m.Body
            };
        }

        /// <summary>
        /// Only the provider's Id and SentOn are carried over, as MessageId and ReceivedAt; nothing
        /// else from the provider response is copied.
        /// </summary>
        private SMSSendResponse GetSMSSendResponse(JalneLixSMSSendResponse m)
        {
            return new SMSSendResponse
            {
                SMSMessage = new SMSMessage
                {
                    MessageId = m.Id,
                    ReceivedAt = m.SentOn
                }
            };
        }
    }
}
