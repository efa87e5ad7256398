/*
 * Checks whether QuickBooks Desktop can be reached through a QBFC session by sending one customer
 * query, returning true when connecting, beginning a session and running the request all complete,
 * and false after logging any exception. The two flags record what is still open, so the finally
 * block closes only those.
 */
using Microsoft.Extensions.Logging;
using QBFC13Lib;

using System;
using System.Reflection;

using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks {
  public class CheckService : ICheckService {
    private static readonly ILogger Logger = AppLogger.CreateLogger(MethodInfo.GetCurrentMethod().DeclaringType);


    /************************************************************
     * Public Methods
     */


    /// Check quick books data access
    /// <returns>Access result</returns>
    public bool CheckAccess() {
      bool endSession = false;
      bool closeConnection = false;
      QBSessionManager sessionManager = null;

      try {
        sessionManager = new QBSessionManager();

        // Create the message set request object to hold our request
        IMsgSetRequest requestMsgSet =
          sessionManager.CreateMsgSetRequest(Global.QuickBooksCountryService, 13, 0);
        requestMsgSet.Attributes.OnError = ENRqOnError.roeContinue;


        // Query customers modified after a far future date, so nothing is returned
        ICustomerQuery customerQueryRq = requestMsgSet.AppendCustomerQueryRq();
        customerQueryRq.ORCustomerListQuery.CustomerListFilter.FromModifiedDate.SetValue(new DateTime(2099, 01, 01), false);

        sessionManager.OpenConnection("", Global.QuickBooksAppName);
        closeConnection = true;

        sessionManager.BeginSession("", ENOpenMode.omDontCare);
        endSession = true;

        // The result depends only on whether these calls throw; the response XML is logged at
        // debug level but not inspected.
        IMsgSetResponse responseSet = sessionManager.DoRequests(requestMsgSet);
        Logger.LogDebug(responseSet.ToXMLString());

        sessionManager.EndSession();
        // Each flag is cleared right after its clean close so the finally block does not close it
        // a second time.
        endSession = false;
        sessionManager.CloseConnection();
        closeConnection = false;
        return true;
      } catch (Exception e) {
        Logger.LogError(e, "Failed to check quickbooks access.");
        return false;
      } finally {
        // The session is ended before the connection is closed.
        if (endSession) sessionManager.EndSession();
        if (closeConnection) sessionManager.CloseConnection();
      }
    }
  }
}
