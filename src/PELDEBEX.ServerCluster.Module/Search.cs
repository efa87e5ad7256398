using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Search
{
    /// <summary>
    /// The search categories, one Lucene index folder each. A search type may combine several
    /// categories as flags; the upper-case names are the same categories as the index factory
    /// names them.
    /// </summary>
    [Flags]
    public enum ResultType : long
    {
        Null = 0,
        Customer = 1L << 0,
        Contact = 1L << 1,
        Company = 1L << 2,
        Config = 1L << 3,
        Phone = 1L << 4,
        Uploaded = 1L << 5,
        Document = 1L << 6,
        Order = 1L << 7,
        Email = 1L << 8,
        Task = 1L << 9,
        IM = 1L << 10,
        Opportunity = 1L << 11,
        AccountTrans = 1L << 12,
        Gathering = 1L << 13,
        Ticket = 1L << 14,
        Event = 1L << 15,
        Waybill = 1L << 16,
        Note = 1L << 17,
        SMS = 1L << 18,
        SVNFile = 1L << 19,
        ER_DesignForm = 1L << 20,
        ER_EntityGigesViewer = 1L << 21,
        Activity = 1L << 22,
        Attachment = 1L << 23,
        BulkEmail = 1L << 24,
        Calendar = 1L << 25,
        Category = 1L << 26,
        Charge = 1L << 27,
        Doc = 1L << 28,
        EmodelItem = 1L << 29,
        Entity = 1L << 30,
        Expense = 1L << 31,
        Form = 1L << 32,
        Invoice = 1L << 33,
        List_BulkEmail = 1L << 34,
        List_Calendar = 1L << 35,
        Project = 1L << 36,
        Proposal = 1L << 37,
        Roster = 1L << 38,
        RosterMember = 1L << 39,
        SalesOrder = 1L << 40,
        Scan = 1L << 41,
        ScanFile = 1L << 42,
        TicketId = 1L << 43,
        TicketReply = 1L << 44,
        XeroInvoiceItem = 1L << 45,

        BULK_EMAIL = BulkEmail,
        CATEGORY = Category,
        COMPANY = Company,
        CONTACT = Contact,
        DOCUMENT = Document,
        EMAIL = Email,
        EVENT = Calendar,
        GATHERING = Gathering,
        INVOICE = Invoice,
        NOTE = Note,
        OPPORTUNITY = Opportunity,
        PHONE = Phone,
        PROJECT = Project,
        ROSTER = Roster,
        ROSTER_MEMBER = RosterMember,
        SCAN = Scan,
        TASK = Task,
        TICKET = Ticket,
        WAYBILL = Waybill
    }

    public enum RelationalOperator
    {
        Contain,
        BeginWith,
        EndWith,
        Equal,
        UnEqual,
        Less,
        LessEqual,
        Greater,
        GreaterEqual,
        BetweenDateRange
    }

    public enum BinaryOperator
    {
        And,
        Or
    }

    /// <summary>
    /// One field test of an advanced search, or a group of them joined by GroupOperator. A
    /// relation test (ValueType, ValueId) matches items linked to that item.
    /// </summary>
    [Serializable]
    public class Condition
    {
        public ResultType Type { get; set; }
        public string Field { get; set; }
        public RelationalOperator Operator { get; set; }
        public object Value { get; set; }
        public ResultType ValueType { get; set; }
        public Guid ValueId { get; set; }
        public bool IsGroupCondition { get; set; }
        public BinaryOperator GroupOperator { get; set; }
        public IList<Condition> GroupConditions { get; set; } = new List<Condition>();
    }

    [Serializable]
    public class AdvancedSearch
    {
        public IList<Condition> Conditions { get; set; } = new List<Condition>();
    }

    [Serializable]
    public class SimpleSearch
    {
        public string SearchString { get; set; }

        /// <summary>
        /// The words of the search string, split on white space.
        /// </summary>
        public IList<string> KeyWords => (SearchString ?? string.Empty).Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// Who searches, in which categories, which page, the date range, and the stored fields that
    /// each category's results carry.
    /// </summary>
    [Serializable]
    public class SearchOptions
    {
        public Guid UserId { get; set; }
        public ResultType Type { get; set; }
        public int PageSize { get; set; }
        public int PageNumber { get; set; }
        public DateRange DateRange { get; set; }
        public int LastNumberOfDays { get; set; }
        public SerializableDictionary<ResultType, List<string>> FieldNames { get; set; } = new SerializableDictionary<ResultType, List<string>>();
    }

    [Serializable]
    public class SearchRequest
    {
        public SearchOptions SearchOptions { get; set; } = new SearchOptions();
        public bool IsAdvancedSearch { get; set; }
        public AdvancedSearch AdvancedSearch { get; set; } = new AdvancedSearch();
        public SimpleSearch SimpleSearch { get; set; } = new SimpleSearch();
    }

    [Serializable]
    public class ResultField
    {
        public ResultField(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; }
    }

    /// <summary>
    /// One hit: the item's id and the fields asked for.
    /// </summary>
    [Serializable]
    public class Result
    {
        public Guid Id { get; set; }
        public IList<ResultField> Fields { get; } = new List<ResultField>();
    }

    /// <summary>
    /// One category's page of hits; Total counts all hits.
    /// </summary>
    [Serializable]
    public class SearchResult
    {
        public ResultType Type { get; set; }
        public int PageNumber { get; set; }
        public int Total { get; set; }
        public IList<Result> Results { get; } = new List<Result>();
    }

    [Serializable]
    public class SearchResponse
    {
        public IDictionary<ResultType, SearchResult> SearchResults { get; } = new Dictionary<ResultType, SearchResult>();
    }

    /// <summary>
    /// A search started on the server and collected later by its request id.
    /// </summary>
    public interface ISearchService
    {
        Guid BeginSearch(SearchRequest searchRequest);
        SearchResponse EndSearch(Guid requestId);
        AsyncRequestProgress GetProgress(Guid requestId);
        void Cancel(Guid requestId);
    }
}
