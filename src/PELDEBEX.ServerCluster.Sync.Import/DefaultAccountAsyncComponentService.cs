/*
 * Runs one account's sync work on a dedicated background thread and reports how it ended. Run
 * starts the thread unless one is still alive, and gives it a fresh cancellation source that Stop
 * cancels and the thread disposes when done. The thread calls the subclass's Sync, raises
 * AsyncComponentFinishEvent with the outcome, then calls OnSynced with the same arguments.
 * IsRunning combines the live thread with a flag that callers can set before a run starts and that
 * the thread clears on exit. Dispose blocks until the thread ends.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Import;

/// <summary>
/// Carries the outcome of one run: either success with a null message, or failure with the
/// exception's message.
/// </summary>
[Serializable]
public class AsyncComponentFinishEventArgs : EventArgs
{
    private readonly bool _isSuccess;
    private readonly string _errorMessage;

    public AsyncComponentFinishEventArgs(bool isSuccess, string errorMessage)
    {
        _isSuccess = isSuccess;
        _errorMessage = errorMessage;
    }

    public bool IsSuccess => _isSuccess;
    public string ErrorMessage => _errorMessage;
}

public abstract class DefaultAccountAsyncComponentService : IDefaultAccountAsyncComponentService
{
    private static readonly ILogger Logger = AppLogger.CreateLogger(MethodInfo.GetCurrentMethod()?.DeclaringType);

    #region fields

    /// <summary>
    /// Thread of the current or last run; Run checks IsAlive on it to decide whether a run is
    /// already in progress.
    /// </summary>
    private Thread _runningThread;
    /// <summary>
    /// Set through IsRunning so a component can count as running before its thread starts; the
    /// worker thread resets it when it finishes.
    /// </summary>
    private bool _isPreemptive;
    /// <summary>
    /// Guards _cancellationTokenSource, which Run creates, the worker thread disposes and Stop
    /// cancels, possibly from different threads.
    /// </summary>
    private readonly object _locker = new();
    private CancellationTokenSource _cancellationTokenSource;

    #endregion

    #region proerties

    /// <summary>
    /// 执行顺序
    /// </summary>
    public abstract int Index { get; }

    public virtual string Name => GetType().Name;

    /// <summary>
    /// 执行时间间隔
    /// </summary>
    public virtual TimeSpan Interval => TimeSpan.FromSeconds(Account.CheckIntervalBySeconds <= 0 ? 10000 : Account.CheckIntervalBySeconds);

    protected DefaultAccountAsyncComponentService(AccountBase account)
    {
        Account = account;
        PreSyncComponents = new Dictionary<string, (bool autoSync, TimeSpan interval)>();
    }

    protected AccountBase Account { get; }

    /// <summary>
    /// 是否AutoSync,当AutoSync时需要在PreSyncComponents中定义依赖的组件
    /// </summary>
    public abstract bool AutoSync { get; }

    /// <summary>
    /// 依赖关系的组件<组件名称,(是否是AutoSync组件,AutoSync组件的执行时间)>
    /// </summary>
    public IReadOnlyDictionary<string, (bool autoSync, TimeSpan interval)> PreSyncComponents { get; protected set; }

    #endregion

    #region events

    public event Action<AsyncComponentFinishEventArgs> AsyncComponentFinishEvent;

    #endregion

    #region implement interfaces

    public virtual Task Initialize()
    {
        return Task.CompletedTask;
    }

    public async Task Dispose()
    {
        await Task.CompletedTask;
        // Join blocks the caller until the current run ends without cancelling it, so Stop must be
        // called first to cut a run short.
        _runningThread?.Join();
    }

    /// <summary>
    /// 将服务作为线程使用,此方法主要服务异步
    /// </summary>
    /// <param name="progress"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    public async Task Run(IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
    {
        await Task.CompletedTask;
        // Returns without starting anything while the previous run's thread is still alive.
        if (_runningThread is { IsAlive: true })
            return;

        CancellationToken innerToken;
        lock (_locker)
        {
            // The token handed to RunSync comes from this per-run source, which is what Stop
            // cancels.
            _cancellationTokenSource = new CancellationTokenSource();
            innerToken = _cancellationTokenSource.Token;
        }

        // Marked as a background thread below, so a run in progress does not keep the process
        // alive.
        _runningThread = new Thread(delegate()
        {
            RunSync(progress, innerToken);
            lock (_locker)
            {
                // Nulled under the lock so a later Stop finds no source and does nothing, instead
                // of cancelling a disposed one.
                _cancellationTokenSource.Dispose();
                _cancellationTokenSource = null;
            }

            _isPreemptive = false;
        })
        { IsBackground = true };

        _runningThread.Start();
    }

    public bool IsRunning
    {
        // True while the thread is alive, or from the moment the flag is set until the thread
        // clears it.
        get => _isPreemptive || _runningThread is { IsAlive: true };
        set => _isPreemptive = value;
    }

    public void Stop()
    {
        lock (_locker)
        {
            // Cancellation only takes effect where Sync observes the token.
            _cancellationTokenSource?.Cancel();
        }
    }

    /// <summary>
    /// 同步
    /// </summary>
    /// <param name="progress"></param>
    /// <param name="innerToken"></param>
    private void RunSync(IExtendProgress<AsyncRequestProgress> progress, CancellationToken innerToken)
    {
        AsyncComponentFinishEventArgs e = null;
        try
        {
            // Blocks the worker thread until the async Sync completes, so its exceptions surface
            // here and are caught below.
            Sync(progress, innerToken).GetAwaiter().GetResult();
            e = new AsyncComponentFinishEventArgs(true, null);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Sync data error, account {AccountName}", Account.Name);
            e = new AsyncComponentFinishEventArgs(false, ex.Message);
        }
        finally
        {
            try
            {
                // Handler exceptions are logged and swallowed so that OnSynced still runs.
                AsyncComponentFinishEvent?.Invoke(e);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Raise finish event error, account {AccountName}", Account.Name);
            }
        }

        try
        {
            // Receives the same arguments as the event, letting overrides react to success or
            // failure.
            OnSynced(e).GetAwaiter().GetResult();
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Execute OnSynced error, account {AccountName}", Account.Name);
        }
    }

    protected abstract Task Sync(IExtendProgress<AsyncRequestProgress> progress, CancellationToken token);

    protected virtual Task OnSynced(AsyncComponentFinishEventArgs e)
    {
        return Task.CompletedTask;
    }

    #endregion
}
