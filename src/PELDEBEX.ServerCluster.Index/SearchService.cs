/*
 * Runs full-text searches over per-category Lucene indexes and turns the matching documents into
 * typed result rows for remote callers. BeginSearch hands DoSearch to the async request cache, and
 * callers then use the returned id to poll GetProgress, call Cancel, or collect the SearchResponse
 * with EndSearch. DoSearch builds one query for a simple search or one per advanced condition. For
 * each category set in a query's type it calls SearchIndex with a category-specific sort and
 * generator method. SearchIndex opens that category's index, applies an optional date range and
 * the requested page, and passes each hit document through the generator. DoSearch stores the
 * multi-value separator in an instance field before any generator runs, and GetField reads it when
 * joining combo values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.Utils.Mail;
using PELDEBEX.ServerCluster.Library.ChannelLibrary;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Server.Config;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;
using Convert = System.Convert;
using CalendarType = PELDEBEX.ServerCluster.Calendar.CalendarType;

namespace PELDEBEX.ServerCluster.Index
{
    using Document = Lucene.Net.Documents.Document;
    /// <summary>
    /// Derives from MarshalByRefObject, so callers in another application domain reach it by
    /// reference. The search work runs in DoSearch under the request cache, not in the public call
    /// that starts it.
    /// </summary>
    public class SearchService : MarshalByRefObject, ISearchService
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly ICompanyMetaService _companyMetaService;
        private readonly IContactMetaService _contactMetaService;
        private readonly IProjectMetaService _projectMetaService;
        private readonly IOpportunityMetaService _opportunityMetaService;
        private readonly ITaskMetaService _taskMetaService;
        private readonly IServerSettingDao _serverSettingDao;
        private readonly ILocalAppSettingsDao _localAppSettingsDao;
        private readonly IAsyncRequestCache _asyncRequestCache;
        /// <summary>
        /// Supplies, per result type, the index field descriptions IndexUtils.GetQuery needs to
        /// turn an advanced-search condition into a Lucene query; the simple-search path does not
        /// use it.
        /// </summary>
        private readonly IIndexFieldServiceFactory _indexFieldServiceFactory;
        /// <summary>
        /// Separator GetField places between the values of a multi-valued combo field. DoSearch
        /// reloads it from the server setting at the start of each search, so generators see the
        /// setting current for that search.
        /// </summary>
        private string _multipleValueSeparator;

        public SearchService(IContactMetaService contactMetaService,
                             ICompanyMetaService companyMetaService,
                             IProjectMetaService projectMetaService,
                             IOpportunityMetaService opportunityMetaService,
                             ITaskMetaService taskMetaService,
                             IServerSettingDao serverSettingDao,
                             ILocalAppSettingsDao localAppSettingsDao,
                             IAsyncRequestCache asyncRequestCache,
                             IIndexFieldServiceFactory indexFieldServiceFactory)
        {
            _contactMetaService = contactMetaService;
            _companyMetaService = companyMetaService;
            _projectMetaService = projectMetaService;
            _opportunityMetaService = opportunityMetaService;
            _taskMetaService = taskMetaService;
            _serverSettingDao = serverSettingDao;
            _localAppSettingsDao = localAppSettingsDao;
            _asyncRequestCache = asyncRequestCache;
            _indexFieldServiceFactory = indexFieldServiceFactory;
        }

        #region InitializeLifetimeService

        /// <summary>
        /// Returning null from InitializeLifetimeService gives the remoted object an infinite
        /// lease, so remoting does not disconnect it during idle time between a caller's
        /// BeginSearch, GetProgress and EndSearch calls.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            //get remote lease time out error if return null 
            return null;
        }

        #endregion

        #region BeginSearch

        /// <summary>
        /// Hands DoSearch and the request to the async request cache and returns the id that
        /// identifies the run. That same id must be passed to GetProgress, Cancel and EndSearch.
        /// </summary>
        public Guid BeginSearch(SearchRequest searchRequest)
        {
            return _asyncRequestCache.BeginRun<SearchRequest, SearchResponse>(DoSearch, searchRequest);
        }

        #endregion

        #region EndSearch

        /// <summary>
        /// Fetches from the cache the response DoSearch produced for this id and runs it through
        /// LargeQuery.HandleObject before returning it to the caller.
        /// </summary>
        public SearchResponse EndSearch(Guid requestId)
        {
            var result = _asyncRequestCache.EndRun<SearchResponse>(requestId);
            LargeQuery.HandleObject(result);
            return result;
        }

        #endregion

        #region GetProgress
        /// <summary>
        /// Returns the progress record the cache keeps for the run identified by the id from
        /// BeginSearch.
        /// </summary>
        public AsyncRequestProgress GetProgress(Guid requestId)
        {
            return _asyncRequestCache.GetProgress(requestId);
        }
        #endregion

        #region Cancel
        /// <summary>
        /// DoSearch checks the token only between categories, so a category whose index is already
        /// being searched finishes before the cancellation takes effect.
        /// </summary>
        public void Cancel(Guid requestId)
        {
            _asyncRequestCache.Cancel(requestId);
        }
        #endregion

        #region DoSearch
        /// <summary>
        /// Builds the list of queries, then runs each one against the categories its type selects,
        /// filling a single SearchResponse. All queries share the request's SearchOptions, so
        /// paging, date range and requested field names are the same for every query and category.
        /// The optional progress and cancellation parameters let the request cache call it with its
        /// own hooks.
        /// </summary>
        private SearchResponse DoSearch(SearchRequest searchRequest, IProgress<AsyncRequestProgress> progress = null, CancellationToken cancellationToken = default)
        {
            // The setting is read on every search, so a changed value applies to the next search;
            // a null Value falls back to ";".
            var setting = _serverSettingDao.Get("IndexMulStSep");
            _multipleValueSeparator = setting.Value ?? ";";

            var result = new SearchResponse();
            IList<QueryInfo> queryInfos = new List<QueryInfo>();
            if (searchRequest.IsAdvancedSearch)
            {
                // Each condition becomes its own query, typed by the condition's result type and
                // built from that type's index fields. An advanced search with no conditions
                // leaves the list empty, and an empty response comes back.
                foreach (var condition in searchRequest.AdvancedSearch.Conditions)
                {
                    var resultType = condition.Type;

                    var resultService = _indexFieldServiceFactory.GetIndexFieldService(resultType);
                    var indexFields = resultService.GetIndexFieldInfos();
                    // The user id is passed along with the condition and the field infos; how it
                    // shapes the query is decided inside IndexUtils.
                    var query = IndexUtils.GetQuery(searchRequest.SearchOptions.UserId, condition, indexFields);

                    queryInfos.Add(new QueryInfo(resultType, query, searchRequest.SearchOptions));
                }
            }
            else
            {
                var searchString = searchRequest.SimpleSearch.SearchString;
                // Empty or whitespace-only search text returns an empty response before any index
                // is opened. For example, "   " passes this first test, then Trim turns it into an
                // empty string and the second test returns.
                if (string.IsNullOrEmpty(searchString))
                {
                    return new SearchResponse();
                }

                if (searchString.Trim() == string.Empty)
                {
                    return new SearchResponse();
                }

                // The query is built from KeyWords, not from SearchString; SearchString only
                // decides whether a search happens at all.
                var query = IndexUtils.GetQuery(searchRequest.SearchOptions.UserId, searchRequest.SimpleSearch.KeyWords);

                queryInfos.Add(new QueryInfo(searchRequest.SearchOptions.Type, query, searchRequest.SearchOptions));
            }

            // Each query is run against every category whose flag is set in its type. A category
            // with no hits on the current page is left out of the response. If two conditions
            // target the same category, the later one replaces the earlier entry. A cancelled
            // search returns what it found so far, which the request cache marks Canceled.
            foreach (var queryInfo in queryInfos)
            {
                SearchResult searchResult;
                //customer
                if (cancellationToken.IsCancellationRequested) return result;
                // The test passes only when every bit of Customer is set in the query's type. A
                // type combining several category flags therefore runs each matching block in
                // turn, in the fixed order below.
                if ((queryInfo.Type & ResultType.Customer) == ResultType.Customer)
                {
                    DocumentToResult generator = GenerateCustomerResult;
                    // Each category gets its own sort and generator. Fields sort as strings, and a
                    // true third SortField argument reverses the order.
                    var customerSort = new Sort(new SortField("fTitle", SortFieldType.STRING));
                    searchResult = SearchIndex(queryInfo.Query, queryInfo.SearchOptions, ResultType.Customer, customerSort, generator);
                    if (searchResult.Results.Count > 0)
                    {
                        result.SearchResults[ResultType.Customer] = searchResult;
                    }
                }

                //contact
                if (cancellationToken.IsCancellationRequested) return result;
                if ((queryInfo.Type & ResultType.Contact) == ResultType.Contact)
                {
                    DocumentToResult generator = GenerateContactResult;
                    // Contacts sort by last name ascending; customers, companies, projects,
                    // opportunities, waybills and Xero invoice items sort by title ascending.
                    var contactSort = new Sort(new SortField("fLastName", SortFieldType.STRING));
                    searchResult = SearchIndex(queryInfo.Query, queryInfo.SearchOptions, ResultType.Contact, contactSort, generator);
                    if (searchResult.Results.Count > 0)
                    {
                        result.SearchResults[ResultType.Contact] = searchResult;
                    }
                }

                //company
                if (cancellationToken.IsCancellationRequested) return result;
                if ((queryInfo.Type & ResultType.Company) == ResultType.Company)
                {
                    DocumentToResult generator = GenerateCompanyResult;
                    var companySort = new Sort(new SortField("fTitle", SortFieldType.STRING));
                    searchResult = SearchIndex(queryInfo.Query, queryInfo.SearchOptions, ResultType.Company, companySort, generator);
                    if (searchResult.Results.Count > 0)
                    {
                        result.SearchResults[ResultType.Company] = searchResult;
                    }
                }

                //project
                if (cancellationToken.IsCancellationRequested) return result;
                if ((queryInfo.Type & ResultType.Project) == ResultType.Project)
                {
                    DocumentToResult generator = GenerateProjectResult;
                    var projectSort = new Sort(new SortField("fTitle", SortFieldType.STRING));
                    searchResult = SearchIndex(queryInfo.Query, queryInfo.SearchOptions, ResultType.Project, projectSort, generator);
                    if (searchResult.Results.Count > 0)
                    {
                        result.SearchResults[ResultType.Project] = searchResult;
                    }
                }

                //email
                if (cancellationToken.IsCancellationRequested) return result;
                if ((queryInfo.Type & ResultType.Email) == ResultType.Email)
                {
                    DocumentToResult generator = GenerateEmailResult;
                    // fDate holds a DateTools string, which the generator parses back with
                    // StringToDate. Its text order matches time order, so reversing the string
                    // sort lists the most recent emails first, as with the other reversed date
                    // sorts.
                    var emailSort = new Sort(new SortField("fDate", SortFieldType.STRING, true));
                    searchResult = SearchIndex(queryInfo.Query, queryInfo.SearchOptions, ResultType.Email, emailSort, generator);
                    if (searchResult.Results.Count > 0)
                    {
                        result.SearchResults[ResultType.Email] = searchResult;
                    }
                }

                //meeting
                if (cancellationToken.IsCancellationRequested) return result;
                if ((queryInfo.Type & ResultType.Calendar) == ResultType.Calendar)
                {
                    var meetingSort = new Sort(new SortField("fTime", SortFieldType.STRING, true));
                    DocumentToResult generator = GenerateMeetingResult;
                    searchResult = SearchIndex(queryInfo.Query, queryInfo.SearchOptions, ResultType.Calendar, meetingSort, generator);
                    if (searchResult.Results.Count > 0)
                    {
                        result.SearchResults[ResultType.Calendar] = searchResult;
                    }
                }

                //note
                if (cancellationToken.IsCancellationRequested) return result;
                if ((queryInfo.Type & ResultType.Note) == ResultType.Note)
                {
                    DocumentToResult generator = GenerateNoteResult;
                    var noteSort = new Sort(new SortField("fDateTime", SortFieldType.STRING, true));
                    searchResult = SearchIndex(queryInfo.Query, queryInfo.SearchOptions, ResultType.Note, noteSort, generator);
                    if (searchResult.Results.Count > 0)
                    {
                        result.SearchResults[ResultType.Note] = searchResult;
                    }
                }

                //Attachment
                if (cancellationToken.IsCancellationRequested) return result;
                if ((queryInfo.Type & ResultType.Attachment) == ResultType.Attachment)
                {
                    DocumentToResult generator = GenerateAttachmentResult;
                    var attachmentSort = new Sort(new SortField("fLastModified", SortFieldType.STRING, true));
                    searchResult = SearchIndex(queryInfo.Query, queryInfo.SearchOptions, ResultType.Attachment, attachmentSort, generator);
                    if (searchResult.Results.Count > 0)
                    {
                        result.SearchResults[ResultType.Attachment] = searchResult;
                    }
                }

                //Scan
                if (cancellationToken.IsCancellationRequested) return result;
                if ((queryInfo.Type & ResultType.Scan) == ResultType.Scan)
                {
                    DocumentToResult generator = GenerateScanResult;
                    var scanSort = new Sort(new SortField("fTime", SortFieldType.STRING, true));
                    searchResult = SearchIndex(queryInfo.Query, queryInfo.SearchOptions, ResultType.Scan, scanSort, generator);
                    if (searchResult.Results.Count > 0)
                    {
                        result.SearchResults[ResultType.Scan] = searchResult;
                    }
                }

                //phone
                if (cancellationToken.IsCancellationRequested) return result;
                if ((queryInfo.Type & ResultType.Phone) == ResultType.Phone)
                {
                    DocumentToResult generator = GeneratePhoneResult;
                    var phoneSort = new Sort(new SortField("fStartDate", SortFieldType.STRING, true));
                    searchResult = SearchIndex(queryInfo.Query, queryInfo.SearchOptions, ResultType.Phone, phoneSort, generator);
                    if (searchResult.Results.Count > 0)
                    {
                        result.SearchResults[ResultType.Phone] = searchResult;
                    }
                }

                //task
                if (cancellationToken.IsCancellationRequested) return result;
                if ((queryInfo.Type & ResultType.Task) == ResultType.Task)
                {
                    DocumentToResult generator = GenerateTaskResult;
                    // The local setting chooses the task order. When TaskSortByLastName is false,
                    // tasks come by due date, latest first; when it is true, they come by owner
                    // name from A to Z.
                    var taskSort = !_localAppSettingsDao.TaskSortByLastName
                                       ? new Sort(new SortField("fDueDate", SortFieldType.STRING, true))
                                       : new Sort(new SortField("fOwnerName", SortFieldType.STRING, false));
                    searchResult = SearchIndex(queryInfo.Query, queryInfo.SearchOptions, ResultType.Task, taskSort, generator);
                    if (searchResult.Results.Count > 0)
                    {
                        result.SearchResults[ResultType.Task] = searchResult;
                    }
                }

                //ticket
                if (cancellationToken.IsCancellationRequested) return result;
                if ((queryInfo.Type & ResultType.Ticket) == ResultType.Ticket)
                {
                    DocumentToResult generator = GenerateTicketResult;
                    // Ticket and invoice numbers sort as text and compare character by character,
                    // so "100" sorts before "20" unless the values are padded to equal width.
                    var ticketSort = new Sort(new SortField("fNumber", SortFieldType.STRING));
                    searchResult = SearchIndex(queryInfo.Query, queryInfo.SearchOptions, ResultType.Ticket, ticketSort, generator);
                    if (searchResult.Results.Count > 0)
                    {
                        result.SearchResults[ResultType.Ticket] = searchResult;
                    }
                }

                //opportunity
                if (cancellationToken.IsCancellationRequested) return result;
                if ((queryInfo.Type & ResultType.Opportunity) == ResultType.Opportunity)
                {
                    DocumentToResult generator = GenerateOpportunityResult;
                    var opportunitySort = new Sort(new SortField("fTitle", SortFieldType.STRING));
                    searchResult = SearchIndex(queryInfo.Query, queryInfo.SearchOptions, ResultType.Opportunity, opportunitySort, generator);
                    if (searchResult.Results.Count > 0)
                    {
                        result.SearchResults[ResultType.Opportunity] = searchResult;
                    }
                }

                //waybill
                if (cancellationToken.IsCancellationRequested) return result;
                if ((queryInfo.Type & ResultType.Waybill) == ResultType.Waybill)
                {
                    DocumentToResult generator = GenerateWaybillResult;
                    var wwSort = new Sort(new SortField("fTitle", SortFieldType.STRING));
                    searchResult = SearchIndex(queryInfo.Query, queryInfo.SearchOptions, ResultType.Waybill, wwSort, generator);
                    if (searchResult.Results.Count > 0)
                    {
                        result.SearchResults[ResultType.Waybill] = searchResult;
                    }
                }

                //Proposal
                if (cancellationToken.IsCancellationRequested) return result;
                if ((queryInfo.Type & ResultType.Proposal) == ResultType.Proposal)
                {
                    DocumentToResult generator = GenerateProposalResult;
                    var documentSort = new Sort(new SortField("fOwnerName", SortFieldType.STRING));
                    searchResult = SearchIndex(queryInfo.Query, queryInfo.SearchOptions, ResultType.Proposal, documentSort, generator);
                    if (searchResult.Results.Count > 0)
                    {
                        result.SearchResults[ResultType.Proposal] = searchResult;
                    }
                }

                //XeroInvoiceItem
                if (cancellationToken.IsCancellationRequested) return result;
                if ((queryInfo.Type & ResultType.XeroInvoiceItem) == ResultType.XeroInvoiceItem)
                {
                    DocumentToResult generator = GenerateXeroInvoiceItemResult;
                    var xeroInvoicItemSort = new Sort(new SortField("fTitle", SortFieldType.STRING));
                    searchResult = SearchIndex(queryInfo.Query, queryInfo.SearchOptions, ResultType.XeroInvoiceItem, xeroInvoicItemSort,
                                               generator);
                    if (searchResult.Results.Count > 0)
                    {
                        result.SearchResults[ResultType.XeroInvoiceItem] = searchResult;
                    }
                }

                //Invoice
                if (cancellationToken.IsCancellationRequested) return result;
                if ((queryInfo.Type & ResultType.Invoice) == ResultType.Invoice)
                {
                    DocumentToResult generator = GenerateInvoiceResult;
                    var invoiceSort = new Sort(new SortField("fInvoiceNumber", SortFieldType.STRING));
                    searchResult = SearchIndex(queryInfo.Query, queryInfo.SearchOptions, ResultType.Invoice, invoiceSort, generator);
                    if (searchResult.Results.Count > 0)
                    {
                        result.SearchResults[ResultType.Invoice] = searchResult;
                    }
                }

                //Expense
                if (cancellationToken.IsCancellationRequested) return result;
                if ((queryInfo.Type & ResultType.Expense) == ResultType.Expense)
                {
                    DocumentToResult generator = GenerateExpenseResult;
                    // Expense and charge dates sort ascending, oldest first, unlike the reversed
                    // email, note, attachment and phone dates above.
                    var expenseSort = new Sort(new SortField("fExpenseDate", SortFieldType.STRING));
                    searchResult = SearchIndex(queryInfo.Query, queryInfo.SearchOptions, ResultType.Expense, expenseSort, generator);
                    if (searchResult.Results.Count > 0)
                    {
                        result.SearchResults[ResultType.Expense] = searchResult;
                    }
                }

                //Form
                if (cancellationToken.IsCancellationRequested) return result;
                if ((queryInfo.Type & ResultType.Form) == ResultType.Form)
                {
                    DocumentToResult generator = GenerateFormResult;
                    var documentSort = new Sort(new SortField("fFormName", SortFieldType.STRING));
                    searchResult = SearchIndex(queryInfo.Query, queryInfo.SearchOptions, ResultType.Form, documentSort, generator);
                    if (searchResult.Results.Count > 0)
                    {
                        result.SearchResults[ResultType.Form] = searchResult;
                    }
                }

                //Charge
                if (cancellationToken.IsCancellationRequested) return result;
                if ((queryInfo.Type & ResultType.Charge) == ResultType.Charge)
                {
                    DocumentToResult generator = GenerateChargeResult;
                    var chargeSort = new Sort(new SortField("fChargeDate", SortFieldType.STRING));
                    searchResult = SearchIndex(queryInfo.Query, queryInfo.SearchOptions, ResultType.Charge, chargeSort, generator);
                    if (searchResult.Results.Count > 0)
                    {
                        result.SearchResults[ResultType.Charge] = searchResult;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Searches one category's index and returns one page of converted results plus the total
        /// match count. Any exception is logged and turned into an empty result of the same type,
        /// which DoSearch then leaves out of the response. That covers a missing index folder, a
        /// parse failure in the generator or a field type GetField rejects. A single bad document
        /// therefore empties the whole page for that category.
        /// </summary>
        private SearchResult SearchIndex(Query query, SearchOptions options, ResultType typeOfCategory, Sort sort, DocumentToResult documentToResult)
        {
            try
            {
                // The index path is relative: the index folder and the category's enum name. The
                // reader is read-only, so searches never lock or change the index.
                using (var indexReader = DirectoryReader.Open(FSDirectory.Open(new DirectoryInfo(Path.Combine(DirectoryConstants.IndexRootDirectory, typeOfCategory.ToString())))))
                {
                    IndexSearcher searcher = new IndexSearcher(indexReader);
                    {
                        // When IndexUtils supplies a date range for this category and options,
                        // both the range and the caller's query are MUST clauses, so a document
                        // must match both. With no range, the boolean query holds the caller's
                        // query alone.
                        var dateRangeQuery = IndexUtils.GetDateRangeQuery(typeOfCategory, options);
                        var booleanQuery = new BooleanQuery();
                        if (dateRangeQuery != null)
                        {
                            booleanQuery.Add(dateRangeQuery, Occur.MUST);
                        }
                        booleanQuery.Add(query, Occur.MUST);

                        // MaxDoc counts every document slot, deleted ones included, so asking for
                        // that many hits collects every match. An index with no documents skips
                        // the search and returns a result without a total or page number set.
                        var documentCount = indexReader.MaxDoc;

                        SearchResult searchResult = new SearchResult { Type = typeOfCategory };
                        if (documentCount > 0)
                        {
                            // With a sort, hits arrive in the sort field's order; without one,
                            // they arrive in relevance-score order.
                            var collector = sort != null
                                                ? searcher.Search(booleanQuery, null, documentCount, sort)
                                                : searcher.Search(booleanQuery, documentCount);

                            var pageSize = options.PageSize;
                            var pageNumber = options.PageNumber;

                            // PageNumber is zero-based. With PageSize 20 and PageNumber 2, the
                            // window covers indices 40 up to but not including 60. If only 45
                            // documents matched, indices 40 to 44 are converted, giving 5 results
                            // while Total reports 45. A page past the end yields an empty Results
                            // list, which DoSearch treats like no hits.
                            var currentIndexOfCollectorHitsList = pageSize * pageNumber;
                            var maximumIndexValueShouldDisplay = pageSize * (pageNumber + 1);

                            searchResult.PageNumber = pageNumber;
                            searchResult.Total = collector.ScoreDocs.Length;

                            // The timing wraps only the loading and conversion of the page's
                            // documents; its label carries the full hit count, not the page size.
                            using (new MeasureExecutionTime($"Collector hit: {collector.ScoreDocs.Length}"))
                            {
                                for (var index = currentIndexOfCollectorHitsList; index < collector.ScoreDocs.Length && index < maximumIndexValueShouldDisplay; index++)
                                {
                                    var documentId = collector.ScoreDocs[index].Doc;
                                    // Doc loads the stored fields of the hit, so generators can
                                    // read back only fields that were stored at indexing time.
                                    var document = searcher.Doc(documentId);

                                    // The generator receives the field names requested for this
                                    // category, and the Result it builds lists them in that order,
                                    // apart from the skips and extra fields noted below.
                                    var result = documentToResult(options.FieldNames[typeOfCategory], document);
                                    searchResult.Results.Add(result);
                                }
                            }
                        }
                        return searchResult;
                    }
                }
            }
            catch (Exception ex)
            {
                // The structured log records which category failed; the caller sees only an empty
                // result carrying the type.
                Logger.LogError(ex, "Failed to search for {@typeOfCategory}", typeOfCategory);
                return new SearchResult { Type = typeOfCategory };
            }
        }
        #endregion

        /// <summary>
        /// Converts a customer document. fId must hold a parseable GUID, or Guid.Parse throws and
        /// SearchIndex's catch empties the page. Each requested name is read as a stored string,
        /// time fields are turned back into DateTime, and fSubject is trimmed at both ends.
        /// </summary>
        private static Result GenerateCustomerResult(IList<string> fields, Document document)
        {
            var id = Guid.Parse(document.Get("fId"));
            var result = new Result {Id = id};
            foreach (var name in fields)
            {
                switch (name)
                {
                    case "fTime":
                    case "fLastModified":
                        // StringToDate reverses the DateTools text format used when the field was
                        // indexed.
                        var dt = DateTools.StringToDate(document.Get(name));
                        result.Fields.Add(new ResultField(name, dt));
                        break;
                    case "fSubject":
                        var subject = document.Get(name);
                        result.Fields.Add(new ResultField(name, subject?.Trim()));
                        break;
                    default:
                        // Other fields keep leading spaces but lose trailing carriage returns and
                        // line feeds. A name absent from the document gives null, which is still
                        // added, so each requested name appears once.
                        var cvalue = document.Get(name)?.TrimEnd('\r', '\n');
                        result.Fields.Add(new ResultField(name, cvalue));
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Contact documents mix fixed fields with fields described by contact metadata. Each
        /// requested name is first looked up among the metadata entries; a match is read by
        /// GetField using that entry's data type, and only unmatched names fall to the fixed
        /// switch.
        /// </summary>
        private Result GenerateContactResult(IList<string> fields, Document document)
        {
            var id = Guid.Parse(document.Get("fId"));
            var result = new Result { Id = id };
            // The metadata is loaded again for every document converted, so a page of 20 contacts
            // loads it 20 times.
            IList<IEntityMeta> entityMetas = _contactMetaService.LoadAll(false).Cast<IEntityMeta>().ToList();
            foreach (var name in fields)
            {
                var entityMeta = FirstFieldName(entityMetas, name);
                if (entityMeta == null)
                {
                    switch (name)
                    {
                        case "fTime":
                        case "fLastModified":
                        case "fModifiedDate":
                        case "fLastAccessed":
                            var dt = DateTools.StringToDate(document.Get(name));
                            result.Fields.Add(new ResultField(name, dt));
                            break;
                        case "fSubject":
                            var subject = document.Get(name);
                            result.Fields.Add(new ResultField(name, subject?.Trim()));
                            break;
                        // The value comes from the stored fName field but is returned under the
                        // requested name fFullName.
                        case "fFullName":
                            var fullName = document.Get("fName");
                            result.Fields.Add(new ResultField(name, fullName));
                            break;
                        default:
                            var cvalue = document.Get(name)?.TrimEnd('\r', '\n');
                            result.Fields.Add(new ResultField(name, cvalue));
                            break;
                    }
                }
                else
                {
                    var field = GetField(document, name, entityMeta.DataType);

                    result.Fields.Add(field);
                }
            }
            return result;
        }

        /// <summary>
        /// Reads one metadata-described field, converting it by the index field type IndexUtils
        /// maps the data type to. Numeric cases use Convert, which turns a missing field (null)
        /// into 0 but throws FormatException on text such as "abc". An empty date becomes
        /// DateTime.MinValue instead of being parsed. Any other field type throws
        /// ArgumentOutOfRangeException, which ends the page in SearchIndex's catch.
        /// </summary>
        private ResultField GetField(Document document, string name, DataType dataType)
        {
            ResultField field;
            var indexFieldType = IndexUtils.GetIndexFieldType(dataType);
            switch (indexFieldType)
            {
                case IndexFieldType.Int:
                    field = new ResultField(name, Convert.ToInt32(document.Get(name)));
                    break;
                case IndexFieldType.Long:
                    field = new ResultField(name, Convert.ToInt64(document.Get(name)));
                    break;
                case IndexFieldType.Float:
                    field = new ResultField(name, Convert.ToSingle(document.Get(name)));
                    break;
                case IndexFieldType.Double:
                    field = new ResultField(name, Convert.ToDouble(document.Get(name)));
                    break;
                case IndexFieldType.Date:
                case IndexFieldType.Time:
                case IndexFieldType.DateTime:
                    var dateString = document.Get(name);
                    if (string.IsNullOrEmpty(dateString))
                        field = new ResultField(name, DateTime.MinValue);
                    else
                        field = new ResultField(name, DateTools.StringToDate(dateString));
                    break;
                case IndexFieldType.String:
                    field = new ResultField(name, document.Get(name));
                    break;
                case IndexFieldType.Combo:
                    {
                        // A combo field can be stored several times under one name, and all its
                        // values are joined with the separator DoSearch loaded. For example, "Red"
                        // and "Blue" with ";" give "Red;Blue", and no stored values give an empty
                        // string.
                        field = new ResultField(name, string.Join(_multipleValueSeparator, document.GetValues(name)));
                        break;
                    }
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return field;
        }

        /// <summary>
        /// Names match exactly and case-sensitively; when two metadata entries share a name, the
        /// first one wins.
        /// </summary>
        private IEntityMeta FirstFieldName(IEnumerable<IEntityMeta> entityMetas, string name)
        {
            return entityMetas.FirstOrDefault(entityMeta => entityMeta.Name == name);
        }

        /// <summary>
        /// Companies follow the contact scheme with company metadata, and fFullName likewise reads
        /// fName. The cvalue declared in the fSubject case is reused by the default case, which C#
        /// allows because switch sections share one scope.
        /// </summary>
        private Result GenerateCompanyResult(IList<string> fields, Document document)
        {
            var id = Guid.Parse(document.Get("fId"));
            var result = new Result {Id = id};
            IList<IEntityMeta> entityMetas = _companyMetaService.LoadAll(false).Cast<IEntityMeta>().ToList();
            foreach (var name in fields)
            {
                var entityMeta = FirstFieldName(entityMetas, name);
                if (entityMeta == null)
                {
                    switch (name)
                    {
                        case "fTime":
                        case "fLastModified":
                        case "fLastAccessed":
                            var dt = DateTools.StringToDate(document.Get(name));
                            result.Fields.Add(new ResultField(name, dt));
                            break;
                        case "fSubject":
                            var cvalue = document.Get(name);
                            result.Fields.Add(new ResultField(name, cvalue?.Trim()));
                            break;
                        case "fFullName":
                            var fullName = document.Get("fName");
                            result.Fields.Add(new ResultField(name, fullName));
                            break;
                        default:
                            cvalue = document.Get(name)?.TrimEnd('\r', '\n');
                            result.Fields.Add(new ResultField(name, cvalue));
                            break;
                    }
                }
                else
                {
                    var field = GetField(document, name, entityMeta.DataType);
                    result.Fields.Add(field);
                }
            }
            return result;
        }

        /// <summary>
        /// Besides metadata fields, project documents type four fixed dates, a float percentage and
        /// three GUID fields here.
        /// </summary>
        private Result GenerateProjectResult(IList<string> fields, Document document)
        {
            var id = Guid.Parse(document.Get("fId"));
            var result = new Result { Id = id };
            IList<IEntityMeta> entityMetas = _projectMetaService.LoadAll(false).Cast<IEntityMeta>().ToList();
            foreach (var name in fields)
            {
                var entityMeta = FirstFieldName(entityMetas, name);
                if (entityMeta == null)
                {
                    switch (name)
                    {
                        case "fTime":
                        case "fCompletedDate":
                        case "fLastModified":
                        case "fDueDate":
                            var dt = DateTools.StringToDate(document.Get(name));
                            result.Fields.Add(new ResultField(name, dt));
                            break;
                        case "fPercentComplete":
                            var percentComplete = Convert.ToSingle(document.Get(name));
                            result.Fields.Add(new ResultField(name, percentComplete));
                            break;
                        case "fUserId":
                        case "fStatus":
                        case "fType":
                            // new Guid throws on a missing or malformed value. When one of these
                            // three fields is requested and a project lacks it, the page for
                            // projects comes back empty through SearchIndex's catch.
                            var guidValue = new Guid(document.Get(name));
                            result.Fields.Add(new ResultField(name, guidValue));
                            break;
                        case "fSubject":
                            var cvalue = document.Get(name);
                            result.Fields.Add(new ResultField(name, cvalue?.Trim()));
                            break;
                        default:
                            cvalue = document.Get(name)?.TrimEnd('\r', '\n');
                            result.Fields.Add(new ResultField(name, cvalue));
                            break;
                    }
                }
                else
                {
                    var field = GetField(document, name, entityMeta.DataType);
                    result.Fields.Add(field);
                }
            }
            return result;
        }

        /// <summary>
        /// Opportunity documents follow the metadata scheme, but here a blank date field is left
        /// out of the result instead of being parsed.
        /// </summary>
        private Result GenerateOpportunityResult(IList<string> fields, Document document)
        {
            var id = Guid.Parse(document.Get("fId"));
            var result = new Result { Id = id };
            IList<IEntityMeta> entityMetas = _opportunityMetaService.LoadAll(false).Cast<IEntityMeta>().ToList();
            foreach (var name in fields)
            {
                var entityMeta = FirstFieldName(entityMetas, name);
                if (entityMeta == null)
                {
                    switch (name)
                    {
                        case "fCloseDate":
                        case "fDateTime":
                        case "fExpectedDate":
                        case "fLastModified":
                            // continue applies to the foreach, so the field is skipped entirely
                            // and the Result holds fewer fields than were requested. Read fields
                            // by name, not by position.
                            if (string.IsNullOrWhiteSpace(document.Get(name)))
                            {
                                continue;
                            }
                            var dt = DateTools.StringToDate(document.Get(name));
                            result.Fields.Add(new ResultField(name, dt));
                            break;
                        case "fSalesProjProgPercent":
                            // Convert.ToInt32 turns a missing value into 0 and throws
                            // FormatException for text such as "12.5".
                            var salesProjProgPercent = Convert.ToInt32(document.Get(name));
                            result.Fields.Add(new ResultField(name, salesProjProgPercent));
                            break;
                        case "fShareValue":
                            var shareValue = Convert.ToSingle(document.Get(name));
                            result.Fields.Add(new ResultField(name, shareValue));
                            break;
                        case "fSubject":
                            var cvalue = document.Get(name);
                            result.Fields.Add(new ResultField(name, cvalue?.Trim()));
                            break;
                        case "fCompanyId":
                        case "fType":
                        case "fCompanyContactId":
                            var guidValue = new Guid(document.Get(name));
                            result.Fields.Add(new ResultField(name, guidValue));
                            break;
                        case "fAssigneeIds":
                            // fAssigneeIds is stored once per assignee. Each stored value becomes
                            // a GUID, and no stored values give an empty list.
                            IList<Guid> guidList = document.GetValues(name).Select(e => new Guid(e)).ToList();
                            result.Fields.Add(new ResultField(name, guidList));
                            break;
                        default:
                            cvalue = document.Get(name)?.TrimEnd('\r', '\n');
                            result.Fields.Add(new ResultField(name, cvalue));
                            break;
                    }
                }
                else
                {
                    var field = GetField(document, name, entityMeta.DataType);
                    result.Fields.Add(field);
                }
            }
            return result;
        }

        /// <summary>
        /// Task documents use task metadata. Unlike opportunities, a blank date is still passed to
        /// StringToDate rather than skipped, and fDescription, not fSubject, gets the full trim.
        /// </summary>
        private Result GenerateTaskResult(IList<string> fields, Document document)
        {
            var id = Guid.Parse(document.Get("fId"));
            var result = new Result { Id = id };
            IList<IEntityMeta> entityMetas = _taskMetaService.LoadAll(false).Cast<IEntityMeta>().ToList();
            foreach (var name in fields)
            {
                var entityMeta = FirstFieldName(entityMetas, name);
                if (entityMeta == null)
                {
                    switch (name)
                    {
                        case "fDateTime":
                        case "fDueDate":
                        case "fReminderDate":
                        case "fLastModified":
                            var dt = DateTools.StringToDate(document.Get(name));
                            result.Fields.Add(new ResultField(name, dt));
                            break;
                        case "fPercentComplete":
                            // Percent complete is a double here, while projects read the same
                            // field name as a float.
                            var percentComplete = Convert.ToDouble(document.Get(name));
                            result.Fields.Add(new ResultField(name, percentComplete));
                            break;
                        case "fDescription":
                            var cvalue = document.Get(name);
                            result.Fields.Add(new ResultField(name, cvalue?.Trim()));
                            break;
                        case "fUserId":
                        case "fType":
                        case "fStatus":
                            var guidValue = new Guid(document.Get(name));
                            result.Fields.Add(new ResultField(name, guidValue));
                            break;
                        case "fAssigneeIds":
                            IList<Guid> guidList = document.GetValues(name).Select(e => new Guid(e)).ToList();
                            result.Fields.Add(new ResultField(name, guidList));
                            break;
                        default:
                            cvalue = document.Get(name)?.TrimEnd('\r', '\n');
                            result.Fields.Add(new ResultField(name, cvalue));
                            break;
                    }
                }
                else
                {
                    var field = GetField(document, name, entityMeta.DataType);
                    result.Fields.Add(field);
                }
            }
            return result;
        }

        /// <summary>
        /// Email documents need no metadata, so this generator and the ones after it, other than
        /// those above, are static.
        /// </summary>
        private static Result GenerateEmailResult(IList<string> fields, Document document)
        {
            var id = Guid.Parse(document.Get("fId"));
            var result = new Result {Id = id};
            foreach (var name in fields)
            {
                switch (name)
                {
                    case "fDate":
                        var dt = DateTools.StringToDate(document.Get(name));
                        result.Fields.Add(new ResultField(name, dt));
                        break;
                    case "fSize":
                        var fSize = Convert.ToInt64(document.Get(name));
                        result.Fields.Add(new ResultField(name, fSize));
                        break;
                    case "fHasAttachment":
                        // Only the exact string "1" counts as true; "0", "true" or a missing field
                        // give false.
                        var hasAttach = document.Get(name) == "1";
                        result.Fields.Add(new ResultField(name, hasAttach));
                        break;
                    case "fImportance":
                        // Enum.Parse ignores case, accepts a member name or its numeric text, and
                        // throws on a missing or unknown value.
                        var importance = (Importance) Enum.Parse(typeof (Importance), document.Get(name), true);
                        result.Fields.Add(new ResultField(name, importance));
                        break;
                    case "fBody":
                    case "fSubject":
                        var cvalue = document.Get(name);
                        result.Fields.Add(new ResultField(name, cvalue?.Trim()));
                        break;
                    default:
                        cvalue = document.Get(name)?.TrimEnd('\r', '\n');
                        result.Fields.Add(new ResultField(name, cvalue));
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Converts a meeting document. Start and end times get a DateTimeKind that depends on the
        /// all-day flag, which is read before the loop.
        /// </summary>
        private static Result GenerateMeetingResult(IList<string> fields, Document document)
        {
            var id = Guid.Parse(document.Get("fId"));
            var result = new Result { Id = id };
            // Convert.ToBoolean accepts "True" or "False" in any case, treats a missing field as
            // false, and throws FormatException for "1". The flag is read up front because
            // fStartDate may come before fAllDay in the requested list.
            var allday = Convert.ToBoolean(document.Get("fAllDay"));
            foreach (var name in fields)
            {
                switch (name)
                {
                    case "fEndDate":
                    case "fStartDate":
                        var dt = DateTools.StringToDate(document.Get(name));

                        // SpecifyKind relabels the value without shifting it. All-day starts and
                        // ends are marked Local and timed ones Utc, so a later conversion to local
                        // time moves only timed meetings.
                        dt = DateTime.SpecifyKind(dt, allday ? DateTimeKind.Local : DateTimeKind.Utc);
                        result.Fields.Add(new ResultField(name, dt));
                        break;
                    case "fTime":
                    case "fLastModified":
                        var date = DateTools.StringToDate(document.Get(name));
                        result.Fields.Add(new ResultField(name, date));
                        break;
                    case "fStatus":
                        var meetingStatus = (MeetingStatus)Enum.Parse(typeof(MeetingStatus), document.Get(name), true);
                        result.Fields.Add(new ResultField(name, meetingStatus));
                        break;
                    case "fType":
                        var calendarType = (CalendarType)Enum.Parse(typeof(CalendarType), document.Get(name), true);
                        result.Fields.Add(new ResultField(name, calendarType));
                        break;
                    case "fOwnerId":
                        var guidValue = new Guid(document.Get(name));
                        result.Fields.Add(new ResultField(name, guidValue));
                        break;
                    case "fSubject":
                    case "fBody":
                        var cvalue = document.Get(name);
                        result.Fields.Add(new ResultField(name, cvalue?.Trim()));
                        break;
                    case "fAllDay":
                        var allDay = Convert.ToBoolean(document.Get(name));
                        result.Fields.Add(new ResultField(name, allDay));
                        break;
                    default:
                        cvalue = document.Get(name)?.TrimEnd('\r', '\n');
                        result.Fields.Add(new ResultField(name, cvalue));
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Note documents type two dates, trim body and subject at both ends, and parse fType as a
        /// GUID.
        /// </summary>
        private static Result GenerateNoteResult(IList<string> fields, Document document)
        {
            var id = Guid.Parse(document.Get("fId"));
            var result = new Result {Id = id};
            foreach (var name in fields)
            {
                switch (name)
                {
                    case "fDateTime":
                    case "fLastModified":
                        var dt = DateTools.StringToDate(document.Get(name));
                        result.Fields.Add(new ResultField(name, dt));
                        break;
                    case "fBody":
                    case "fSubject":
                        var cvalue = document.Get(name);
                        result.Fields.Add(new ResultField(name, cvalue?.Trim()));
                        break;
                    case "fType":
                        var guidValue = new Guid(document.Get(name));
                        result.Fields.Add(new ResultField(name, guidValue));
                        break;
                    default:
                        cvalue = document.Get(name)?.TrimEnd('\r', '\n');
                        result.Fields.Add(new ResultField(name, cvalue));
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Attachment documents turn file size into a long; Convert.ToInt64 treats a missing size
        /// as 0.
        /// </summary>
        private static Result GenerateAttachmentResult(IList<string> fields, Document document)
        {
            var id = Guid.Parse(document.Get("fId"));
            var result = new Result { Id = id };
            foreach (var name in fields)
            {
                switch (name)
                {
                    case "fTime":
                    case "fLastModified":
                        var dt = DateTools.StringToDate(document.Get(name));
                        result.Fields.Add(new ResultField(name, dt));
                        break;
                    case "fSize":
                        var fSize = Convert.ToInt64(document.Get(name));
                        result.Fields.Add(new ResultField(name, fSize));
                        break;
                    case "fSubject":
                        var cvalue = document.Get(name);
                        result.Fields.Add(new ResultField(name, cvalue?.Trim()));
                        break;
                    default:
                        cvalue = document.Get(name)?.TrimEnd('\r', '\n');
                        result.Fields.Add(new ResultField(name, cvalue));
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Scan documents have the same shape as attachments, but only fTime is converted to
        /// DateTime; a requested fLastModified stays a string.
        /// </summary>
        private static Result GenerateScanResult(IList<string> fields, Document document)
        {
            var id = Guid.Parse(document.Get("fId"));
            var result = new Result { Id = id };
            foreach (var name in fields)
            {
                switch (name)
                {
                    case "fTime":
                        var dt = DateTools.StringToDate(document.Get(name));
                        result.Fields.Add(new ResultField(name, dt));
                        break;
                    case "fSize":
                        var fSize = Convert.ToInt64(document.Get(name));
                        result.Fields.Add(new ResultField(name, fSize));
                        break;
                    case "fSubject":
                        var cvalue = document.Get(name);
                        result.Fields.Add(new ResultField(name, cvalue?.Trim()));
                        break;
                    default:
                        cvalue = document.Get(name)?.TrimEnd('\r', '\n');
                        result.Fields.Add(new ResultField(name, cvalue));
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Phone documents give start and end as DateTime and length as an int, and parse status
        /// and direction case-insensitively into their enums.
        /// </summary>
        private static Result GeneratePhoneResult(IList<string> fields, Document document)
        {
            var id = Guid.Parse(document.Get("fId"));
            var result = new Result {Id = id};
            foreach (var name in fields)
            {
                switch (name)
                {
                    case "fStartDate":
                    case "fEndDate":
                        var dt = DateTools.StringToDate(document.Get(name));
                        result.Fields.Add(new ResultField(name, dt));
                        break;
                    case "fLength":
                        var fLength = Convert.ToInt32(document.Get(name));
                        result.Fields.Add(new ResultField(name, fLength));
                        break;
                    case "fStatus":
                        var status = (PhoneStatus)Enum.Parse(typeof(PhoneStatus), document.Get(name), true);
                        result.Fields.Add(new ResultField(name, status));
                        break;
                    case "fDirection":
                        var direction = (ItemDirection)Enum.Parse(typeof(ItemDirection), document.Get(name), true);
                        result.Fields.Add(new ResultField(name, direction));
                        break;
                    case "fSubject":
                        var cvalue = document.Get(name);
                        result.Fields.Add(new ResultField(name, cvalue?.Trim()));
                        break;
                    default:
                        cvalue = document.Get(name)?.TrimEnd('\r', '\n');
                        result.Fields.Add(new ResultField(name, cvalue));
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Ticket documents give three GUID references, three flags that are true only for the
        /// stored string "1", and two entity-type names parsed into EntityType.
        /// </summary>
        private static Result GenerateTicketResult(IList<string> fields, Document document)
        {
            var id = Guid.Parse(document.Get("fId"));
            var result = new Result { Id = id };
            foreach (var name in fields)
            {
                switch (name)
                {
                    case "fReceivedDate":
                        var dt = DateTools.StringToDate(document.Get(name));
                        result.Fields.Add(new ResultField(name, dt));
                        break;
                    case "fSlaEntityId":
                    case "fAgentId":
                    case "fContactId":
                        var guidValue = new Guid(document.Get(name));
                        result.Fields.Add(new ResultField(name, guidValue));
                        break;
                    case "fIsRead":
                    case "fIsSolved":
                    case "fIsClosed":
                        var flag = document.Get(name) == "1";
                        result.Fields.Add(new ResultField(name, flag));
                        break;
                    case "fSlaEntityTypeName":
                    case "fEntityType":
                        var entityType = (EntityType) Enum.Parse(typeof (EntityType), document.Get(name), true);
                        result.Fields.Add(new ResultField(name, entityType));
                        break;
                    default:
                        var cvalue = document.Get(name)?.TrimEnd('\r', '\n');
                        result.Fields.Add(new ResultField(name, cvalue));
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Waybill documents convert only their two dates; every other field stays a string with
        /// trailing line breaks removed.
        /// </summary>
        private static Result GenerateWaybillResult(IList<string> fields, Document document)
        {
            var id = Guid.Parse(document.Get("fId"));
            var result = new Result { Id = id };
            foreach (var name in fields)
            {
                switch (name)
                {
                    case "fDateTime":
                    case "fLastModified":
                        var dt = DateTools.StringToDate(document.Get(name));
                        result.Fields.Add(new ResultField(name, dt));
                        break;
                    default:
                        var cvalue = document.Get(name)?.TrimEnd('\r', '\n');
                        result.Fields.Add(new ResultField(name, cvalue));
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Proposal documents parse fContactId and fApplicationFile as GUIDs when requested.
        /// </summary>
        private static Result GenerateProposalResult(IList<string> fields, Document document)
        {
            var id = Guid.Parse(document.Get("fId"));
            var result = new Result { Id = id };
            foreach (var name in fields)
            {
                switch (name)
                {
                    case "fSubject":
                        var cvalue = document.Get(name);
                        result.Fields.Add(new ResultField(name, cvalue?.Trim()));
                        break;
                    case "fContactId":
                    case "fApplicationFile":
                        var id2 = new Guid(document.Get(name));
                        result.Fields.Add(new ResultField(name, id2));
                        break;
                    default:
                        cvalue = document.Get(name)?.TrimEnd('\r', '\n');
                        result.Fields.Add(new ResultField(name, cvalue));
                        break;
                }
            }

            // fApplicationFile is appended as its raw string after the loop, whether or not it was
            // requested. A request that names it therefore yields two fields with that name: the
            // GUID from the loop, then this string.
            result.Fields.Add(new ResultField("fApplicationFile", document.Get("fApplicationFile")));
            return result;
        }

        /// <summary>
        /// XeroInvoiceItem documents turn counters and numbers into int and amounts into double,
        /// both through Convert, so missing values become 0.
        /// </summary>
        private static Result GenerateXeroInvoiceItemResult(IList<string> fields, Document document)
        {
            var id = Guid.Parse(document.Get("fId"));
            var result = new Result { Id = id };
            foreach (var name in fields)
            {
                switch (name)
                {
                    case "fDate":
                    case "fDateTime":
                        var dt = DateTools.StringToDate(document.Get(name));
                        result.Fields.Add(new ResultField(name, dt));
                        break;
                    case "fQuantity":
                    case "fRepeatCount":
                    case "fAttachmentCount":
                    case "fAccountNumber":
                    case "fApprovedCount":
                    case "fLineNumber":
                    case "fAllocationCount":
                    case "fRevisionNumber":
                        // fAccountNumber is converted as a number, so a stored value containing
                        // letters throws FormatException and empties the page.
                        var fQuantity = Convert.ToInt32(document.Get(name));
                        result.Fields.Add(new ResultField(name, fQuantity));
                        break;
                    case "fPaymentTotalAmount":
                    case "fUnitAmount":
                        var fUnitAmount = Convert.ToDouble(document.Get(name));
                        result.Fields.Add(new ResultField(name, fUnitAmount));
                        break;
                    default:
                        var cvalue = document.Get(name)?.TrimEnd('\r', '\n');
                        result.Fields.Add(new ResultField(name, cvalue));
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Invoice documents parse the type into InvoiceType, turn five money fields into double,
        /// and turn four date fields into DateTime.
        /// </summary>
        private static Result GenerateInvoiceResult(IList<string> fields, Document document)
        {
            var id = Guid.Parse(document.Get("fId"));
            var result = new Result { Id = id };
            foreach (var name in fields)
            {
                switch (name)
                {
                    case "fType":
                        var fInvoiceType = (InvoiceType)Enum.Parse(typeof(InvoiceType), document.Get(name), true);
                        result.Fields.Add(new ResultField(name, fInvoiceType));
                        break;
                    case "fTotalAmount":
                    case "fTotalPrice":
                    case "fTax":
                    case "fLineAmount":
                    case "fTotal":
                        var fTotalAmount = Convert.ToDouble(document.Get(name));
                        result.Fields.Add(new ResultField(name, fTotalAmount));
                        break;
                    case "fDate":
                    case "fCompletedDate":
                    case "fDateTime":
                    case "fLastModified":
                        var fInvoiceDate = DateTools.StringToDate(document.Get(name));
                        result.Fields.Add(new ResultField(name, fInvoiceDate));
                        break;
                    default:
                        var cvalue = document.Get(name)?.TrimEnd('\r', '\n');
                        result.Fields.Add(new ResultField(name, cvalue));
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Expense documents turn money and percentage fields into double, time counts into int,
        /// five dates into DateTime, and three fields into GUIDs.
        /// </summary>
        private static Result GenerateExpenseResult(IList<string> fields, Document document)
        {
            var id = Guid.Parse(document.Get("fId"));
            var result = new Result { Id = id };
            foreach (var name in fields)
            {
                switch (name)
                {
                    case "fUnitPrice":
                    case "fClaim":
                    case "fCharge":
                    case "fDiscount":
                    case "fTotal":
                    case "fTotalAmount":
                    case "fTaskPercentComplete":
                        var fUnitPrice = Convert.ToDouble(document.Get(name));
                        result.Fields.Add(new ResultField(name, fUnitPrice));
                        break;
                    case "fHours":
                    case "fMinutes":
                    case "fUnits":
                    case "fDays":
                        var fQuantity = Convert.ToInt32(document.Get(name));
                        result.Fields.Add(new ResultField(name, fQuantity));
                        break;
                    case "fPaymentDate":
                    case "fInvoiceDate":
                    case "fDate":
                    case "fDateTime":
                    case "fLastModified":
                        var dt = DateTools.StringToDate(document.Get(name));
                        result.Fields.Add(new ResultField(name, dt));
                        break;
                    case "fRelatedObjectIds":
                    case "fInitiatorId":
                    case "fStatus":
                        // Document.Get returns only the first stored value, so a multi-valued
                        // fRelatedObjectIds yields just its first GUID.
                        var guidValue = new Guid(document.Get(name));
                        result.Fields.Add(new ResultField(name, guidValue));
                        break;
                    default:
                        var cvalue = document.Get(name)?.TrimEnd('\r', '\n');
                        result.Fields.Add(new ResultField(name, cvalue));
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Form documents read IsOwned without the f prefix the other names carry, so the requested
        /// and indexed names must match exactly.
        /// </summary>
        private static Result GenerateFormResult(IList<string> fields, Document document)
        {
            var id = Guid.Parse(document.Get("fId"));
            var result = new Result { Id = id };
            foreach (var name in fields)
            {
                switch (name)
                {
                    case "IsOwned":
                        // Convert.ToBoolean reads "True" or "False" in any case, gives false for a
                        // missing field, and throws for anything else, including "1".
                        var isOwned = Convert.ToBoolean(document.Get(name));
                        result.Fields.Add(new ResultField(name, isOwned));
                        break;
                    case "fRating":
                        var rating = Convert.ToInt32(document.Get(name));
                        result.Fields.Add(new ResultField(name, rating));
                        break;
                    case "fDateTime":
                    case "fLastModified":
                        var dt = DateTools.StringToDate(document.Get(name));
                        result.Fields.Add(new ResultField(name, dt));
                        break;
                    case "fSubject":
                        var cvalue = document.Get(name);
                        result.Fields.Add(new ResultField(name, cvalue?.Trim()));
                        break;
                    case "fAssigneeIds":
                        IList<Guid> guidList = document.GetValues(name).Select(e => new Guid(e)).ToList();
                        result.Fields.Add(new ResultField(name, guidList));
                        break;
                    default:
                        cvalue = document.Get(name)?.TrimEnd('\r', '\n');
                        result.Fields.Add(new ResultField(name, cvalue));
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Charge documents store the billable and paid flags as boolean text, unlike the "1" flags
        /// of tickets and emails, and convert three dates.
        /// </summary>
        private static Result GenerateChargeResult(IList<string> fields, Document document)
        {
            var id = Guid.Parse(document.Get("fId"));
            var result = new Result { Id = id };
            foreach (var name in fields)
            {
                switch (name)
                {
                    case "fBillable":
                    case "fPaid":
                        var flag = Convert.ToBoolean(document.Get(name));
                        result.Fields.Add(new ResultField(name, flag));
                        break;
                    case "fChargeDate":
                    case "fDateTime":
                    case "fLastModified":
                        var fChargeDate = DateTools.StringToDate(document.Get(name));
                        result.Fields.Add(new ResultField(name, fChargeDate));
                        break;
                    default:
                        var cvalue = document.Get(name)?.TrimEnd('\r', '\n');
                        result.Fields.Add(new ResultField(name, cvalue));
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Every generator shares this signature. SearchIndex calls it once per hit on the page,
        /// passing the requested field names for the category and the loaded document, and adds the
        /// returned Result to the page.
        /// </summary>
        private delegate Result DocumentToResult(IList<string> fields, Document document);
    }
}
