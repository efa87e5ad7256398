/*
 * Records one SMS message as a detail under a conversation-level SMS main. The request either
 * names the main by id or is matched to one by SMS number and customer number. When no main
 * matches, a new one is created and linked to contacts or companies. Each save updates the main's
 * last-message time, summary, read flag and status from the message, then stores a new detail
 * carrying the request's own fields. Unknown senders are resolved through the SMS setting's
 * country code, the users assigned to the SMS number, and the phone number service's entity
 * search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;
using Spring.Transaction.Interceptor;
using System.Data;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Module
{
    public class SMSInfoService : ISMSInfoService
    {
        private readonly ISMSMainService _smsMainService;
        private readonly ISMSDetailService _smsDetailService;
        private readonly IPhoneNumberService _phoneNumberService;
        private readonly ISMSSettingService _smsSettingService;
        private readonly IUserSMSNumberService _userSMSNumberService;

        public SMSInfoService(ISMSMainService smsMainService, 
            ISMSDetailService smsDetailService,
            IPhoneNumberService phoneNumberService,
            ISMSSettingService smsSettingService,
            IUserSMSNumberService userSMSNumberService)
        {
            _smsMainService = smsMainService;
            _smsDetailService = smsDetailService;
            _phoneNumberService = phoneNumberService;
            _smsSettingService = smsSettingService;
            _userSMSNumberService = userSMSNumberService;
        }

        /// <summary>
        /// The main update or creation and the detail insert run in one repeatable-read
        /// transaction, so a failure in either leaves neither written.
        /// </summary>
        [Transaction(IsolationLevel.RepeatableRead)]
        public async Task<SMSInfo> Save(SMSInfoSaveRequest smsInfoSaveRequest)
        {
            if (smsInfoSaveRequest == null)
            {
                throw new ArgumentNullException("smsInfoSaveRequest");
            }

            SMSMain smsMain;
            // A missing id and Guid.Empty are treated the same, and both fall back to
            // lookup-or-create by number pair.
            if (smsInfoSaveRequest.SMSMainId == null || smsInfoSaveRequest.SMSMainId.Value == default(Guid))
            {
                smsMain = await GetSMSMain(smsInfoSaveRequest);
            }
            else
            {
                smsMain = _smsMainService.Get(smsInfoSaveRequest.SMSMainId.Value);
                if (smsMain == null)
                {
                    throw new ArgumentException("smsInfoSaveRequest.SMSMainId is not a valid value.");
                }
                // The main counts as read for outgoing messages and unread for incoming ones. The
                // detail's own IsRead comes directly from the request.
                smsMain.IsRead = !smsInfoSaveRequest.IsIncoming;
                smsMain.LastMessageTime = smsInfoSaveRequest.SendOn;
                smsMain.LastMessageSummary = smsInfoSaveRequest.Body;
                smsMain.Status = GetMainSMSStatus(smsInfoSaveRequest);
                smsMain = _smsMainService.Update(smsMain);
            }

            // The detail is saved only after the main is resolved, because it needs the main's id.
            var smsDetail = new SMSDetail()
            {
                SMSMainId = smsMain.Id,
                Type = smsInfoSaveRequest.Type,
                IsIncoming = smsInfoSaveRequest.IsIncoming,
                UserId = smsInfoSaveRequest.UserId,
                Body = smsInfoSaveRequest.Body,
                IsRead = smsInfoSaveRequest.IsRead,
                IsDraft = smsInfoSaveRequest.IsDraft,
                Status = smsInfoSaveRequest.Status,
                SentOn = smsInfoSaveRequest.SendOn,
                FailedReason = smsInfoSaveRequest.FailedReason,
            };
            smsDetail = _smsDetailService.Save(smsDetail);

            return new SMSInfo()
            {
                SMSMain = smsMain,
                SMSDetail = smsDetail
            };
        }

        /// <summary>
        /// Direction takes precedence over delivery status. An incoming message is Received
        /// whatever its Status; an outgoing message with Status Delivered is Sent, and one with any
        /// other status is Undelivered.
        /// </summary>
        private static MainSMSStatus GetMainSMSStatus(SMSInfoSaveRequest smsInfoSaveRequest)
        {
            if (smsInfoSaveRequest.IsIncoming)
            {
                return MainSMSStatus.Received;
            }
            else if (smsInfoSaveRequest.Status != SMSStatus.Delivered)
            {
                return MainSMSStatus.Undelivered;
            }

            return MainSMSStatus.Sent;
        }

        /// <summary>
        /// Returns an existing main for the SMS number and customer number pair, updated with the
        /// latest message. Otherwise it builds a new main, fills in the customer identity and saves
        /// it.
        /// </summary>
        private async Task<SMSMain> GetSMSMain(SMSInfoSaveRequest smsInfoSaveRequest)
        {
            var customerNumber = smsInfoSaveRequest.CustomerNumber;
            SMSMain smsMain = await _smsMainService.GetByCustomerNumber(smsInfoSaveRequest.SMSNumber, customerNumber);
            // For an existing main only the message-related fields are refreshed; its customer
            // name, links and IsKnown flag stay as they were.
            if (smsMain != null)
            {
                smsMain.LastMessageTime = smsInfoSaveRequest.SendOn;
                smsMain.LastMessageSummary = smsInfoSaveRequest.Body;
                smsMain.IsRead = !smsInfoSaveRequest.IsIncoming;
                smsMain.Status = GetMainSMSStatus(smsInfoSaveRequest);
                return _smsMainService.Update(smsMain);
            }

            smsMain = new SMSMain()
            {
                OwnerId = smsInfoSaveRequest.UserId,
                CreatedBy = smsInfoSaveRequest.UserId,
                ModifiedBy = smsInfoSaveRequest.UserId,
                IsRead = !smsInfoSaveRequest.IsIncoming,
                Status = GetMainSMSStatus(smsInfoSaveRequest),
                SMSNumber = smsInfoSaveRequest.SMSNumber,
                CustomerNumber = customerNumber,
                LastMessageTime = smsInfoSaveRequest.SendOn,
                LastMessageSummary = smsInfoSaveRequest.Body,
            };

            var customerInfo = smsInfoSaveRequest.CustomerInfo;
            // Caller-supplied customer info links exactly one contact or company and skips the
            // phone lookup entirely.
            if (customerInfo != null)
            {
                smsMain.CustomerName = customerInfo.CustomerName;
                if (customerInfo.EntityType == EntityType.Contact)
                {
                    smsMain.ContactIds.Add(customerInfo.EntityId);
                }
                else if (customerInfo.EntityType == EntityType.Company)
                {
                    smsMain.CompanyIds.Add(customerInfo.EntityId);
                }
                else
                {
                    throw new ArgumentException("CustomerInfo.EntityType must be either Company or Contact.");
                }

                smsMain.IsKnown = true;
            }
            else
            {
                // The setting supplies the default country code used to parse the customer number,
                // so without it the lookup cannot proceed.
                var smsSetting = await _smsSettingService.Get();
                if (smsSetting == null)
                {
                    throw new ApplicationException("SMS Setting is empty.");
                }

                // An SMS number with no assigned users fails here rather than producing a main
                // that no user's entities were searched for.
                var userSMSNumbers = await _userSMSNumberService.LoadAllByPhoneNumber(smsInfoSaveRequest.SMSNumber);
                if (userSMSNumbers.Count == 0)
                {
                    throw new ApplicationException("The SMS setting has been changed. No user is associated with phone number " + smsInfoSaveRequest.SMSNumber + ".");
                }

                // The customer number is split into country code, area code, number and extension.
                // The setting's country code applies when the number itself carries none.
                var (countryCode, areaCode, number, ext) = PhoneNumberUtil.Parse(smsInfoSaveRequest.CustomerNumber, smsSetting.CurrentCountryCode);
                PhoneNumber phoneNumber = new PhoneNumber(countryCode, areaCode, number, ext);

                // Only entities visible to users who own this SMS number are matched.
                IList<Object.Entity> entities = _phoneNumberService.FindEntities(userSMSNumbers.Select(m => m.UserId), phoneNumber);
                if (entities.Count == 0)
                {
                    // No match still saves a main, marked unknown with an empty customer name.
                    smsMain.IsKnown = false;
                    smsMain.CustomerName = "";
                }
                else
                {
                    // The name comes from the first match; a blank name falls back to the raw
                    // customer number.
                    smsMain.CustomerName = _phoneNumberService.GetName(entities[0]);
                    if (string.IsNullOrWhiteSpace(smsMain.CustomerName))
                    {
                        smsMain.CustomerName = smsInfoSaveRequest.CustomerNumber;
                    }

                    // Every matched contact and company is linked. Entities of any other type are
                    // skipped silently, unlike the exception thrown for caller-supplied info.
                    foreach (var entity in entities)
                    {
                        if (entity.EntityType == EntityType.Contact)
                        {
                            smsMain.ContactIds.Add(entity.Id);
                        }
                        else if (entity.EntityType == EntityType.Company)
                        {
                            smsMain.CompanyIds.Add(entity.Id);
                        }
                    }

                    smsMain.IsKnown = true;
                }
            }

            return _smsMainService.Save(smsMain);
        }
    }
}
