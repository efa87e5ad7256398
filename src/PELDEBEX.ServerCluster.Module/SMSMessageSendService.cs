/*
 * Sends one outgoing SMS through the provider named in the server setting and records the attempt
 * as an outgoing SMSInfo, whether it succeeded or failed. Send validates the arguments, resolves
 * the provider's integration service from the factory, takes the numbers from a stored SMSMain
 * when an id is given, then saves the outcome through m_smsInfoService and returns what Save
 * returns. Provider errors are caught and logged, so a failed send still yields a saved record
 * with status Failed and a reason.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    public class SMSMessageSendService : ISMSMessageSendService
    {
        private static readonly ILogger s_logger = AppLogger.CreateLogger(MethodInfo.GetCurrentMethod()?.DeclaringType);
        private readonly ISMSIntegrationServiceFactory m_smsIntegrationServiceFactory;
        private readonly ISMSServerSettingService m_smsServerSettingService;
        private readonly ISMSMainService m_smsMainService;
        private readonly ISMSInfoService m_smsInfoService;

        public SMSMessageSendService(ISMSIntegrationServiceFactory smsIntegrationServiceFactory, ISMSServerSettingService smsServerSettingService, ISMSMainService smsMainService, ISMSInfoService smsInfoService)
        {
            m_smsIntegrationServiceFactory = smsIntegrationServiceFactory;
            m_smsServerSettingService = smsServerSettingService;
            m_smsMainService = smsMainService;
            m_smsInfoService = smsInfoService;
        }

        public async Task<SMSInfo> Send(SMSSendDetailArgs smsSendDetailArgs)
        {
            await ValidateData(smsSendDetailArgs);
            var setting = await m_smsServerSettingService.GetSMSServerSetting();
            // A null setting or a null provider name stops the send before any message or record
            // is made.
            if (setting?.SMSProviderName == null) throw new ApplicationException("Missing SMS Setting");
            var smsIntegrationService = m_smsIntegrationServiceFactory.Get(setting.SMSProviderName);

            var smsMainId = smsSendDetailArgs.SMSMainId;
            SMSMain smsMain = null;
            // Null and Guid.Empty both mean no SMSMain; with an id, the stored numbers override
            // those in the arguments, falling back field by field when a stored value is null.
            if (smsMainId != null && smsMainId != Guid.Empty) smsMain = m_smsMainService.Get((Guid)smsMainId);
            var request = new SMSSendRequest()
            {
                FromNumber = smsMain?.SMSNumber ?? smsSendDetailArgs.SMSNumber,
                ToNumber = smsMain?.CustomerNumber ?? smsSendDetailArgs.ToNumber,
                Body = smsSendDetailArgs.Body
            };

            SMSSendResponse response = null;
            string failedReason = null;
            bool success;
            try
            {
                response = await smsIntegrationService.Send(request);
                success = true;
            }
            catch (AggregateException ex)
            {
                s_logger.LogError(ex, "Handle Send SMS Issue");
                success = false;
                // The inner exception's message is used when present, otherwise the wrapper's own
                // message.
                failedReason = ex.InnerException?.Message ?? ex.Message;
            }
            catch (Exception ex)
            {
                s_logger.LogError(ex, "Handle Send SMS Issue");
                success = false;
                failedReason = ex.Message;
            }
            // Status and SendOn follow success: a delivered message takes its time from the
            // provider's response, a failed one the current UTC time. The record is marked read
            // and not a draft since it was written on this side.
            var saveRequest = new SMSInfoSaveRequest
            {
                SMSMainId = smsMainId,
                SMSNumber = request.FromNumber,
                CustomerNumber = request.ToNumber,
                CustomerInfo = smsSendDetailArgs.CustomerInfo,
                Type = smsSendDetailArgs.Type,
                IsIncoming = false,
                UserId = smsSendDetailArgs.UserId,
                Body = request.Body,
                IsRead = true,
                IsDraft = false,
                Status = success ? SMSStatus.Delivered : SMSStatus.Failed,
                SendOn = success ? response.SMSMessage.ReceivedAt : DateTime.UtcNow,
                FailedReason = failedReason,
            };
            return await m_smsInfoService.Save(saveRequest);
        }

        /// <summary>
        /// Runs synchronously and returns a completed task; it throws for null arguments or a body
        /// that is empty or whitespace only, so in those cases no provider call or record happens.
        /// </summary>
        private System.Threading.Tasks.Task ValidateData(SMSSendDetailArgs e)
        {
            if (e == null) throw new ArgumentNullException("e");
            if (string.IsNullOrWhiteSpace(e.Body)) throw new ArgumentNullException("e.Text");
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}
