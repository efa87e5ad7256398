/*
 * For each user who has EMM_GROUP_TBL rows matching the double "Last 7 Days" LIKE pattern, sets
 * those rows' recipientID to that user's highest recipientID in recipient_tbl. All reads and
 * updates share one RepeatableRead transaction, which is committed after the loop.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Database;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData14 : IUpdateData
    {
        public void Run(Access access)
        {
            access.BeginTransaction(IsolationLevel.RepeatableRead);
            // GROUP BY returns each user once, so every user gets one lookup and one update no
            // matter how many of their groups match.
            foreach (int userID in GetUserIDsWithMaxArchiveDefinedMoreThanOneGroup(access))
            {
                int recipientID = GetGreatestRecipientID(access, userID);
                SetRecipientIDToGroupArchive(access, userID, recipientID);
            }

            access.CommitTransaction();
        }

        private static int GetGreatestRecipientID(Access access, int userID)
        {
            Parameters parameters = new Parameters();
            parameters.Add("userID", userID);
            // MAX picks the greatest recipientID; for example, recipients 4, 9 and 7 give 9.
            access.Query("SELECT MAX(recipientID) FROM recipient_tbl WHERE user_id = @userID", parameters, 30);
            return DataBroker.LoadListOne<int>(access);
        }

        private static void SetRecipientIDToGroupArchive(Access access, int userID, int recipientID)
        {
            Parameters parameters = new Parameters();
            parameters.Add("recipientID", recipientID);
            parameters.Add("userID", userID);
            // The LIKE pattern is the same text as in the selecting query, so only the group rows
            // that caused the user to be selected are updated.
            access.ExecuteCommand("UPDATE EMM_GROUP_TBL SET recipientID = @recipientID WHERE userID = @userID AND GROUP_DEFINITION LIKE '%AND ([Last 7 Days]:%AND ([Last 7 Days]:%'", parameters, 30);
        }

        private static IEnumerable<int> GetUserIDsWithMaxArchiveDefinedMoreThanOneGroup(Access access)
        {
            access.Query("SELECT userID FROM EMM_GROUP_TBL WHERE GROUP_DEFINITION LIKE '%AND ([Last 7 Days]:%AND ([Last 7 Days]:%' GROUP BY userID", null, 30);
            return DataBroker.LoadList<int>(access);
        }
    }
}
