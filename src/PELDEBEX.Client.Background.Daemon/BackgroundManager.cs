/*
 * Queues background requests per item type and works through them on two threads started by the
 * Start action. The Send action files each request into the queue for its ItemType. The waiting
 * thread takes requests from those queues in turn while the server is idle and connected, passes
 * them to the request handler and stores the results in a shared list. The held thread
 * periodically empties that list and groups the results by sender. Queue changes are reported
 * through queueChanged, and the Show action opens a tree form seeded with per-type counts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App.ItemTrees;
using App.Items;
using BackgroundWorkers;
using RequestQueue = PELDEBEX.Client.Background.Daemon.TypedQueue;
using Microsoft.Extensions.Logging;
using QueueCounters;
using PELDEBEX.Client.Access.Event;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Background.EventArgs;
using PELDEBEX.Client.Framework.Background.Types;
using PELDEBEX.Client.Framework.Default.Types;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.BaseTreeList;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Background.Daemon
{
[Module("Background.Modules.BackgroundManager")]
public sealed class BackgroundManager : BaseClass
{
    
    /// <summary>
    /// Carries a per-type count pair to queueChanged subscribers; callers pass the queue's InFlight
    /// count as completed and its Queued count as Total.
    /// </summary>
    internal class QueueProgressEventArgs : System.EventArgs
    {
        private int completed;

        public QueueProgressEventArgs(ItemType type, int completed, int total)
        {
            Type = type;
            this.completed = completed;
            Total = total;
        }

        public int Total { get; private set; }
        public int GetCompleted()
        {
            return completed;
        }
        public ItemType Type { get; private set; }
    }

    
    private readonly BackgroundRequestHandler requestHandler;


    private readonly IClientImpl server;


    /// <summary>
    /// One RequestQueue per entry of itemTypes; OnSend drops a request whose ItemType has no key
    /// here.
    /// </summary>
    private Dictionary<ItemType, RequestQueue> queues;

    /// <summary>
    /// Cursor into itemTypes for ProcessNextRequest; it stays on a type for as long as that type's
    /// queue yields requests.
    /// </summary>
    private int queueIndex;

    
    /// <summary>
    /// Guards stopWaiting, which DisposeModule sets and the waiting thread polls.
    /// </summary>
    private readonly object waitingLock;

    
    private bool stopWaiting;
    private Thread waitingThread;

    private ItemType[] itemTypes;

    
    /// <summary>
    /// Guards stopHeld, the held thread's stop flag.
    /// </summary>
    private readonly object heldLock;
    
    /// <summary>
    /// Results from the request handler, appended by AddResult and emptied by ProcessHeldResults,
    /// both under resultsLock.
    /// </summary>
    private readonly List<ResultInfo> heldResults;
    
    private readonly object resultsLock;

    
    private bool stopHeld;
    private Thread heldThread;
    private static BackgroundManager instance;

    /// <summary>
    /// Changed only through AddQueueChanged and RemoveQueueChanged; raised without a lock.
    /// </summary>
    private EventHandler<QueueProgressEventArgs> queueChanged;
    private ItemTreeForm form;

    private static readonly ILogger Log;


    
    private bool IsWaitingStopped()
    {
        using (TimedLock.Lock(waitingLock))
        {
            return stopWaiting;
        }
    }

    
    private void SetWaitingStopped(bool value)
    {
        using (TimedLock.Lock(waitingLock))
        {
            stopWaiting = value;
        }
    }

    
    private void ProcessWaitingRequests()
    {
        Thread.Sleep(10000);
        var utcNow = DateTime.UtcNow;
        bool processed = false;
        while (!IsWaitingStopped())
        {
            try
            {
                // continue still runs the finally block, so a pass skipped because the server is
                // busy or disconnected gets the same wait as a normal pass; processed keeps its
                // value from the last attempt.
                if (!server.IfIdle)
                    continue;
                if (ClientEvent.Instance.IfConnected != ConnectionStatus.Connected)
                    continue;
                // Once 10 seconds have passed since utcNow, an extra 1-second pause is added and
                // the clock restarts, so continuous processing pauses about once every 10 seconds.
                if (DateTime.UtcNow.Subtract(utcNow).TotalSeconds >= 10.0)
                {
                    Thread.Sleep(1000);
                    utcNow = DateTime.UtcNow;
                }
                processed = ProcessNextRequest();
                continue;
            }
            catch (ThreadAbortException ex)
            {
                // ResetAbort cancels the abort that DisposeModule issues after its join timeout,
                // so the loop ends and FlushWaitingRequests still runs.
                Thread.ResetAbort();
                Log.LogError(ex, "ProcessWaitingRequests");
                break;
            }
            catch (Exception ex)
            {
                Log.LogError(ex, "ProcessWaitingRequests");
                continue;
            }
            finally
            {
                // After a processed request the next pass comes in 100 ms; otherwise the wait is
                // up to ten 1-second sleeps, checking the stop flag each second, so a stop is seen
                // within about a second.
                if (processed)
                    Thread.Sleep(100);
                else
                {
                    for (int index = 0; !IsWaitingStopped() && index < 10; ++index)
                        Thread.Sleep(1000);
                }
            }
        }
        FlushWaitingRequests();
    }

    
    /// <summary>
    /// Scans the queues from queueIndex, wrapping past the end, and stops at the first non-empty
    /// one without moving the cursor, so one type is served until it runs dry. Example: with ECU
    /// empty and DashboardMaster holding two requests, a call starting at 0 moves to 1 and takes
    /// one request; the next call starts at 1 and takes the other.
    /// </summary>
    private bool ProcessNextRequest()
    {
        int startIndex = queueIndex;
        RequestInfo requestInfo;
        ItemType key;
        do
        {
            key = itemTypes[queueIndex];
            requestInfo = queues[key].Dequeue();
            if (requestInfo != null) break;
            ++queueIndex;
            if (queueIndex >= itemTypes.Length)
                queueIndex %= itemTypes.Length;
        }
        while (queueIndex != startIndex);
        // A full cycle back to startIndex found every queue empty.
        if (requestInfo == null)
            return false;
        try
        {
            // AddResult drops a null result; if Process throws, the dequeued request is not
            // re-queued and the call counts as nothing processed.
            AddResult(requestHandler.Process(requestInfo));
        }
        catch (Exception ex)
        {
            Log.LogError(ex, "ProcessWaitingRequests");
            return false;
        }
        // The event reports the queue state after this request has left it.
        var snapshot = GetSnapshot(key);
        queueChanged?.Invoke(this, new QueueProgressEventArgs(key, snapshot.InFlight, snapshot.Queued));
        return true;
    }

    
    private void FlushWaitingRequests()
    {
        // Empties every queue in itemTypes order on the calling thread while showing progress. Get
        // requests are dequeued and discarded; the others are processed synchronously and their
        // results held.
        IProgressDialog progressDialog = new AsyncProgress(false, false).Frm;
        progressDialog.Step(LanguageService.GetString("MSG_KILLING_BACKGROUND_THREAD"));
        try
        {
            int dequeuedCount = 0;
            foreach (ItemType key in itemTypes)
            {
                RequestInfo requestInfo;
                while ((requestInfo = queues[key].Dequeue()) != null)
                {
                    // Every dequeued request is counted, Gets included, so the number shown can
                    // skip values.
                    ++dequeuedCount;
                    // A failed send is logged and the drain goes on with the next request.
                    if (requestInfo.RequestType != RequestType.Get)
                    {
                        try
                        {
                            progressDialog.Step(string.Format(LanguageService.GetString("MSG_UPLOADING_BACKGROUND_DATA_0_1"), key.ToString().ToLower(), dequeuedCount));
                            Log.LogDebug("Send background data on action for module {type}.{id}", key.ToString().ToLower(), requestInfo.Id);
                            AddResult(requestHandler.Process(requestInfo));
                        }
                        catch (Exception ex)
                        {
                            Log.LogError(ex, "Cannot send background data on action for module. Call from close background thread. {type}, {CheckedItem}", key, requestInfo.Id);
                        }
                    }
                }
            }
        }
        finally
        {
            // The dialog is closed even if draining throws.
            progressDialog.close();
        }
    }

    
    private bool IsHeldStopped()
    {
        using (TimedLock.Lock(heldLock))
        {
            return stopHeld;
        }
    }

    
    private void SetHeldStopped(bool value)
    {
        using (TimedLock.Lock(heldLock))
        {
            stopHeld = value;
        }
    }

    private void AddResult(ResultInfo o)
    {
        using (TimedLock.Lock(resultsLock))
        {
            // Null results are ignored, so heldResults never holds null.
            if (o == null)
                return;
            heldResults.Add(o);
        }
    }

    
    private void ProcessHeldRequests()
    {
        Thread.Sleep(10000);
        var utcNow = DateTime.UtcNow;
        while (!IsHeldStopped())
        {
            try
            {
                if (!server.IfIdle)
                    continue;
                if (ClientEvent.Instance.IfConnected != ConnectionStatus.Connected)
                    continue;
                if (DateTime.UtcNow.Subtract(utcNow).TotalSeconds >= 10.0)
                {
                    Thread.Sleep(1000);
                    utcNow = DateTime.UtcNow;
                }
                // Each pass handles the results held so far, then the finally block waits up to 10
                // seconds, checking the stop flag each second.
                ProcessHeldResults();
                continue;
            }
            catch (ThreadAbortException ex)
            {
                Thread.ResetAbort();
                Log.LogError(ex, "ProcessHeldRequests");
                break;
            }
            catch (Exception ex)
            {
                Log.LogError(ex, "ProcessHeldRequests");
                continue;
            }
            finally
            {
                for (int index = 0; !IsHeldStopped() && index < 10; ++index)
                    Thread.Sleep(1000);
            }
        }
        // This last pass after the stop picks up results the waiting thread added while flushing,
        // because DisposeModule stops that thread first.
        ProcessHeldResults();
    }

    
    private void ProcessHeldResults()
    {
        List<ResultInfo> resultInfoList = new List<ResultInfo>();
        // The results are copied out and the shared list cleared under the lock, so grouping runs
        // without holding resultsLock and new results can be added meanwhile.
        using (TimedLock.Lock(resultsLock))
        {
            if (heldResults.Count > 0)
            {
                resultInfoList.AddRange(heldResults);
                heldResults.Clear();
            }
        }
        // Groups the results by the tree list that sent each request; a GetList becomes a Refresh
        // log and every other request type an Add.
        Dictionary<IBaseTreeList, List<TreeListLog>> dictionary = new Dictionary<IBaseTreeList, List<TreeListLog>>();
        foreach (ResultInfo resultInfo in resultInfoList)
        {
            List<TreeListLog> treeListLogList;
            if (!dictionary.ContainsKey(resultInfo.Request.Sender))
            {
                treeListLogList = new List<TreeListLog>();
                dictionary[resultInfo.Request.Sender] = treeListLogList;
            }
            else
                treeListLogList = dictionary[resultInfo.Request.Sender];
            treeListLogList.Add(new TreeListLog(resultInfo.Request.Args, resultInfo.Request.RequestType == RequestType.GetList ? WriteLogType.Refresh : WriteLogType.Add));
        }
    }

    
    internal void AddQueueChanged(EventHandler<QueueProgressEventArgs> value)
    {
        // Combines the new handler with the current delegate and swaps it in only if no other
        // thread replaced queueChanged meanwhile; otherwise it retries with the newer value.
        EventHandler<QueueProgressEventArgs> eventHandler = queueChanged;
        EventHandler<QueueProgressEventArgs> comparand;
        do
        {
            comparand = eventHandler;
            EventHandler<QueueProgressEventArgs> handler = (EventHandler<QueueProgressEventArgs>)Delegate.Combine(comparand, value);
            eventHandler = Interlocked.CompareExchange(ref queueChanged, handler, comparand);
        }
        while (eventHandler != comparand);
    }

    
    internal void RemoveQueueChanged(EventHandler<QueueProgressEventArgs> value)
    {
        // Uses the same retry loop as AddQueueChanged; removing a handler that was never added
        // leaves the list unchanged.
        EventHandler<QueueProgressEventArgs> eventHandler = queueChanged;
        EventHandler<QueueProgressEventArgs> comparand;
        do
        {
            comparand = eventHandler;
            EventHandler<QueueProgressEventArgs> handler = (EventHandler<QueueProgressEventArgs>)Delegate.Remove(comparand, value);
            eventHandler = Interlocked.CompareExchange(ref queueChanged, handler, comparand);
        }
        while (eventHandler != comparand);
    }

    /// <summary>
    /// Creates the instance on the first call; the constructor also stores itself, so a directly
    /// constructed manager becomes the shared one.
    /// </summary>
    public static BackgroundManager InstanceOf()
    {
        if (instance == null)
            instance = new BackgroundManager();
        return instance;
    }

    public BackgroundManager()
    {
        server = ServerProvider.Server;
        waitingLock = new object();
        heldLock = new object();
        heldResults = new List<ResultInfo>();
        resultsLock = new object();
        ModuleInfoCollection.OnModuleInitializing(this, LanguageService.GetString("MSG_INITIALIZING_BACKGROUND_THREAD_2"));
        instance = this;
        requestHandler = BackgroundRequestHandler.GetInstance();
        // The queues are created before RegisterHandlers adds the actions that use them.
        InitializeQueues();
        RegisterHandlers();
    }

    private void InitializeQueues()
    {
        // This order is the scan order of ProcessNextRequest and FlushWaitingRequests and the row
        // order of the form.
        itemTypes = new ItemType[5]
        {
            ItemType.ECU,
            ItemType.DashboardMaster,
            ItemType.CalUnit,
            ItemType.ReportConfig,
            ItemType.PeripheralDevice
        };
        queues = new Dictionary<ItemType, RequestQueue>();
        foreach (ItemType objectType in itemTypes)
            queues[objectType] = new RequestQueue(objectType);
        stopWaiting = false;
    }

    public override void RegisterHandlers()
    {
        base.RegisterHandlers();
        AddSupportedAction("Start", OnStart, true);
        AddSupportedAction("Show", OnShow, true);
        AddSupportedAction("Send", OnSend, true);
    }

    private QueueSnapshot GetSnapshot(ItemType o)
    {
        return queues[o].GetSnapshot();
    }

    private System.EventArgs OnStart(string o, object s, System.EventArgs t)
    {
        // Both workers are background threads, so they don't keep the process alive; each waits 10
        // seconds before its first pass.
        waitingThread = new Thread(ProcessWaitingRequests)
        {
            Name = "BackgroundProcessWaitingThread",
            IsBackground = true
        };
        waitingThread.Start();
        heldThread = new Thread(ProcessHeldRequests)
        {
            Name = "BackgroundProcessHeldThread",
            IsBackground = true
        };
        heldThread.Start();
        return null;
    }

    private System.EventArgs OnShow(string o, object s, System.EventArgs t)
    {
        // An open form is restored if minimized and brought forward instead of opening a second
        // one.
        if (form != null)
        {
            if (form.WindowState == FormWindowState.Minimized)
                form.WindowState = FormWindowState.Normal;
            form.BringToFront();
        }
        else
            ShowForm();
        return null;
    }

    private void ShowForm()
    {
        form = new ItemTreeForm();
        form.Closing += OnFormClosing;
        // Builds one row per item type, seeded from the current snapshots.
        TreeListItemArgs[] items = new TreeListItemArgs[itemTypes.Length];
        for (int index = 0; index < itemTypes.Length; ++index)
        {
            items[index] = new TreeListItemArgs(itemTypes[index]);
            QueueSnapshot snapshot = GetSnapshot(itemTypes[index]);
            items[index].Total = snapshot.Queued;
            items[index].Completed = snapshot.InFlight;
        }
        form.LoadItems(items);
        form.Show();
    }

    private void OnFormClosing(object o, CancelEventArgs s)
    {
        // Clearing form lets the next Show create a new window.
        form.Closing -= OnFormClosing;
        form = null;
    }

    private System.EventArgs OnSend(string o, object s, System.EventArgs t)
    {
        // t must be a RequestEventArgs; any other type makes the cast throw.
        foreach (RequestInfo request in ((RequestEventArgs)t).Requests)
        {
            // Get requests are skipped while the current connection is marked Unsafe, as are
            // requests whose ItemType has no queue; progress is reported only when Acknowledge
            // returns true.
            if ((!PELDEBEX.Client.Global.Global.CurrentConnection.Unsafe || request.RequestType != RequestType.Get) && queues.ContainsKey(request.ItemType) && queues[request.ItemType].Acknowledge(request))
            {
                QueueSnapshot snapshot = GetSnapshot(request.ItemType);
                if (queueChanged != null)
                    queueChanged.Invoke(this, new QueueProgressEventArgs(request.ItemType, snapshot.InFlight, snapshot.Queued));
            }
        }
        return null;
    }

    protected override void DisposeModule()
    {
        ModuleInfoCollection.OnModuleDisposing(this, LanguageService.GetString("MSG_CLOSING_BACKGROUND_THREAD_3"));
        Log.LogDebug("Dispose BackgroundManager");
        if (form != null)
        {
            try
            {
                form.Close();
            }
            catch (Exception ex)
            {
                Log.LogError(ex, "Error while background manager was disposed");
            }
            finally
            {
                form = null;
            }
        }
        // The waiting thread is stopped before the held thread, so flushed results reach the held
        // thread's final pass. Each join waits up to 30 seconds before calling Abort; if Start
        // never ran, the thread field is null and the resulting exception is caught and logged.
        SetWaitingStopped(true);
        try
        {
            if (!waitingThread.Join(30000))
                waitingThread.Abort();
        }
        catch (Exception ex)
        {
            Log.LogError(ex, "Error while background manager was joined to wellcome thread");
        }
        SetHeldStopped(true);
        try
        {
            if (!heldThread.Join(30000))
                heldThread.Abort();
        }
        catch (Exception ex)
        {
            Log.LogError(ex, "Error while background manager was joined to wellcome thread");
        }
        Log.LogDebug("Background Daemon is killed");
        ModuleInfoCollection.OnModuleDisposing(this, null);
    }

    static BackgroundManager()
    {
        // The logger is named after the declaring type of the static constructor,
        // BackgroundManager.
        Log = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
    }
}
}
