/*
 * Builds the search screen and the values it passes around. CtrlSearch takes the keywords and the
 * non-empty conditions from CtrlSearchAdvanced and copies its current SearchOptions into a server
 * SearchOption. It starts a search on the server's search database, polls until it is done and
 * lists each hit. Its options start from SearchConfig and are replaced whenever a Search action
 * arrives with SearchEventArgs. SearchUtils drops empty conditions and copies options and column
 * widths, so a request can be changed without touching the values it came from. Save Search raises
 * CreateSavedSearch, which fills a new saved search from the panel and opens it in the
 * saved-search editor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Search.EventArgs;
using PELDEBEX.Client.Panel;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;
using Action = PELDEBEX.Client.Framework.Action;

namespace PELDEBEX.Client.Framework.Search.EventArgs
{
    /// <summary>Asks the search module to search with these conditions, options and column widths.</summary>
    public class SearchEventArgs : System.EventArgs
    {
        /// <summary>
        /// Keeps the references as given; the conditions may include empty entries, which OnSearch
        /// filters out before showing them.
        /// </summary>
        public SearchEventArgs(IList<Condition> conditions, SearchOptions searchOptions, SerializableDictionary<ResultType, SerializableDictionary<string, int>> fieldWidths)
        {
            Conditions = conditions;
            SearchOptions = searchOptions;
            FieldWidths = fieldWidths;
        }

        public IList<Condition> Conditions { get; }
        public SearchOptions SearchOptions { get; }
        public SerializableDictionary<ResultType, SerializableDictionary<string, int>> FieldWidths { get; }
    }

    /// <summary>Asks the search module for a new saved search under this title.</summary>
    public class CreateSavedSearchEventArgs : CreateEntityEventArgs
    {
        /// <summary>
        /// The title goes to the base entity args unchanged; CtrlSearch passes
        /// SearchConstants.QueryFile.
        /// </summary>
        public CreateSavedSearchEventArgs(string title) : base(title)
        {
        }
    }
}

namespace PELDEBEX.Client.Config
{
    /// <summary>
    /// Which saved searches to show, kept as a config file: created-by-me and shared-with-me start
    /// on, assigned-to-me starts off.
    /// </summary>
    public class SavedSearchFilter : ConfigFile<SavedSearchFilter>
    {
        public bool CreatedByMe { get; set; } = true;
        public bool AssignedToMe { get; set; }
        public bool SharedWithMe { get; set; } = true;
    }
}

namespace PELDEBEX.Client.Search.Main
{
    public static class SearchConstants
    {
        /// <summary>The title a new saved search starts with.</summary>
        public const string QueryFile = "Query";
    }

    public static class LogLayouts
    {
        public const string SearchLog = "CtrlSavedSearchLog";
    }

    /// <summary>The search screen's current options and result column widths (SearchConfig.xml in the client's data folder).</summary>
    public class SearchConfig : PELDEBEX.Client.Config.ConfigFile<SearchConfig>
    {
        /// <summary>
        /// Default: notes, tasks and tickets combined into one flag value, with 50 hits per page.
        /// </summary>
        public SearchOptions Options { get; set; } = new SearchOptions { Type = ResultType.Note | ResultType.Task | ResultType.Ticket, PageSize = 50 };
        public SerializableDictionary<ResultType, SerializableDictionary<string, int>> Widths { get; set; } = new SerializableDictionary<ResultType, SerializableDictionary<string, int>>();

        /// <summary>
        /// Shortcuts to the Options and Widths of InstanceOf(); they return the objects held there,
        /// so changing them changes that instance's values.
        /// </summary>
        public static SearchOptions SearchOptions => InstanceOf().Options;
        public static SerializableDictionary<ResultType, SerializableDictionary<string, int>> FieldWidths => InstanceOf().Widths;
    }

    public static class SearchUtils
    {
        /// <summary>The conditions less the empty ones: leaves with neither field nor value, groups with no such leaf.</summary>
        public static IList<Condition> FilterEmptyCondition(IList<Condition> conditions) =>
            (conditions ?? new List<Condition>()).Where(c => c.IsGroupCondition ? FilterEmptyCondition(c.GroupConditions).Count > 0 : c.Field != null || c.Value != null).ToList();

        /// <summary>
        /// Copies each option into a new SearchOption; FieldNames gets a new dictionary with new
        /// lists, so adding field names to the result leaves the source untouched. A null options
        /// or FieldNames throws.
        /// </summary>
        public static SearchOption ToSearchOption(SearchOptions options) => new SearchOption
        {
            UserId = options.UserId,
            Type = options.Type,
            PageSize = options.PageSize,
            PageNumber = options.PageNumber,
            DateRange = options.DateRange,
            LastNumberOfDays = options.LastNumberOfDays,
            FieldNames = new SerializableDictionary<ResultType, List<string>>(options.FieldNames.ToDictionary(f => f.Key, f => new List<string>(f.Value)))
        };

        /// <summary>
        /// Copies the widths two levels deep, so the returned layout can be edited without changing
        /// the caller's dictionaries.
        /// </summary>
        public static SearchLayout ToSearchLayout(SerializableDictionary<ResultType, SerializableDictionary<string, int>> fieldWidths) => new SearchLayout
        {
            FieldWidths = new SerializableDictionary<ResultType, SerializableDictionary<string, int>>(fieldWidths.ToDictionary(f => f.Key, f => new SerializableDictionary<string, int>(f.Value)))
        };
    }

    /// <summary>One field test: category, field, operator and value.</summary>
    public class CtrlQuery : UserControl
    {
        /// <summary>
        /// DropDownList combos only ever hold an enum item, which the Condition getter casts back.
        /// </summary>
        private readonly ComboBox cboType = new ComboBox { Name = "cboType", DropDownStyle = ComboBoxStyle.DropDownList, Width = 110 };
        private readonly TextBox txtField = new TextBox { Name = "txtField", Width = 110 };
        private readonly ComboBox cboOperator = new ComboBox { Name = "cboOperator", DropDownStyle = ComboBoxStyle.DropDownList, Width = 110 };
        private readonly TextBox txtValue = new TextBox { Name = "txtValue", Width = 160 };

        public CtrlQuery()
        {
            // Distinct keeps one entry per value if several ResultType names share one.
            cboType.Items.AddRange(Enum.GetValues(typeof(ResultType)).Cast<object>().Distinct().ToArray());
            cboOperator.Items.AddRange(Enum.GetValues(typeof(RelationalOperator)).Cast<object>().ToArray());
            // Starting selections keep the getter's enum casts from failing on a query the user
            // never touched.
            cboType.SelectedItem = ResultType.Note;
            cboOperator.SelectedItem = RelationalOperator.BeginWith;
            Height = 28;
            Width = 520;
            Controls.Add(new FlowLayoutPanel { Dock = DockStyle.Fill, Controls = { cboType, txtField, cboOperator, txtValue } });
            // Any text change in the four inputs, typed or set from code, is reported as a
            // ValueChanged event with empty args.
            foreach (Control control in new Control[] { cboType, txtField, cboOperator, txtValue })
                control.TextChanged += (s, e) => ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler<EventArgs> ValueChanged;

        /// <summary>The test as shown; an empty field or value is null, so an untouched query is an empty condition.</summary>
        public Condition Condition
        {
            // Builds a new Condition on each read; it never returns a group.
            get => new Condition
            {
                Type = (ResultType)cboType.SelectedItem,
                Field = txtField.Text.Length > 0 ? txtField.Text : null,
                Operator = (RelationalOperator)cboOperator.SelectedItem,
                Value = txtValue.Text.Length > 0 ? txtValue.Text : null
            };
            set
            {
                // Shows a group by following its first entries down to a leaf; the rest of the
                // group is dropped, so reading Condition back gives one test. An empty group stops
                // the descent and shows the group's own values.
                var leaf = value;
                while (leaf.IsGroupCondition && leaf.GroupConditions.Count > 0)
                    leaf = leaf.GroupConditions[0];
                cboType.SelectedItem = leaf.Type;
                txtField.Text = leaf.Field ?? string.Empty;
                cboOperator.SelectedItem = leaf.Operator;
                // The getter returns the value as text, so a non-string value comes back as its
                // ToString form.
                txtValue.Text = leaf.Value?.ToString() ?? string.Empty;
            }
        }
    }

    /// <summary>The advanced search's conditions, one query each; Add appends an empty one. Only the user's edits raise ValueChanged.</summary>
    public class CtrlSearchAdvanced : BaseUserControl
    {
        private readonly Label lblTitle = new Label { Name = "lblTitle", Text = "Advanced Search", Dock = DockStyle.Top };
        private readonly FlowLayoutPanel pnlQueries = new FlowLayoutPanel { Name = "pnlQueries", Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true };
        private readonly Button btnAdd = new Button { Name = "btnAdd", Text = "Add Condition", Dock = DockStyle.Bottom };

        public CtrlSearchAdvanced()
        {
            // The fill panel comes first in the collection, so it is docked last and takes only
            // the space that the top title and bottom button leave.
            Controls.AddRange(new Control[] { pnlQueries, btnAdd, lblTitle });
            btnAdd.Click += (s, e) =>
            {
                // The blank query reads back with a null field and value, so searches and saves
                // skip it until it is filled in.
                AddQuery(new Condition());
                // Raised here by hand because AddQuery fills the query before it attaches its
                // handler.
                ValueChanged?.Invoke(this, EventArgs.Empty);
            };
        }

        public event EventHandler<EventArgs> ValueChanged;

        public void HideTitle() => lblTitle.Visible = false;

        /// <summary>
        /// One condition per query in panel order, empty ones included; callers do the filtering.
        /// </summary>
        public IList<Condition> GetConditions() => pnlQueries.Controls.OfType<CtrlQuery>().Select(q => q.Condition).ToList();

        public void SetConditions(IList<Condition> conditions)
        {
            // The controls are copied out before Clear and then disposed, since Clear only removes
            // them. Conditions must not be null. No ValueChanged is raised while the queries are
            // rebuilt.
            var oldQueries = pnlQueries.Controls.Cast<Control>().ToList();
            pnlQueries.Controls.Clear();
            oldQueries.ForEach(query => query.Dispose());
            foreach (var condition in conditions)
                AddQuery(condition);
        }

        private void AddQuery(Condition condition)
        {
            // Condition is set in the initializer, before the handler below is attached, so the
            // setter's text changes reach no listener.
            var query = new CtrlQuery { Condition = condition };
            query.ValueChanged += (s, e) => ValueChanged?.Invoke(this, e);
            pnlQueries.Controls.Add(query);
        }
    }

    /// <summary>The search options: the categories searched and the page size; the layout is kept as it came.</summary>
    public class CtrlSearchOptions : UserControl
    {
        private readonly CheckedListBox lstTypes = new CheckedListBox { Name = "lstTypes", Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly NumericUpDown numPageSize = new NumericUpDown { Name = "numPageSize", Dock = DockStyle.Top, Minimum = 1, Maximum = 1000 };
        /// <summary>
        /// Keep what SetOptions received; GetSetOptions reads only the checked types and page size
        /// from the controls and copies everything else back as stored.
        /// </summary>
        private SearchOption options = new SearchOption();
        private SearchLayout layout = new SearchLayout();

        public CtrlSearchOptions()
        {
            // Null is the starting value that GetSetOptions combines the checked types onto, so it
            // is not offered as a choice.
            lstTypes.Items.AddRange(Enum.GetValues(typeof(ResultType)).Cast<ResultType>().Where(t => t != ResultType.Null).Distinct().Cast<object>().ToArray());
            Controls.AddRange(new Control[] { lstTypes, numPageSize });
            lstTypes.ItemCheck += (s, e) => BeginInvokeChanged();
            numPageSize.ValueChanged += (s, e) => ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler<EventArgs> ValueChanged;

        private void BeginInvokeChanged() => ValueChanged?.Invoke(this, EventArgs.Empty);

        public void SetOptions(SearchOption searchOption, SearchLayout searchLayout, bool raiseChanged)
        {
            options = searchOption ?? new SearchOption();
            layout = searchLayout ?? new SearchLayout();
            for (int i = 0; i < lstTypes.Items.Count; i++)
                lstTypes.SetItemChecked(i, ((ResultType)lstTypes.Items[i] & options.Type) != 0);
            // Clamps into the control's 1..1000 range, since a Value outside it throws: a stored 0
            // shows as 1 and 5000 as 1000.
            numPageSize.Value = Math.Max(numPageSize.Minimum, Math.Min(numPageSize.Maximum, options.PageSize));
            if (raiseChanged)
                ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns fresh copies the caller may change. Type is rebuilt from the checked items: Note
        /// and Ticket checked give Note | Ticket, and none checked gives Null.
        /// </summary>
        public (SearchOption, SearchLayout) GetSetOptions()
        {
            var option = SearchUtils.ToSearchOption(options);
            option.Type = lstTypes.CheckedItems.Cast<ResultType>().Aggregate(ResultType.Null, (all, type) => all | type);
            option.PageSize = (int)numPageSize.Value;
            return (option, SearchUtils.ToSearchLayout(layout.FieldWidths));
        }
    }

    /// <summary>
    /// The search screen: keywords, or the advanced conditions when there are any, searched on the server's index in the
    /// configured categories; each hit is listed by category and its subject. Saves the search shown, and opens saved
    /// searches (the saved-search log panel's New, Edit and Run).
    /// </summary>
    [Module(ModuleList.Search)]
    public class CtrlSearch : BaseUserControl
    {
        private readonly TextBox txtKeywords = new TextBox { Name = "txtKeywords", Dock = DockStyle.Top };
        private readonly CtrlSearchAdvanced ctrlAdvanced = new CtrlSearchAdvanced { Name = "ctrlAdvanced", Dock = DockStyle.Top, Height = 160 };
        private readonly Button btnSearch = new Button { Name = "btnSearch", Text = "Search", Dock = DockStyle.Top };
        private readonly Button btnSave = new Button { Name = "btnSave", Text = "Save Search", Dock = DockStyle.Top };
        private readonly ListBox lstResults = new ListBox { Name = "lstResults", Dock = DockStyle.Fill };
        /// <summary>
        /// Starts from the configured options and is replaced by OnSearch; Search works on a copy,
        /// so running a search never changes it.
        /// </summary>
        private SearchOptions options = SearchConfig.SearchOptions;

        public CtrlSearch()
        {
            // The result list comes first, so it is docked last and fills what the four top-docked
            // controls leave; the keyword box is added last and sits at the very top.
            Controls.AddRange(new Control[] { lstResults, btnSave, btnSearch, ctrlAdvanced, txtKeywords });
            btnSearch.Click += (s, e) => Search();
            // Raises CreateSavedSearch with the default title; it reaches OnCreateSavedSearch only
            // after RegisterHandlers has run.
            btnSave.Click += (s, e) => Actions.PerformAction(ModuleList.Search, Action.CreateSavedSearch, this, new CreateSavedSearchEventArgs(SearchConstants.QueryFile));
        }

        /// <summary>
        /// Initialize only registers the handlers, so none of the three actions is handled before
        /// it has run.
        /// </summary>
        public override void Initialize() => RegisterHandlers();

        public override void RegisterHandlers()
        {
            base.RegisterHandlers();
            AddSupportedAction(Action.Search, OnSearch, true);
            AddSupportedAction(Action.CreateSavedSearch, OnCreateSavedSearch, true);
            AddSupportedAction(Action.EditSearch, OnEditSearch, true);
        }

        private System.EventArgs OnSearch(string key, object sender, System.EventArgs e)
        {
            // Each handler casts its args to the type its action is raised with; any other type
            // throws.
            var args = (SearchEventArgs)e;
            // Only non-empty tests are shown, and SetConditions raises no ValueChanged.
            ctrlAdvanced.SetConditions(SearchUtils.FilterEmptyCondition(args.Conditions));
            // The incoming options are kept as given and used by this search and later ones until
            // the next Search action.
            options = args.SearchOptions;
            Search();
            return System.EventArgs.Empty;
        }

        /// <summary>A new saved search holds the conditions shown; the editor opens it.</summary>
        private System.EventArgs OnCreateSavedSearch(string key, object sender, System.EventArgs e)
        {
            // Finds the editor module by its registered name and builds the view model with its
            // primary module; the cast fails if that module is not a SavedSearchEditor.
            var editor = (SavedSearchEditor)ModuleInfoCollection.InstanceOf()["Search.Modules.Editor"].PrimaryModule;
            var viewModel = editor.OnCreatingViewModel((CreateSavedSearchEventArgs)e);
            // Filtered, so the saved search holds only tests with a field or a value.
            viewModel.Entity.Conditions = SearchUtils.FilterEmptyCondition(ctrlAdvanced.GetConditions());
            new ShowSavedSearch().Show(viewModel);
            return System.EventArgs.Empty;
        }

        /// <summary>
        /// Passes the request on to the editor module's Edit action with the original sender and
        /// args.
        /// </summary>
        private System.EventArgs OnEditSearch(string key, object sender, System.EventArgs e) =>
            Actions.PerformAction("Search.Modules.Editor", Actions.Edit, sender, e);

        /// <summary>Runs the search and lists the hits ("Type: subject").</summary>
        public void Search()
        {
            // Any condition left after filtering makes this an advanced search; the keywords are
            // sent either way.
            var conditions = SearchUtils.FilterEmptyCondition(ctrlAdvanced.GetConditions());
            var request = new SearchRequest { SearchOptions = SearchUtils.ToSearchOption(options), IsAdvancedSearch = conditions.Count > 0 };
            // Only the copy gets the logged-in user and a page size of at least 1 (0 becomes 1).
            request.SearchOptions.UserId = Global.Global.LoginUserId;
            request.SearchOptions.PageSize = Math.Max(1, request.SearchOptions.PageSize);
            request.SimpleSearch.SearchString = txtKeywords.Text;
            request.AdvancedSearch.Conditions = conditions;
            // Each category selected in Type that has no field list yet asks for the Subject field
            // only. With Type = Note | Task and FieldNames holding only Task, Note gets [Subject]
            // and Task keeps its own list.
            foreach (ResultType type in Enum.GetValues(typeof(ResultType)))
            {
                if (type != ResultType.Null && (request.SearchOptions.Type & type) == type && !request.SearchOptions.FieldNames.ContainsKey(type))
                    request.SearchOptions.FieldNames[type] = new List<string> { FieldNames.IndexFields.Subject };
            }
            var search = ServerProvider.Server.SearchDB;
            // Starts the search on the server and checks its progress every 50 ms until the status
            // reaches Done or later; the method returns only after EndSearch has collected the
            // results.
            var id = search.BeginSearch(request);
            while (search.GetProgress(id).Status < AsyncRequestStatus.Done)
                Thread.Sleep(50);
            // Old hits are cleared only after the search has finished. Each line is the category
            // followed by the hit's field values joined by spaces, for example "Note: Weekly
            // plan".
            lstResults.Items.Clear();
            foreach (var found in search.EndSearch(id).SearchResults.Values)
            {
                foreach (var result in found.Results)
                    lstResults.Items.Add(found.Type + ": " + string.Join(" ", result.Fields.Select(f => f.Value)));
            }
        }
    }
}
