/*
 * Reads OutlookCalendarExclusion records for a single owner inside read-only Spring transactions.
 * The DAO given to the constructor is handed to the ObjectService base, which exposes it as
 * m_objectDao, and both methods filter its query by OwnerId.
 */
using System;
using Spring.Transaction;
using Spring.Transaction.Interceptor;

using System.Collections.Generic;
using System.Linq;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
  public class OutlookCalendarExclusionService : ObjectService<OutlookCalendarExclusion>, IOutlookCalendarExclusionService
  {
    #region Constructor
    public OutlookCalendarExclusionService(IOutlookCalendarExclusionDao outlookCalendarExclusionDao)
      : base(outlookCalendarExclusionDao)
    {
    }
    #endregion

    #region Public Methods

    [Transaction(ReadOnly = true)]
    public IList<OutlookCalendarExclusion> LoadAll(Guid ownerId)
    {
      // ToList loads the rows while the transaction is still open; an owner with no exclusions
      // gets an empty list, not null.
      return m_objectDao.GetQuery<OutlookCalendarExclusion>().Where(x => x.OwnerId == ownerId).ToList();
    }

    [Transaction(ReadOnly = true)]
    public int Count(Guid ownerId)
    {
      // Counts through the query without loading the matching records into a list here.
      return m_objectDao.GetQuery<OutlookCalendarExclusion>().Where(x => x.OwnerId == ownerId).Count();
    }

    #endregion 
  }
}
