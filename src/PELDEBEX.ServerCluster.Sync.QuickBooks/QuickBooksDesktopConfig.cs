/*
 * Extends QuickBooksSyncConfig with a QuickBooksDesktopDetails object, held in a plain get/set
 * property that stays null until assigned.
 */
using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{

  [Serializable]
  public class QuickBooksDesktopConfig : QuickBooksSyncConfig
  {
    private QuickBooksDesktopDetails quickBooksDetails;

    public QuickBooksDesktopDetails QuickBooksDesktopDetails
    {
      get => quickBooksDetails;
      set => quickBooksDetails = value;
    }
  }

}
