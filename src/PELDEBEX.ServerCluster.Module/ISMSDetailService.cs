/*
 * Extends the SMSDetail object service with MarkAsRead, which takes a list of ids and returns one
 * SMSMain.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public interface ISMSDetailService : IObjectService<SMSDetail>
    {
        SMSMain MarkAsRead(IList<Guid> ids);
    }
}
