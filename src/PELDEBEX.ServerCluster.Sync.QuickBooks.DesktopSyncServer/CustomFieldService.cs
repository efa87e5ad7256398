/*
 * Reads and writes QuickBooks Desktop custom fields (DataExt entries) on one customer or one
 * invoice by filling in the QBFC request and response hooks that BaseItemService calls. Reads
 * query the owner record with its DataExtRet elements and fold each name/value pair into a
 * dictionary entity. Writes send one DataExtAdd, DataExtMod or DataExtDel request per field. Two
 * instance fields carry state from the public methods into the hooks: customFieldRefType picks
 * invoice or customer for queries and is set before Get, and dataExtItem names the owner and field
 * for deletes and is set before Delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QBFC13Lib;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class CustomFieldService : BaseItemService<QuickBooksCustomFieldDictionaryAgent, object>, ICustomFieldService
    {
        /// <summary>
        /// Describes the single field the delete hook removes, because that hook reads only this
        /// field. UpdateAllCustomField replaces it before each Delete call.
        /// </summary>
        private QuickBooksCustomFieldDictionarySettingAgent dataExtItem = new QuickBooksCustomFieldDictionarySettingAgent();
        /// <summary>
        /// Chooses the record kind for queries. Any value but Invoice, including the initial
        /// Unknown, makes the query target a customer.
        /// </summary>
        private CustomFieldRefType customFieldRefType = CustomFieldRefType.Unknown;

        protected override string FindIdByEntity(QuickBooksCustomFieldDictionaryAgent entity)
        {
            return entity.OwnerId;
        }

        /// <summary>
        /// Builds a query for exactly one record by id and asks for its DataExtRet elements,
        /// limited to owner "0", the same owner the add, modify and delete requests use. The record
        /// kind comes from customFieldRefType, so GetAllCustomField sets that field first.
        /// </summary>
        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            if (this.customFieldRefType == CustomFieldRefType.Invoice)
            {
                var query = msgSetRequest.AppendInvoiceQueryRq();
                query.ORInvoiceQuery.TxnIDList.Add(id);

                query.IncludeRetElementList.Add("DataExtRet");
                query.OwnerIDList.Add("0");

            }
            else
            {
                var query = msgSetRequest.AppendCustomerQueryRq();
                query.ORCustomerListQuery.ListIDList.Add(id);

                query.IncludeRetElementList.Add("DataExtRet");
                query.OwnerIDList.Add("0");
            }
        }

        /// <summary>
        /// A query by modification date is not available for custom fields, so any call throws.
        /// </summary>
        protected override void InitRequestQueryMsgSet(IMsgSetRequest msgSetRequest, DateTime? modifiedAfter = null)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The entity must be the setting subtype, since only it carries CurrentFieldName, the one
        /// field this request adds. The local variable hides the dataExtItem field, so the delete
        /// state is neither read nor changed here.
        /// </summary>
        protected override void InitRequestSaveMsgSet(IMsgSetRequest msgsetRequest, QuickBooksCustomFieldDictionaryAgent entity)
        {
            QuickBooksCustomFieldDictionarySettingAgent dataExtItem = entity as QuickBooksCustomFieldDictionarySettingAgent;
            if (dataExtItem == null) throw new Exception("unexpected");

            var add = msgsetRequest.AppendDataExtAddRq();

            AddItem(entity.OwnerId, add, entity, dataExtItem.CurrentFieldName);
        }

        /// <summary>
        /// Works like the save hook but builds a DataExtMod request. The owner id and the field
        /// name both come from the entity, not from the existing record.
        /// </summary>
        protected override void InitRequestUpdateMsgSet(IMsgSetRequest msgsetRequest, IQBBase existItem, QuickBooksCustomFieldDictionaryAgent entity)
        {
            QuickBooksCustomFieldDictionarySettingAgent dataExtItem = entity as QuickBooksCustomFieldDictionarySettingAgent;
            if (dataExtItem == null) throw new Exception("unexpected");

            var mod = msgsetRequest.AppendDataExtModRq();

            UpdateItem(dataExtItem.OwnerId, mod, entity, dataExtItem.CurrentFieldName);
        }

        /// <summary>
        /// The id argument is not read. Owner, kind and field name all come from dataExtItem, so
        /// the caller sets that field before Delete. Invoices are addressed by TxnID and every
        /// other kind by customer ListID.
        /// </summary>
        protected override void InitRequestDeleteMsgSet(IMsgSetRequest msgSetRequest, string id)
        {
            if (dataExtItem.RefType == CustomFieldRefType.Invoice)
            {
                var del = msgSetRequest.AppendDataExtDelRq();

                del.OwnerID.SetValue("0");
                del.DataExtName.SetValue(dataExtItem.CurrentFieldName);
                del.ORListTxn.TxnDataExt.TxnDataExtType.SetValue(ENTxnDataExtType.tdetInvoice);
                del.ORListTxn.TxnDataExt.TxnID.SetValue(dataExtItem.OwnerId);
            }
            else
            {
                var del = msgSetRequest.AppendDataExtDelRq();

                del.OwnerID.SetValue("0");
                del.DataExtName.SetValue(dataExtItem.CurrentFieldName);
                del.ORListTxn.ListDataExt.ListDataExtType.SetValue(ENListDataExtType.ldetCustomer);
                del.ORListTxn.ListDataExt.ListObjRef.ListID.SetValue(dataExtItem.OwnerId);
            }

        }

        /// <summary>
        /// Query responses yield a one-item list built from the first non-null record only. Add and
        /// modify responses merge the returned name/value pair into the original entity, or into a
        /// new one when none is passed. A query that returns no non-null record falls out of its
        /// branch and reaches the throw at the end, as does any other response type.
        /// </summary>
        protected override IList<QuickBooksCustomFieldDictionaryAgent> ConvertResponse(ENResponseType responseType, IResponse response, QuickBooksCustomFieldDictionaryAgent original = null)
        {
            if (responseType == ENResponseType.rtCustomerQueryRs)
            {
                var retList = (ICustomerRetList)response.Detail;

                for (int i = 0; i < retList.Count; i++)
                {
                    var ret = retList.GetAt(i);
                    if (ret != null)
                    {
                        var item = ConvertQbToEntity(ret);
                        return new List<QuickBooksCustomFieldDictionaryAgent>() { item };
                    }
                }
            }
            else if (responseType == ENResponseType.rtInvoiceQueryRs)
            {
                var retList = (IInvoiceRetList)response.Detail;

                for (int i = 0; i < retList.Count; i++)
                {
                    var ret = retList.GetAt(i);
                    if (ret != null)
                    {
                        var item = ConvertInvoiceRetToEntity(ret);
                        return new List<QuickBooksCustomFieldDictionaryAgent>() { item };
                    }
                }
            }
            else if (responseType == ENResponseType.rtDataExtAddRs
                || responseType == ENResponseType.rtDataExtModRs)
            {
                // An add or modify response holds a single DataExtRet, not a list, so at most one
                // entry is merged.
                var result2 = new List<QuickBooksCustomFieldDictionaryAgent>();
                var ret = (IDataExtRet)response.Detail;
                if (ret != null)
                {
                    var item = ConvertDataExtRetToEntity(ret, original);
                    result2.Add(item);
                }

                return result2;
            }

            throw new NotImplementedException();
        }

        protected override IList<object> ConvertResponseToHeader(ENResponseType responseType, IResponse response)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gives the base class the first non-null customer or invoice record as the existing item.
        /// An empty result or any other response type throws.
        /// </summary>
        protected override IList<IQBBase> ConvertResponseToQbBase(ENResponseType responseType, IResponse response)
        {

            if (responseType == ENResponseType.rtCustomerQueryRs)
            {
                var retList = (ICustomerRetList)response.Detail;
                for (int i = 0; i < retList.Count; i++)
                {
                    var ret = retList.GetAt(i);
                    if (ret != null)
                    {
                        return new List<IQBBase>() { ret };
                    }
                }
            }
            else if (responseType == ENResponseType.rtInvoiceQueryRs)
            {
                var retList = (IInvoiceRetList)response.Detail;
                for (int i = 0; i < retList.Count; i++)
                {
                    var ret = retList.GetAt(i);
                    if (ret != null)
                    {
                        return new List<IQBBase>() { ret };
                    }
                }
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// Sets the shared kind before Get, because the query hook reads it while building the
        /// request.
        /// </summary>
        public async Task<QuickBooksCustomFieldDictionaryAgent> GetAllCustomField(string ownerId, CustomFieldRefType customFieldRefType)
        {
            this.customFieldRefType = customFieldRefType;
            var result = await this.Get(ownerId);
            return result;
        }

        /// <summary>
        /// Sends one add request per field with both a non-blank name and a non-blank value, and
        /// returns the result of the last save, or null when no field qualified. For example,
        /// {"Color":"Red","Size":""} sends a single request for Color. Each request gets a clone,
        /// so changing CurrentFieldName on the next pass does not change an entity already handed
        /// to Save.
        /// </summary>
        public async Task<QuickBooksCustomFieldDictionaryAgent> SaveAllCustomField(string ownerId, QuickBooksCustomFieldDictionaryAgent entity)
        {
            if (entity == null) return null;

            QuickBooksCustomFieldDictionaryAgent result = null;
            QuickBooksCustomFieldDictionarySettingAgent item = new QuickBooksCustomFieldDictionarySettingAgent()
            {
                OwnerId = entity.OwnerId,
                RefType = entity.RefType,
                CustomFieldDictionary = entity.CustomFieldDictionary
            };

            // Loops over a snapshot list of the dictionary entries rather than the dictionary
            // itself.
            var dic = item.CustomFieldDictionary.ToList();
            foreach (var field in dic)
            {
                if (string.IsNullOrWhiteSpace(field.Key) || string.IsNullOrWhiteSpace(field.Value)) continue;

                item.CurrentFieldName = field.Key;
                result = await this.Save(item.Clone());
            }

            return result;
        }

        /// <summary>
        /// Makes the stored fields match the new dictionary, then reads them back. For example,
        /// with stored {A:1,B:2} and new {A:1,C:3}, C is added, A is left alone and B is deleted. A
        /// key kept with a blank value differs from its stored value, so it is first modified and
        /// then deleted by the second loop.
        /// </summary>
        public async Task<QuickBooksCustomFieldDictionaryAgent> UpdateAllCustomField(string ownerId, QuickBooksCustomFieldDictionaryAgent entity)
        {
            if (entity?.CustomFieldDictionary == null) return null;

            QuickBooksCustomFieldDictionarySettingAgent item = new QuickBooksCustomFieldDictionarySettingAgent()
            {
                OwnerId = entity.OwnerId,
                RefType = entity.RefType,
                CustomFieldDictionary = entity.CustomFieldDictionary
            };

            // This read also sets customFieldRefType to the entity's kind for the final reload.
            var exist = await this.GetAllCustomField(ownerId, entity.RefType);
            var existData = exist.CustomFieldDictionary;
            foreach (var field in item.CustomFieldDictionary)
            {
                string value;
                // A field missing from the current set is added, unless its value is blank as in
                // SaveAllCustomField; a present one is modified only when its value differs, so
                // unchanged fields send no request.
                if (!existData.TryGetValue(field.Key, out value))
                {
                    if (string.IsNullOrWhiteSpace(field.Value)) continue;
                    item.CurrentFieldName = field.Key;
                    await this.Save(item.Clone());
                    continue;
                }

                if (field.Value != value)
                {
                    item.CurrentFieldName = field.Key;
                    await this.Update(item.Clone());
                }
            }

            // Deletes each stored field that is missing from the new dictionary or blank in it.
            // The delete hook reads only dataExtItem, so a new one is assigned before every
            // Delete. Its owner is the ownerId argument, not entity.OwnerId.
            foreach (var field in existData)
            {
                if (!item.CustomFieldDictionary.ContainsKey(field.Key) ||
                    string.IsNullOrWhiteSpace(item.CustomFieldDictionary[field.Key]))
                {
                    this.dataExtItem = new QuickBooksCustomFieldDictionarySettingAgent()
                    {
                        OwnerId = ownerId,
                        RefType = entity.RefType,
                        CurrentFieldName = field.Key
                    };
                    await this.Delete(null);
                }
            }

            // Reads the record again so the result shows the state after all the adds, modifies
            // and deletes.
            var result = await this.GetAllCustomField(ownerId, entity.RefType);
            return result;
        }

        /// <summary>
        /// Builds a plain name-to-value dictionary from a DataExtRet list. A null list gives an
        /// empty dictionary and blank names are skipped. When a name repeats, the later entry wins.
        /// </summary>
        public IDictionary<string, string> GetFromExtItems(IDataExtRetList dataExtRetList)
        {
            IDictionary<string, string> value = new Dictionary<string, string>();
            if (dataExtRetList == null) return new Dictionary<string, string>();

            int count = dataExtRetList.Count;
            for (int i = 0; i < count; i++)
            {
                var item = dataExtRetList.GetAt(i);
                var name = GetStringValue(item.DataExtName);
                if(!string.IsNullOrWhiteSpace(name))
                value[name] = GetStringValue(item.DataExtValue);
            }

            return value;
        }

        /// <summary>
        /// Reads the raw name and value directly, not through GetStringValue. A blank or missing
        /// name leaves the entity unchanged.
        /// </summary>
        private QuickBooksCustomFieldDictionaryAgent ConvertDataExtRetToEntity(IDataExtRet ret, QuickBooksCustomFieldDictionaryAgent result)
        {
            if (result == null) result = new QuickBooksCustomFieldDictionaryAgent();

            var dataExtName = ret?.DataExtName?.GetValue();
            var dataExtValue = ret?.DataExtValue?.GetValue();

            if (!string.IsNullOrWhiteSpace(dataExtName))
            {
                result[dataExtName] = dataExtValue;
            }

            return result;
        }

        /// <summary>
        /// Folds every named DataExt entry of a customer into the entity. A later duplicate name
        /// overwrites an earlier one, and a record without a DataExt list gives an empty entity.
        /// </summary>
        private QuickBooksCustomFieldDictionaryAgent ConvertQbToEntity(ICustomerRet ret, QuickBooksCustomFieldDictionaryAgent result = null)
        {
            if (result == null) result = new QuickBooksCustomFieldDictionaryAgent();

            if (ret?.DataExtRetList != null)
            {
                int count = ret.DataExtRetList.Count;

                for (int i = 0; i < count; i++)
                {
                    var item = ret.DataExtRetList.GetAt(i);
                    var name = GetStringValue(item.DataExtName);
                    if(!string.IsNullOrWhiteSpace(name))
                    result[name] = GetStringValue(item.DataExtValue);
                }
            }

            return result;
        }

        /// <summary>
        /// Works the same way as the customer conversion, but reads the data extensions of an
        /// invoice record.
        /// </summary>
        private QuickBooksCustomFieldDictionaryAgent ConvertInvoiceRetToEntity(IInvoiceRet ret, QuickBooksCustomFieldDictionaryAgent result = null)
        {
            if (result == null) result = new QuickBooksCustomFieldDictionaryAgent();

            if (ret?.DataExtRetList != null)
            {
                int count = ret.DataExtRetList.Count;

                for (int i = 0; i < count; i++)
                {
                    var item = ret.DataExtRetList.GetAt(i);
                    var name = GetStringValue(item.DataExtName);
                    if (!string.IsNullOrWhiteSpace(name))
                        result[name] = GetStringValue(item.DataExtValue);
                }
            }

            return result;
        }

        /// <summary>
        /// Fills a DataExtAdd for the field fullName, taking its value from the entity's entry of
        /// that name. An invoice is addressed by transaction id, and any other kind is treated as a
        /// customer and addressed by list id.
        /// </summary>
        private void AddItem(string customFieldOwnerId, IDataExtAdd add, QuickBooksCustomFieldDictionaryAgent entity, string fullName)
        {
            if (entity.RefType == CustomFieldRefType.Invoice)
            {
                add.OwnerID.SetValue("0");
                add.DataExtName.SetValue(fullName);
                add.ORListTxnWithMacro.TxnDataExtWithMacro.TxnDataExtType.SetValue(ENTxnDataExtType.tdetInvoice);
                add.ORListTxnWithMacro.TxnDataExtWithMacro.TxnID.SetValue(customFieldOwnerId);

                var value = entity[fullName];
                add.DataExtValue.SetValue(value);
            }
            else
            {
                add.OwnerID.SetValue("0");
                add.DataExtName.SetValue(fullName);

                add.ORListTxnWithMacro.ListDataExt.ListDataExtType.SetValue(ENListDataExtType.ldetCustomer);
                add.ORListTxnWithMacro.ListDataExt.ListObjRef.ListID.SetValue(customFieldOwnerId);

                var value = entity[fullName];
                add.DataExtValue.SetValue(value);
            }
        }

        /// <summary>
        /// The modify counterpart of AddItem, with the same owner "0", the same target choice and
        /// the same lookup of the value by fullName.
        /// </summary>
        private void UpdateItem(string customFieldRefTypeId, IDataExtMod mod,
            QuickBooksCustomFieldDictionaryAgent entity, string fullName)
        {
            if (entity.RefType == CustomFieldRefType.Invoice)
            {
                mod.OwnerID.SetValue("0");
                mod.DataExtName.SetValue(fullName);
                mod.ORListTxn.TxnDataExt.TxnDataExtType.SetValue(ENTxnDataExtType.tdetInvoice);
                mod.ORListTxn.TxnDataExt.TxnID.SetValue(customFieldRefTypeId);

                var value = entity[fullName];
                mod.DataExtValue.SetValue(value);
            }
            else
            {
                mod.OwnerID.SetValue("0");
                mod.DataExtName.SetValue(fullName);

                mod.ORListTxn.ListDataExt.ListDataExtType.SetValue(ENListDataExtType.ldetCustomer);
                mod.ORListTxn.ListDataExt.ListObjRef.ListID.SetValue(customFieldRefTypeId);

                var value = entity[fullName];
                mod.DataExtValue.SetValue(value);
            }

        }
    }
}
