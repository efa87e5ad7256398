/*
 * Ties the per-key throttle to Guid keys, handing the clock straight to the base class.
 */
using System;

namespace PELDEBEX.Utils.Common
{
    public class GuidThrottlingService : ThrottlingService<Guid>
    {
        public GuidThrottlingService(IDateTime dateTime)
            : base(dateTime)
        {
        }
    }
}
