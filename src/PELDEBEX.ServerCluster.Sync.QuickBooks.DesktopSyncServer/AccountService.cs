/*
 * Maps QuickBooks Desktop account data to and from QuickBooksAccountAgent objects by overriding
 * the request and response hooks of BaseItemService. Account queries are sent without filters, and
 * account adds are filled from an agent. Each returned account element goes through one mapping
 * helper, so query and add responses both come back as a list of agents. The remaining hooks throw
 * NotImplementedException.
 */
using System;
using System.Collections.Generic;
using QBFC13Lib;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class AccountService : BaseItemService<QuickBooksAccountAgent, object>, IAccountService, IEntityService<QuickBooksAccountAgent, object>
    {
        #region 核心方法定义

        /// <summary>
        /// Query responses carry a list of account elements, while add responses carry a single
        /// one, yet both come back as a list. Null elements are skipped, so the list can be shorter
        /// than retList.Count or empty. Any other response type throws.
        /// </summary>
        protected override IList<QuickBooksAccountAgent> ConvertResponse(ENResponseType responseType, IResponse response, QuickBooksAccountAgent original = null)
        {
            if (responseType == ENResponseType.rtAccountQueryRs)
            {
                IList<QuickBooksAccountAgent> accountAgentList = new List<QuickBooksAccountAgent>();
                // The cast relies on the response type checked above: for rtAccountQueryRs, Detail
                // holds the list of matching accounts.
                IAccountRetList retList = (IAccountRetList)response.Detail;
                for (int i = 0; i < retList.Count; i++)
                {
                    var ret = retList.GetAt(i);
                    if (ret != null)
                    {
                        var accountAgent = this._findAccountAgentByAccountRetElement(ret);
                        accountAgentList.Add(accountAgent);
                    }
                }
                return accountAgentList;
            }
            else if (responseType == ENResponseType.rtAccountAddRs)
            {
                IList<QuickBooksAccountAgent> accountAgentList = new List<QuickBooksAccountAgent>();
                // For an add, Detail holds the one account that QuickBooks created, and it is
                // wrapped in a one-item list.
                IAccountRet response2 = (IAccountRet)response.Detail;
                if (response2 != null)
                {
                    var accountAgent = this._findAccountAgentByAccountRetElement(response2);
                    accountAgentList.Add(accountAgent);
                }
                return accountAgentList;
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        protected override IList<object> ConvertResponseToHeader(ENResponseType responseType, IResponse response)
        {
            throw new NotImplementedException();
        }

        protected override IList<IQBBase> ConvertResponseToQbBase(ENResponseType responseType, IResponse response)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The agent's Id holds the QuickBooks ListID copied in by the mapping helper, so it is the
        /// key used for the account.
        /// </summary>
        protected override string FindIdByEntity(QuickBooksAccountAgent entity)
        {
            return entity.Id;
        }

        protected override void InitRequestDeleteMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            throw new NotImplementedException();
        }

        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            throw new NotImplementedException();
        }

        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, DateTime? modifiedAfter = null)
        {
            // No filters are set on the request and modifiedAfter is not read here, so every
            // account is requested.
            msgSetRequest.AppendAccountQueryRq();
        }

        protected override void InitRequestSaveMsgSet(IMsgSetRequest msgsetRequest, QuickBooksAccountAgent entity)
        {
            #region 核心业务定制

            IAccountAdd itemInventoryAdd = msgsetRequest.AppendAccountAddRq();
            this._initAccountAddByAccountAgent(itemInventoryAdd, entity);

            #endregion
        }

        protected override void InitRequestUpdateMsgSet(IMsgSetRequest msgsetRequest, IQBBase existItem, QuickBooksAccountAgent entity)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region 附加方法定义

        /// <summary>
        /// ListID, the two timestamps and IsActive are read directly with GetValue. Name and Desc
        /// go through base.GetStringValue instead.
        /// </summary>
        private QuickBooksAccountAgent _findAccountAgentByAccountRetElement(IAccountRet accountRetElement)
        {
            #region 核心业务定制

            QuickBooksAccountAgent accountAgent = new QuickBooksAccountAgent();

            accountAgent.Id = accountRetElement.ListID.GetValue();
            // ToUniversalTime treats a Local or Unspecified kind as local time, so both timestamps
            // are stored in UTC.
            accountAgent.ModifiedOn = accountRetElement.TimeModified.GetValue().ToUniversalTime();
            accountAgent.CreatedOn = accountRetElement.TimeCreated.GetValue().ToUniversalTime();
            accountAgent.IsActive = accountRetElement.IsActive.GetValue();

            accountAgent.Name = base.GetStringValue(accountRetElement.Name);
            accountAgent.Desc = base.GetStringValue(accountRetElement.Desc);


            #endregion

            return accountAgent;
        }

        private void _initAccountAddByAccountAgent(IAccountAdd accountAdd, QuickBooksAccountAgent agent)
        {
            #region 核心业务定制

            // Only Name and Desc come from the agent. Every added account is created active with
            // the income account type, whatever the agent's IsActive holds.
            accountAdd.Name.SetValue(agent.Name);
            accountAdd.IsActive.SetValue(true);
            accountAdd.AccountType.SetValue(ENAccountType.atIncome);
            accountAdd.Desc.SetValue(agent.Desc);

            #endregion
        }

        #endregion
    }
}
