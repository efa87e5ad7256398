/*
 * Manages phone stage records on the property object base and adds two things: finding the default
 * stage, and checking whether any phone still refers to a stage. It keeps its own typed stage data
 * access object and a phone data access object for that check.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Permission;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
    public class PhoneStageService : PropertyObjectService<PhoneStage>, IPhoneStageService
    {
        private readonly IPhoneDao m_phoneDao;
        private readonly IPhoneStageDao m_phoneStageDao;
        public PhoneStageService(
            IPhoneStageDao phoneStageDao,
            IPhoneDao phoneDao)
            : base(phoneStageDao)
        {
            m_phoneDao = phoneDao;
            m_phoneStageDao = phoneStageDao;
        }

        /// <summary>
        /// First throws if no stage is flagged default; if several are flagged, whichever the query
        /// yields first is returned.
        /// </summary>
        public PhoneStage GetDefaultStage()
        {
            return m_phoneStageDao.GetQuery().First(e => e.IsDefault);
        }

        /// <summary>
        /// An empty id returns false without querying. Otherwise the result is true as soon as any
        /// phone's stage has this id.
        /// </summary>
        public override bool IsUsed(System.Guid id)
        {
            if (id == Guid.Empty)
            {
                return false;
            }
            if (m_phoneDao.GetQuery().Any(e => e.Stage.Id == id))
            {
                return true;
            }

            return false;
        }
    }
}
