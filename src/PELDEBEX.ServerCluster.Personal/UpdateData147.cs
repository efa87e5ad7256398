/*
 * Fills Customer_tbl.SearchID for customers whose EMM_Search rows all carry Guid.Empty as their
 * SearchID. For each such Id it reads the customer's TemplateID text and SearchTemplateID. It then
 * finds the EMM_Search row whose SearchID matches that text, ignoring case. That row's
 * SearchTemplateID, or its own Id when SearchTemplateID is NULL, is written as the customer's
 * SearchID. The method stops early at each step that yields Guid.Empty.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Database;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData147 : IUpdateData
    {
        public void Run(Access access)
        {
            foreach (var customerId in TheCustomerIdsOfTheSearchWithoutASearchId(access))
            {
                UpdateSearchId(access, customerId);
            }
        }

        private IList<Guid> TheCustomerIdsOfTheSearchWithoutASearchId(Access access)
        {
            Guid emptyGuid = Guid.Empty;
            Parameters parameters = new Parameters();
            parameters.Add("SearchID", emptyGuid);
            // The NOT IN clause drops any Id that also has a row with a real SearchID, so an Id
            // qualifies only if every one of its rows holds Guid.Empty.
            access.Query(@"SELECT DISTINCT Id FROM EMM_Search WHERE SearchID = @SearchID AND Id NOT IN (SELECT Id FROM EMM_Search WHERE SearchID <> @SearchID)", parameters, 30);
            return DataBroker.LoadList<Guid>(access);
        }

        private void UpdateSearchId(Access access, Guid customerId)
        {
            string query = @"SELECT Top 1 TemplateID, SearchTemplateID 
                           FROM Customer_tbl 
                           WHERE customer_id = @CustomerId";

            Parameters parameters = new Parameters();
            parameters.Add("CustomerId", customerId);
            access.Query(query, parameters, 30);
            string templateIdString = null;
            // If the customer has no row, the loop never runs and this stays Guid.Empty, which
            // leads to the early return.
            Guid templateId = Guid.Empty;
            using (var reader = access.Connection.ADOReader)
            {
                while (reader.Read())
                {
                    // A NULL TemplateID is kept as null, while the SearchTemplateID cast below
                    // throws if that column is NULL.
                    templateIdString = reader["TemplateID"] == DBNull.Value ? null : (string)reader["TemplateID"];
                    templateId = (Guid)reader["SearchTemplateID"];
                    // Only the first row is read, matching the TOP 1 in the query.
                    break;
                }
            }

            if (templateId == Guid.Empty)
            {
                return;
            }

            // LOWER on both sides makes the match ignore case; COALESCE returns the row's
            // SearchTemplateID, or its Id when SearchTemplateID is NULL.
            query = @"SELECT COALESCE(SearchTemplateID, Id) FROM EMM_Search WHERE LOWER(SearchID) = LOWER(@TemplateID)";
            parameters = new Parameters();
            parameters.Add("Id", templateId);
            // A null TemplateID is passed as an empty string instead of null.
            parameters.Add("TemplateID", templateIdString ?? string.Empty);
            access.Query(query, parameters, 30);
            Guid searchId = DataBroker.LoadListOne<Guid>(access);
            // When the lookup yields Guid.Empty, the customer is left unchanged.
            if (searchId == Guid.Empty)
            {
                return;
            }

            query = @"UPDATE Customer_tbl 
                    SET SearchID = @SearchID
                    WHERE Customer_ID = @CustomerId";
            parameters = new Parameters();
            parameters.Add("CustomerId", customerId);
            parameters.Add("SearchID", searchId);

            // Only the matched customer's row is updated.
            access.ExecuteCommand(query, parameters, 30);
        }
    }
}
