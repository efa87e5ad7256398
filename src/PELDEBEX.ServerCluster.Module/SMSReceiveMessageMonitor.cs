/*
 * Stores each incoming SMS as an unread SMSInfo owned by the default user of the receiving number.
 * Handle swaps the message's numbers so the receiving number becomes SMSNumber and the sender
 * becomes CustomerNumber, with no SMSMain link.
 */
using System;
using System.Threading.Tasks;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    public class SMSReceiveMessageMonitor : ISMSReceiveMessageMonitor
    {
        private readonly ISMSInfoService m_smsInfoService;
        private readonly IUserSMSNumberService m_userSMSNumberService;

        public SMSReceiveMessageMonitor(ISMSInfoService smsInfoService, IUserSMSNumberService userSMSNumberService)
        {
            m_smsInfoService = smsInfoService;
            m_userSMSNumberService = userSMSNumberService;
        }

        public async System.Threading.Tasks.Task Handle(SMSMessageReceivedEventArgs smsReceiveMessageEventArgs)
        {
            var smsMessage = smsReceiveMessageEventArgs.SMSMessage;
            var saveRequest = new SMSInfoSaveRequest
            {
                SMSMainId = null,
                SMSNumber = smsMessage.ToNumber,
                CustomerNumber = smsMessage.FromNumber,
                Type = SMSType.SMS,
                IsIncoming = true,
                Body = smsMessage.Text,
                IsRead = false,
                IsDraft = false,
                Status = SMSStatus.Delivered,
                SendOn = smsMessage.ReceivedAt,
            };
            // The owner is resolved before saving; Guid.Empty means no user has this number, and
            // the message is rejected with an exception instead of being saved.
            var userId = await m_userSMSNumberService.GetDefaultUserIdByPhoneNumber(saveRequest.SMSNumber);
            if (userId == Guid.Empty) throw new ApplicationException("Can not found any user with SMS Number " + saveRequest.SMSNumber + ".");
            // The user id goes into the context header before Save is called, so it is in place
            // during the save.
            ContextHeader.AddHeader("UserId", userId);
            saveRequest.UserId = userId;
            await m_smsInfoService.Save(saveRequest);
        }
    }
}
