/*
 * Exposes user SMS number lookups and writes by forwarding every call to an inner
 * IUserSMSNumberService handed to the base class. Reads pass straight through, while saves and
 * deletes await the inner call and then signal the message service that objects changed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public class UserSMSNumberServiceProxy : ObjectServiceProxy<UserSMSNumber, IUserSMSNumberService, IObjectMessageService>, IUserSMSNumberService
	{
        public UserSMSNumberServiceProxy(IUserSMSNumberService userSMSNumberService, IObjectMessageService objectMessageService)
            : base(userSMSNumberService, objectMessageService)
        {
        }

        #region IUserSMSNumberService Members
        /// <summary>
        /// Returns the inner service's task as is, so results and faults come straight from it and
        /// no change notification is raised.
        /// </summary>
        public Task<IList<UserSMSNumber>> LoadAllByUserId(Guid userId)
        {
            return m_objectService.LoadAllByUserId(userId);
        }

        public Task<IList<UserSMSNumber>> LoadAllByPhoneNumber(string phoneNumber)
        {
            return m_objectService.LoadAllByPhoneNumber(phoneNumber);
        }

        public Task<Guid> GetDefaultUserIdByPhoneNumber(string phoneNumber)
        {
            return m_objectService.GetDefaultUserIdByPhoneNumber(phoneNumber);
        }

        /// <summary>
        /// OnChanged runs only after the awaited save completes; if the save throws, the exception
        /// propagates and no notification is sent.
        /// </summary>
        public async System.Threading.Tasks.Task SaveOrUpdate(UserSMSNumber userSMSNumber)
        {
            await m_objectService.SaveOrUpdate(userSMSNumber);

            m_objectMessageService.OnChanged();
        }

        /// <summary>
        /// Follows the same order as SaveOrUpdate, with notification only after a delete that did
        /// not throw.
        /// </summary>
        public async System.Threading.Tasks.Task DeleteByUserId(Guid userId, string smsNumber)
        {
            await m_objectService.DeleteByUserId(userId, smsNumber);

            m_objectMessageService.OnChanged();
        }
        #endregion
    }
}
