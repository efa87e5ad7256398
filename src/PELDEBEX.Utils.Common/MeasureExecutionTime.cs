/*
 * Times a block of work: construction logs a start line and starts a stopwatch, and Dispose stops
 * it and logs the elapsed seconds. It is meant for a using block around the measured code.
 */
namespace PELDEBEX.Utils.Common;

using System;
using System.Diagnostics;
using Microsoft.Extensions.Logging;

public class MeasureExecutionTime : IDisposable
{
    private static readonly ILogger Log = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

    private readonly Stopwatch _stopwatch;
    private readonly string _description;

    private bool _isDisposed;

    /// <summary>
    /// string.Format runs only when arguments are passed, so a description containing braces but no
    /// arguments is logged unchanged.
    /// </summary>
    public MeasureExecutionTime(string description, params object[] parameters)
    {
        if ((parameters == null) || (parameters.Length == 0))
        {
            _description = description;
        }
        else
        {
            _description = string.Format(description, parameters);
        }

        Log.LogInformation("MeasureExecutionTime:{description} Start", _description);
        _stopwatch = Stopwatch.StartNew();
    }

    // Need for correct implementation of IDisposable pattern
    ~MeasureExecutionTime()
    {
        Dispose(false);
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The flag makes a second Dispose log nothing. On the finalizer path (disposing false), only
    /// the flag is set and nothing is logged.
    /// </summary>
    protected void Dispose(bool disposing)
    {
        if (!_isDisposed)
        {
            if (disposing)
            {
                _stopwatch.Stop();

                Log.LogInformation("MeasureExecutionTime:{description} Dispose with Elapsed.TotalSeconds {seconds}", _description, _stopwatch.Elapsed.TotalSeconds);
            }

            _isDisposed = true;
        }
    }
}
