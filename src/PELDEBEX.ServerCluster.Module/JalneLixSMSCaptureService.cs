/*
 * Looks up stored SMS capture records by a set of SMS ids, inside a read-only transaction. The
 * lookup runs synchronously under an async signature.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using PELDEBEX.ServerCluster.Object;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
    public class JalneLixSMSCaptureService : ObjectService<JalneLixSMSCapture>, IJalneLixSMSCaptureService
    {
        public JalneLixSMSCaptureService(IJalneLixSMSCaptureDao jalneLixSMSCaptureDao) : base(jalneLixSMSCaptureDao)
        {
            
        }

        [Transaction(ReadOnly = true)]
        public async Task<IList<JalneLixSMSCapture>> LoadAll(IEnumerable<string> smsIds)
        {
            await System.Threading.Tasks.Task.CompletedTask;
            // Keeps each capture whose RealId is in smsIds. Empty input gives an empty list, and
            // duplicate ids don't duplicate the results.
            return m_objectDao.GetQuery().Where(t => smsIds.Contains(t.RealId)).ToList();
        }
    }
}
