// Stand-in for the QuickBooks host's company data: the records are kept as the XML elements that
// the response objects read (CustomerRet, InvoiceRet, ...), and each request is run against them:
// queries with their ID, name and modified-date filters, adds that get a ListID/TxnID, modifies
// that must bring the current EditSequence, list deletes and data extensions (custom fields).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace QBFC13Lib
{
    internal sealed class Company
    {
        private static readonly string[] TxnTypes = { "Invoice", "Estimate", "ReceivePayment" };
        private static readonly Dictionary<string, string[]> RefLists = new Dictionary<string, string[]>
        {
            { "CustomerRef", new[] { "Customer" } },
            { "ParentRef", new[] { "Customer" } },
            { "ItemRef", new[] { "ItemService", "ItemNonInventory" } },
            { "SalesTaxCodeRef", new[] { "SalesTaxCode" } },
            { "TermsRef", new[] { "StandardTerms" } },
            { "PaymentMethodRef", new[] { "PaymentMethod" } },
            { "AccountRef", new[] { "Account" } },
            { "CurrencyRef", new[] { "Currency" } },
        };
        private static readonly Dictionary<string, string> RetNames = new Dictionary<string, string>
        {
            { "ORSalesPurchaseMod", "ORSalesPurchase" }, { "SalesOrPurchaseMod", "SalesOrPurchase" },
            { "ORRatePriceLevel", "ORRate" }, { "AppliedToTxnAddList", "AppliedToTxnRetList" },
            { "AppliedToTxnModList", "AppliedToTxnRetList" },
        };

        private readonly XElement _root;

        private Company(XElement root) { _root = root; }

        public static Company Load(string file) => new Company(XDocument.Load(file).Root);

        public void Save(string file) => _root.Save(file);

        private static DateTime Now
        {
            get { var now = DateTime.Now; return now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond)); }
        }

        private string NextNumber()
        {
            var next = (int?)_root.Attribute("nextId") ?? 1;
            _root.SetAttributeValue("nextId", next + 1);
            return next.ToString("X", CultureInfo.InvariantCulture);
        }

        private static string Stamp() => ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString(CultureInfo.InvariantCulture);

        /// <summary>Every change gives a new EditSequence, even two in the same second.</summary>
        private static string NextEditSequence(XElement record)
        {
            var previous = long.Parse(Text(record, "EditSequence") ?? "0", CultureInfo.InvariantCulture);
            return Math.Max(previous + 1, long.Parse(Stamp(), CultureInfo.InvariantCulture)).ToString(CultureInfo.InvariantCulture);
        }

        private IEnumerable<XElement> Records(string entity) => _root.Elements(entity + "Ret");

        private static string IdName(string entity) => TxnTypes.Contains(entity) ? "TxnID" : "ListID";

        private static string Text(XElement element, string name) => element?.Element(name)?.Value;

        /// <summary>Runs one request element (CustomerAddRq, InvoiceQueryRq, ...) and gives its response element.</summary>
        public XElement Run(XElement rq)
        {
            var name = rq.Name.LocalName.Substring(0, rq.Name.LocalName.Length - 2);
            var rs = new XElement(name + "Rs");
            try
            {
                IList<XElement> results;
                if (name == "ListDel") results = new[] { ListDel(rq) };
                else if (name.StartsWith("DataExt")) results = new[] { DataExt(name.Substring(7), rq) };
                else if (name.EndsWith("Query")) results = Query(name.Substring(0, name.Length - 5), rq);
                else if (name.EndsWith("Add")) results = new[] { Add(name.Substring(0, name.Length - 3), rq) };
                else if (name.EndsWith("Mod")) results = new[] { Mod(name.Substring(0, name.Length - 3), rq) };
                else throw new QBError(3000, $"The request {rq.Name.LocalName} is not supported.");

                if (results.Count == 0)
                    return Status(rs, 1, "Info", "A query request did not find a matching object in QuickBooks");
                rs.Add(results.Select(r => new XElement(r)));
                return Status(rs, 0, "Info", "Status OK");
            }
            catch (QBError e)
            {
                return Status(new XElement(rs.Name), e.Code, "Error", e.Message);
            }
        }

        private static XElement Status(XElement rs, int code, string severity, string message)
        {
            rs.SetAttributeValue("statusCode", code);
            rs.SetAttributeValue("statusSeverity", severity);
            rs.SetAttributeValue("statusMessage", message);
            return rs;
        }

        private IList<XElement> Query(string entity, XElement rq)
        {
            IEnumerable<XElement> records;
            if (entity == "Item")
                records = Records("ItemService").Concat(Records("ItemNonInventory")).Select(r => new XElement("ORItemRet", r));
            else if (entity == "Terms")
                records = Records("StandardTerms").Select(r => new XElement("ORTermsRet", r));
            else
                records = Records(entity);

            var ids = rq.Descendants().Where(e => e.Parent.Name.LocalName.EndsWith("IDList") && e.Parent.Name.LocalName != "OwnerIDList").Select(e => e.Value).ToList();
            var names = rq.Descendants("FullNameList").Elements().Select(e => e.Value).ToList();
            // Only FromModifiedDate is read from a date filter, so a ToModifiedDate in the request
            // narrows nothing here, whereas QuickBooks also drops records modified after it.
            var from = rq.Descendants("FromModifiedDate").Select(e => (DateTime?)QBNode.Parse(e.Value, typeof(DateTime))).FirstOrDefault();
            var include = rq.Element("IncludeRetElementList")?.Elements().Select(e => e.Value).ToList();
            var lineItems = Text(rq, "IncludeLineItems") == "true";
            var linkedTxns = Text(rq, "IncludeLinkedTxns") == "true";
            var dataExt = rq.Element("OwnerIDList") != null;

            var result = new List<XElement>();
            // Records are not filtered by IsActive, so inactive list entries come back too,
            // whereas a QuickBooks list query without an ActiveStatus element returns only active
            // ones.
            foreach (var wrapped in records)
            {
                var record = wrapped.Name.LocalName.StartsWith("OR") ? wrapped.Elements().First() : wrapped;
                if (ids.Count > 0 && !ids.Contains(Text(record, IdName(entity)) ?? Text(record, "ListID"))) continue;
                if (names.Count > 0 && !names.Contains(Text(record, "FullName") ?? Text(record, "Name"), StringComparer.OrdinalIgnoreCase)) continue;
                if (from != null && ((DateTime)QBNode.Parse(Text(record, "TimeModified"), typeof(DateTime))).ToUniversalTime() < from.Value.ToUniversalTime()) continue;

                var copy = new XElement(wrapped);
                var fields = copy.Name.LocalName.StartsWith("OR") ? copy.Elements().First() : copy;
                if (!lineItems) fields.Elements().Where(e => e.Name.LocalName.EndsWith("LineRetList")).Remove();
                if (!linkedTxns) fields.Elements("LinkedTxnList").Remove();
                if (!dataExt) fields.Elements("DataExtRetList").Remove();
                if (include != null)
                    fields.Elements().Where(e => !include.Contains(e.Name.LocalName) && !include.Contains(e.Name.LocalName.Replace("RetList", "Ret"))).Remove();
                result.Add(copy);
            }
            return result;
        }

        /// <summary>The fields of an add or modify request as they stand in the record: AddList and
        /// ModList become RetList, a line Add or Mod becomes its Ret, macros are dropped.</summary>
        private static XElement ToRet(XElement element, string name)
        {
            var ret = new XElement(name);
            if (!element.HasElements) ret.Value = element.Value;
            foreach (var child in element.Elements())
            {
                var childName = child.Name.LocalName;
                if (childName == "defMacro") continue;
                if (childName == "ORApplyPayment") { ret.Add(ToRet(child, "x").Elements()); continue; }
                if (!RetNames.TryGetValue(childName, out var retName))
                    retName = childName.EndsWith("AddList") || childName.EndsWith("ModList") ? childName.Substring(0, childName.Length - 7) + "RetList"
                        : childName.EndsWith("LineAdd") || childName.EndsWith("LineMod") ? childName.Substring(0, childName.Length - 3) + "Ret"
                        : childName;
                ret.Add(ToRet(child, retName));
            }
            return ret;
        }

        private XElement Find(string entity, string id) =>
            Records(entity).FirstOrDefault(r => Text(r, IdName(entity)) == id);

        /// <summary>Points each reference (CustomerRef, ItemRef, ...) at an existing record by ListID or
        /// FullName and fills in both; an unknown one fails the request.</summary>
        private void ResolveRefs(XElement fields, string owner)
        {
            foreach (var reference in fields.Descendants().Where(e => e.Name.LocalName.EndsWith("Ref")).ToList())
            {
                if (!RefLists.TryGetValue(reference.Name.LocalName, out var lists)) continue;
                var id = Text(reference, "ListID");
                var fullName = Text(reference, "FullName");
                var target = lists.SelectMany(Records).FirstOrDefault(r => id != null
                    ? Text(r, "ListID") == id
                    : string.Equals(Text(r, "FullName") ?? Text(r, "Name"), fullName, StringComparison.OrdinalIgnoreCase));
                if (target == null)
                    throw new QBError(3140, $"There is an invalid reference to QuickBooks {lists[0]} \"{id ?? fullName}\" in the {owner}.");
                reference.ReplaceNodes(new XElement("ListID", Text(target, "ListID")), new XElement("FullName", Text(target, "FullName") ?? Text(target, "Name")));
            }
        }

        private XElement Add(string entity, XElement rq)
        {
            var record = ToRet(rq, entity + "Ret");
            ResolveRefs(record, entity);
            var now = QBNode.Format(Now, false);
            var isTxn = TxnTypes.Contains(entity);
            record.AddFirst(
                new XElement(IdName(entity), NextNumber() + "-" + Stamp()),
                new XElement("TimeCreated", now),
                new XElement("TimeModified", now),
                new XElement("EditSequence", Stamp()));
            if (isTxn)
            {
                // A ReceivePayment is let through without a CustomerRef, whereas QuickBooks
                // refuses a payment add that names no customer.
                if (entity != "ReceivePayment" && record.Element("CustomerRef") == null)
                    throw new QBError(3000, $"The {entity} has no CustomerRef.");
                if (record.Element("TxnDate") == null) record.Add(new XElement("TxnDate", QBNode.Format(DateTime.Today, true)));
                if (entity != "ReceivePayment" && record.Element("RefNumber") == null)
                    record.Add(new XElement("RefNumber", (Records(entity).Count() + 1).ToString(CultureInfo.InvariantCulture)));
                _root.Add(record);
                Recalculate(record);
            }
            else
            {
                var name = Text(record, "Name");
                if (string.IsNullOrWhiteSpace(name)) throw new QBError(3000, $"The {entity} has no Name.");
                if (record.Element("IsActive") == null) record.Add(new XElement("IsActive", "true"));
                SetFullName(entity, record);
                var family = entity.StartsWith("Item") ? new[] { "ItemService", "ItemNonInventory" } : new[] { entity };
                if (family.SelectMany(Records).Any(r => string.Equals(Text(r, "FullName") ?? Text(r, "Name"), Text(record, "FullName") ?? name, StringComparison.OrdinalIgnoreCase)))
                    throw new QBError(3100, $"The name \"{name}\" of the list element is already in use.");
                _root.Add(record);
            }
            return record;
        }

        /// <summary>Customers are a tree: a job's FullName is its parent's FullName, a colon and its
        /// Name, and its Sublevel one more than the parent's.</summary>
        private void SetFullName(string entity, XElement record)
        {
            if (entity != "Customer") return;
            var parent = Find("Customer", Text(record.Element("ParentRef"), "ListID"));
            if (parent == record) throw new QBError(3000, "A customer cannot be its own parent.");
            record.SetElementValue("FullName", parent == null ? Text(record, "Name") : Text(parent, "FullName") + ":" + Text(record, "Name"));
            record.SetElementValue("Sublevel", parent == null ? 0 : (int)parent.Element("Sublevel") + 1);
            foreach (var child in Records("Customer").Where(r => Text(r.Element("ParentRef"), "ListID") == Text(record, "ListID")).ToList())
            {
                child.Element("ParentRef").SetElementValue("FullName", Text(record, "FullName"));
                SetFullName(entity, child);
            }
        }

        private XElement Mod(string entity, XElement rq)
        {
            var id = Text(rq, IdName(entity));
            var record = Find(entity, id) ?? throw new QBError(3120, $"Object \"{id}\" specified in the request cannot be found.");
            if (Text(rq, "EditSequence") != Text(record, "EditSequence"))
                throw new QBError(3200, $"The provided edit sequence \"{Text(rq, "EditSequence")}\" is out-of-date.");

            var changes = ToRet(rq, entity + "Ret");
            changes.Elements(IdName(entity)).Remove();
            changes.Elements("EditSequence").Remove();
            ResolveRefs(changes, entity);
            if (entity == "ReceivePayment") Unapply(record);
            Merge(record, changes);
            record.SetElementValue("TimeModified", QBNode.Format(Now, false));
            record.SetElementValue("EditSequence", NextEditSequence(record));
            if (TxnTypes.Contains(entity)) Recalculate(record);
            else SetFullName(entity, record);
            return record;
        }

        /// <summary>A modify replaces the references and lists it names and merges the other groups
        /// (addresses, sales/purchase details) field by field.</summary>
        private static void Merge(XElement record, XElement changes)
        {
            foreach (var change in changes.Elements())
            {
                var existing = record.Element(change.Name);
                var name = change.Name.LocalName;
                if (existing != null && change.HasElements && !name.EndsWith("Ref") && !name.EndsWith("RetList"))
                    Merge(existing, change);
                else if (existing != null)
                    existing.ReplaceWith(change);
                else
                    record.Add(change);
            }
        }

        /// <summary>Line amounts, totals, due date, and for a payment its application to invoices.</summary>
        private void Recalculate(XElement record)
        {
            var entity = record.Name.LocalName.Substring(0, record.Name.LocalName.Length - 3);
            if (entity == "ReceivePayment")
            {
                Apply(record);
                return;
            }
            double subtotal = 0;
            foreach (var line in record.Descendants().Where(e => e.Name.LocalName.EndsWith("LineRet")))
            {
                // A line that comes with TxnLineID -1 (or none) is new and gets its own ID.
                var lineId = Text(line, "TxnLineID");
                line.Elements("TxnLineID").Remove();
                line.AddFirst(new XElement("TxnLineID", lineId == null || lineId == "-1" ? NextNumber() + "-" + Stamp() : lineId));
                var item = Records("ItemService").Concat(Records("ItemNonInventory")).FirstOrDefault(i => Text(i, "ListID") == Text(line.Element("ItemRef"), "ListID"));
                if (line.Element("SalesTaxCodeRef") == null && item?.Element("SalesTaxCodeRef") != null)
                    line.Add(new XElement(item.Element("SalesTaxCodeRef")));
                var quantity = double.Parse(Text(line, "Quantity") ?? "1", CultureInfo.InvariantCulture);
                var rate = double.Parse(Text(line.Element("ORRate"), "Rate") ?? "0", CultureInfo.InvariantCulture);
                // The line Amount is always recomputed as Quantity (default 1) times Rate (default
                // 0), so an Amount sent without a Rate ends as 0. QuickBooks keeps an Amount that
                // the request gives.
                line.SetElementValue("Amount", QBNode.Format(quantity * rate, false));
                subtotal += quantity * rate;
            }
            record.SetElementValue("Subtotal", QBNode.Format(subtotal, false));
            // Sales tax is fixed at zero whatever the lines' tax codes, whereas QuickBooks
            // computes it from the taxable lines and the customer's tax item and adds it to the
            // balance.
            record.SetElementValue("SalesTaxTotal", "0");
            if (record.Element("DueDate") == null)
            {
                var terms = Find("StandardTerms", Text(record.Element("TermsRef"), "ListID"));
                var days = terms?.Element("StdDueDays") == null ? 0 : (int)terms.Element("StdDueDays");
                record.Add(new XElement("DueDate", QBNode.Format(((DateTime)QBNode.Parse(Text(record, "TxnDate"), typeof(DateTime))).AddDays(days), true)));
            }
            if (entity == "Invoice")
            {
                var paid = record.Elements("LinkedTxnList").Elements().Sum(l => -double.Parse(Text(l, "Amount"), CultureInfo.InvariantCulture));
                record.SetElementValue("BalanceRemaining", QBNode.Format(subtotal - paid, false));
                record.SetElementValue("IsPaid", QBNode.Format(subtotal - paid <= 0, false));
            }
        }

        /// <summary>Each amount a payment applies goes to an open invoice of the same customer, which
        /// then lists the payment among its linked transactions.</summary>
        private void Apply(XElement payment)
        {
            foreach (var applied in payment.Elements("AppliedToTxnRetList").Elements())
            {
                var invoice = Find("Invoice", Text(applied, "TxnID"));
                if (invoice == null || Text(invoice.Element("CustomerRef"), "ListID") != Text(payment.Element("CustomerRef"), "ListID"))
                    throw new QBError(3140, $"There is an invalid reference to QuickBooks Invoice \"{Text(applied, "TxnID")}\" in the ReceivePayment.");
                applied.Name = "AppliedToTxnRet";
                var links = invoice.Element("LinkedTxnList") ?? new XElement("LinkedTxnList");
                if (links.Parent == null) invoice.Add(links);
                links.Add(new XElement("LinkedTxn",
                    new XElement("TxnID", Text(payment, "TxnID")),
                    new XElement("TxnType", ENTxnType.ttReceivePayment.ToString()),
                    new XElement("TxnDate", Text(payment, "TxnDate")),
                    new XElement("Amount", QBNode.Format(-double.Parse(Text(applied, "PaymentAmount") ?? "0", CultureInfo.InvariantCulture), false))));
                Touch(invoice);
            }
        }

        private void Unapply(XElement payment)
        {
            foreach (var invoice in Records("Invoice").Where(i => i.Elements("LinkedTxnList").Elements().Any(l => Text(l, "TxnID") == Text(payment, "TxnID"))).ToList())
            {
                invoice.Element("LinkedTxnList").Elements().Where(l => Text(l, "TxnID") == Text(payment, "TxnID")).Remove();
                Touch(invoice);
            }
        }

        private void Touch(XElement invoice)
        {
            invoice.SetElementValue("TimeModified", QBNode.Format(Now, false));
            invoice.SetElementValue("EditSequence", NextEditSequence(invoice));
            Recalculate(invoice);
        }

        private XElement ListDel(XElement rq)
        {
            var entity = Text(rq, "ListDelType").Substring(3);
            var id = Text(rq, "ListID");
            var record = Find(entity, id) ?? throw new QBError(3120, $"Object \"{id}\" specified in the request cannot be found.");
            var inUse = _root.Elements().Where(r => r != record).Any(r => r.Descendants().Any(e => e.Name.LocalName.EndsWith("Ref") && Text(e, "ListID") == id));
            if (inUse) throw new QBError(3170, $"There was an error when deleting {entity} \"{Text(record, "FullName") ?? Text(record, "Name")}\": it is in use.");
            record.Remove();
            return new XElement("ListDelRet", rq.Element("ListDelType"), new XElement("ListID", id),
                new XElement("TimeDeleted", QBNode.Format(Now, false)), new XElement("FullName", Text(record, "FullName") ?? Text(record, "Name")));
        }

        /// <summary>Custom fields (data extensions) are kept on the customer or transaction they belong to.</summary>
        private XElement DataExt(string operation, XElement rq)
        {
            var target = rq.Element(operation == "Add" ? "ORListTxnWithMacro" : "ORListTxn")?.Elements().FirstOrDefault()
                ?? throw new QBError(3000, "The data extension names no list or transaction object.");
            XElement owner;
            if (target.Name.LocalName == "ListDataExt")
            {
                var entity = Text(target, "ListDataExtType").Substring(4);
                var reference = target.Element("ListObjRef");
                owner = Records(entity).FirstOrDefault(r => Text(reference, "ListID") != null ? Text(r, "ListID") == Text(reference, "ListID") : Text(r, "FullName") == Text(reference, "FullName"));
            }
            else
            {
                owner = Find(Text(target, "TxnDataExtType").Substring(4), Text(target, "TxnID"));
            }
            if (owner == null) throw new QBError(3120, "The object of the data extension cannot be found.");

            var name = Text(rq, "DataExtName");
            var list = owner.Element("DataExtRetList") ?? new XElement("DataExtRetList");
            if (list.Parent == null) owner.Add(list);
            var existing = list.Elements().FirstOrDefault(e => Text(e, "DataExtName") == name);
            switch (operation)
            {
                case "Add":
                    if (existing != null) throw new QBError(3100, $"The data extension \"{name}\" is already in use.");
                    // Any name is accepted without a definition and is always stored as
                    // STR255TYPE, whereas QuickBooks needs the field defined first by a
                    // DataExtDefAdd and takes its type from that definition.
                    existing = new XElement("DataExtRet", new XElement("OwnerID", Text(rq, "OwnerID")), new XElement("DataExtName", name),
                        new XElement("DataExtType", "STR255TYPE"), new XElement("DataExtValue", Text(rq, "DataExtValue") ?? ""));
                    list.Add(existing);
                    return existing;
                case "Mod":
                    if (existing == null) throw new QBError(3120, $"The data extension \"{name}\" cannot be found.");
                    existing.SetElementValue("DataExtValue", Text(rq, "DataExtValue") ?? "");
                    return existing;
                default:
                    if (existing == null) throw new QBError(3120, $"The data extension \"{name}\" cannot be found.");
                    existing.Remove();
                    return new XElement("DataExtDelRet", new XElement("OwnerID", Text(rq, "OwnerID")), new XElement("DataExtName", name),
                        new XElement("TimeDeleted", QBNode.Format(Now, false)));
            }
        }

        private sealed class QBError : Exception
        {
            public QBError(int code, string message) : base(message) { Code = code; }
            public int Code { get; }
        }
    }
}
